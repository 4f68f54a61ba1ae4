/*
 * Holds default audio tag values: track 1, the current year as text, a fixed comment string and
 * artwork on; the genre stays 0 and the other strings stay null until set.
 */
using System;

using System.Management;

namespace LanleLia
{
    public class BasicInfo
    {
        public Int64 TagTrack { get; set; }
        public Int64 TagGenre { get; set; }
        public string TagYear { get; set; }
        public string TagTitle { get; set; }
        public string TagArtist { get; set; }
        public string TagAlbum { get; set; }
        public string TagComment { get; set; }
        public bool TagArtWork { get; set; } 

        public BasicInfo()
        {
            TagTrack = 1;
            TagYear = DateTime.Now.Year.ToString();
            TagComment = "www.vendor.example";
            TagArtWork = true;
        }
    }
}
