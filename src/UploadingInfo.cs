/*
 * Holds upload metadata and has no behaviour; every property stays false, null or zero until it is
 * assigned.
 */
using System;

namespace LanleLia
{
    public class UploadingInfo
    {
        public bool Info { get; set; }
        public bool info_Private { get; set; }
        public string info_Title { get; set; }
        public string info_Description { get; set; }
        public string info_Tags { get; set; }
        public int info_Category { get; set; }
        public Int64 info_VisualType { get; set; }
    }
}
