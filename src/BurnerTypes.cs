/*
 * Maps a media type reported by the disc library to a display name, a capacity figure and a family
 * index that groups related media kinds. GetDiscTypeInfo keeps no state and builds a fresh struct
 * on every call, so callers may keep or change the result freely. The size constants are declared
 * alongside but are separate from the literal capacities chosen in the switch.
 */
using System;
using NuMediaSoft.NMSDVDNet;

namespace LanleLia
{
    public class BurnerTypes
    {
        /// <summary>
        /// These constants are independent of GetDiscTypeInfo, which sets its own literal
        /// capacities in each case.
        /// </summary>
        public const int CD_SIZE = 703;
        public const double DVD_SIZE = 4.37; // GBytes
        public const double DL_DVD_SIZE = 7.95;
        public const double BD_SIZE = 23.28;

        // Struct for Disc Information
        public struct DiscInfo
        {
            /// <summary>
            /// DiscInfo is a value type, so each returned copy is independent; TypeIndex holds the
            /// family code chosen in the switch below.
            /// </summary>
            public string Name { get; set; }
            public double Capacity { get; set; }
            public Int64 TypeIndex { get; set; }
        }

        /// <summary>
        /// Returns the name, capacity and family index for a media type. The families are 0 for CD,
        /// 1 for single-layer DVD, 2 for dual-layer DVD and 3 for Blu-ray, with -1 for no disc and
        /// -2 for anything else. Example: eMediaTypeDVDPR gives "DVD+R", 4692251770.88 and index 1.
        /// </summary>
        static public DiscInfo GetDiscTypeInfo(IDiscInfo.eMediaType type)
        {
            DiscInfo info = new DiscInfo();
            // Determine the kind of Disk and Set the Variables
            switch (type)
            {
                // Read-only media (CD-ROM, DVD-ROM, BD-ROM) get capacity 0, as do the no-disc and
                // unknown cases.
                case IDiscInfo.eMediaType.eMediaTypeCDROM:
                    info.Name = "CD-ROM";
                    info.Capacity = 0;
                    info.TypeIndex = 0;
                    break;
                case IDiscInfo.eMediaType.eMediaTypeCDR:
                    info.Name = "CD-R";
                    info.Capacity = 737148928;
                    info.TypeIndex = 0;
                    break;
                case IDiscInfo.eMediaType.eMediaTypeCDRW:
                    info.Name = "CD-RW";
                    info.Capacity = 737148928;
                    info.TypeIndex = 0;
                    break;
                case IDiscInfo.eMediaType.eMediaTypeDVDROM:
                    info.Name = "DVD-ROM";
                    info.Capacity = 0;
                    info.TypeIndex = 1;
                    break;
                // DVD-RAM reports a capacity but shares index -2 with the default branch, so any
                // check on the index treats it like unknown media.
                case IDiscInfo.eMediaType.eMediaTypeDVDRAM:
                    info.Name = "DVD-RAM";
                    info.Capacity = 10093173145.6;
                    info.TypeIndex = -2;
                    break;
                case IDiscInfo.eMediaType.eMediaTypeDVDR:
                    info.Name = "DVD-R";
                    info.Capacity = 4692251770.88;
                    info.TypeIndex = 1;
                    break;
                case IDiscInfo.eMediaType.eMediaTypeDVDRW:
                    info.Name = "DVD-RW";
                    info.Capacity = 4692251770.88;
                    info.TypeIndex = 1;
                    break;
                case IDiscInfo.eMediaType.eMediaTypeDVDRDL: 
                    info.Name = "DVD-R Dual Layer";
                    info.Capacity = 8536247500.8;
                    info.TypeIndex = 2;
                    break;
                case IDiscInfo.eMediaType.eMediaTypeDVDPRW: 
                    info.Name = "DVD+RW";
                    info.Capacity = 4692251770.88;
                    info.TypeIndex = 1;
                    break;
                case IDiscInfo.eMediaType.eMediaTypeDVDPR:
                    info.Name = "DVD+R";
                    info.Capacity = 4692251770.88;
                    info.TypeIndex = 1;
                    break;
                case IDiscInfo.eMediaType.eMediaTypeDVDPRDL:
                    info.Name = "DVD+R Dual Layer";
                    info.Capacity = 8536247500.8;
                    info.TypeIndex = 2;
                    break;
                case IDiscInfo.eMediaType.eMediaTypeBDR:
                    info.Name = "BD-R (Blu-Ray)";
                    info.Capacity = 24996709662.72;
                    info.TypeIndex = 3;
                    break;
                case IDiscInfo.eMediaType.eMediaTypeBDRE:
                    info.Name = "BD-RE (Blu-Ray)";
                    info.Capacity = 24996709662.72;
                    info.TypeIndex = 3;
                    break;
                case IDiscInfo.eMediaType.eMediaTypeBDROM:
                    info.Name = "BD-ROM (Blu-Ray)";
                    info.Capacity = 0;
                    info.TypeIndex = 3;
                    break;
                case IDiscInfo.eMediaType.eMediaTypeNoDisc:
                    info.Name = "No Media";
                    info.Capacity = 0;
                    info.TypeIndex = -1;
                    break;
                // Any media type without its own case lands here, with index -2 and capacity 0.
                default:
                    info.Name = "Unknown Media";
                    info.Capacity = 0;
                    info.TypeIndex = -2;
                    break;
            }
            return info;
        }
    }
}
