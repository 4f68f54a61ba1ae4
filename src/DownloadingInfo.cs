/*
 * Adds download fields to the BasicInfo tag defaults, which its implicit constructor inherits
 * (track 1, current year, artwork on). The list properties start null and must be assigned before
 * they are used.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace LanleLia
{
    public class DownloadingInfo : BasicInfo
    {
        public bool IsPlaylist { get; set; }
        public List<string> PlaylistURLs { get; set; }
        public List<string> PlaylistTitles { get; set; }
        public List<string> PlaylistTagTitles { get; set; }
        public List<bool> PlaylistChecks { get; set; }
        public bool IsVideoFromPlaylist { get; set; }
        public int VideosCount { get; set; }
        public int DownloadingIndex { get; set; }
        public string URL { get; set; }
        public string Title { get; set; }
        public string ParentPlaylistTitle { get; set; }
        public double Duration { get; set; }
        public List<TimeSpan> PlaylistDurations { get; set; }

        /// <summary>
        /// The images are held by reference, and nothing here disposes them.
        /// </summary>
        public Image VideoCover { get; set; }
        public Image AudioCover { get; set; }
    }
}
