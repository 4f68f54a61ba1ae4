/*
 * Holds fixed lookup data for a family of 24 programs: a numeric ID for each, the web page for
 * each, and the registry subkey each one uses. ProgramID, APP_COUNT and gs_ProgramPages stay in
 * step by position, so an ID cast to int selects that program's page. The site addresses and
 * registry paths are plain strings that other code combines or opens. There is no logic here, and
 * the only state that can change is the assignable gs_ fields.
 */
using System;
using System.Windows.Forms;

namespace LanleLia
{
    public class Programs
    {
        /// <summary>
        /// Equals both the number of ProgramID members and the length of gs_ProgramPages, but
        /// nothing in the code enforces this. Adding a program therefore means updating this count,
        /// the enum and the page array together.
        /// </summary>
        public static readonly Int32 APP_COUNT = 24;

        /// <summary>
        /// Unlike the readonly fields further down, these gs_ strings are plain static fields, so
        /// any code can reassign them at run time. The index page ends with a slash.
        /// </summary>
        public static string gs_IndexPage = "http://www.alnoza.com/";
        public static string gs_FreeStudioPage = "http://www.alnoza.com/free-dvd-video-software.htm";
        public static string gs_SubscriptionPage = "http://www.alnoza.com/subscription.htm";
        public static string gs_FAQPage = "http://www.alnoza.com/faq.htm";
        public static string gs_ForumsPage = "http://www.alnoza.com/forums";      
        public static string gs_YouTubeFAQPage = "http://www.alnoza.com/guides/faq/YouTube-software-solutions.htm";

        /// <summary>
        /// Entries are relative paths with no leading slash, ordered to match ProgramID. For
        /// example, (int)ProgramID.ID_DVD_DECRYPTER is 5, which selects
        /// "products/dvd/Free-DVD-Decrypter.htm". Entry 0, for the manager, is the same path that
        /// gs_FreeStudioPage spells out in full.
        /// </summary>
        public static string[] gs_ProgramPages = { 
                                                    "free-dvd-video-software.htm",                 
                                                    "products/dvd/Free-Audio-CD-Burner.htm", 
                                                    "products/dvd/Free-Audio-Converter.htm",
                                                    "products/dvd/Free-Audio-Dub.htm",  
                                                    "products/dvd/Free-Disc-Burner.htm",  
                                                    "products/dvd/Free-DVD-Decrypter.htm", 
                                                    "products/dvd/Free-DVD-Video-Burner.htm", 
                                                    "products/dvd/Free-3GP-Video-Converter.htm", 
                                                    "products/dvd/Free-Video-Dub.htm", 
                                                    "products/dvd/Free-Video-Flip-and-Rotate.htm", 
                                                    "products/dvd/Free-Video-to-DVD-Converter.htm", 
                                                    "products/dvd/Free-Video-to-Flash-Converter.htm", 
                                                    "products/dvd/Free-Video-to-iPhone-Converter.htm", 
                                                    "products/dvd/Free-Video-to-iPod-Converter.htm", 
                                                    "products/dvd/Free-Video-to-JPG-Converter.htm", 
                                                    "products/dvd/Free-Video-to-MP3-Converter.htm", 
                                                    "products/dvd/Free-YouTube-Download.htm",
                                                    "products/dvd/Free-YouTube-to-iPhone-Converter.htm",
                                                    "products/dvd/Free-YouTube-to-iPod-Converter.htm",
                                                    "products/dvd/Free-YouTube-to-MP3-Converter.htm",
                                                    "products/dvd/Free-YouTube-Uploader.htm",
                                                    "products/dvd/Free-Audio-CD-to-MP3-Converter.htm",
                                                    "products/dvd/Free-DVD-Video-Converter.htm",
                                                    "products/dvd/Free-Audio-to-Flash-Converter.htm"
                                                };

        /// <summary>
        /// Members take the implicit values 0 to 23 in declaration order. Reordering or inserting a
        /// member shifts every later value and breaks its pairing with gs_ProgramPages, so any
        /// change must be mirrored in that array.
        /// </summary>
        public enum ProgramID : int
        {
            /// <summary>
            /// Value 0, the default of an uninitialised ProgramID, maps to the free studio page
            /// instead of a products/dvd page.
            /// </summary>
            ID_MANAGER, 
            ID_AUDIO_CD_BURNER, 
            ID_AUDIO_CONVERTER,
            ID_AUDIO_DUB,
            ID_DISC_BURNER,
            ID_DVD_DECRYPTER, 
            ID_DVD_VIDEO_BURNER, 
            ID_3GP_VIDEO_CONVERTER, 
            ID_VIDEO_DUB, 
            ID_VIDEO_FLIP_AND_ROTATE, 
            ID_VIDEO_TO_DVD_CONVERTER, 
            ID_VIDEO_TO_FLASH_CONVERTER, 
            ID_VIDEO_TO_IPHONE_CONVERTER, 
            ID_VIDEO_TO_IPOD_CONVERTER, 
            ID_VIDEO_TO_JPG_CONVERTER,
            ID_VIDEO_TO_MP3_CONVERTER, 
            ID_YOUTUBE_DOWNLOAD, 
            ID_YOUTUBE_TO_IPHONE_CONVERTER,
            ID_YOUTUBE_TO_IPOD_CONVERTER,
            ID_YOUTUBE_TO_MP3_CONVERTER,
            ID_YOUTUBE_UPLOADER,
            ID_AUDIO_CD_TO_MP3_CONVERTER,
            ID_DVD_VIDEO_CONVERTER,
            ID_AUDIO_TO_FLASH_CONVERTER
        }

        /// <summary>
        /// Registry paths carry no hive, so the root hive that a caller opens them under decides
        /// where they are stored. Each path escapes its backslashes and sits under
        /// ALNOZA_REGISTRY_KEY. Together with the manager key, the per-program keys give each
        /// ProgramID member exactly one subkey. They are separate named fields rather than an
        /// array, so they cannot be indexed by ID.
        /// </summary>
        public static readonly string WORK_LINKS_REGISTRY_KEY = "SOFTWARE\\AlnoZa\\Links";
        public static readonly string WORK_MANAGER_REGISTRY_KEY = "SOFTWARE\\AlnoZa\\Manager";
        public static readonly string WORK_YOUTUBE_TO_IPOD_CONVERTER_REGISTRY_KEY  = "SOFTWARE\\AlnoZa\\YouTubeToiPodConverter";
        public static readonly string WORK_YOUTUBE_TO_IPHONE_CONVERTER_REGISTRY_KEY  = "SOFTWARE\\AlnoZa\\YouTubeToiPhoneConverter";
        public static readonly string WORK_VIDEO_TO_MP3_CONVERTER_REGISTRY_KEY       = "SOFTWARE\\AlnoZa\\VideoToMp3Converter";
        public static readonly string WORK_YOUTUBE_TO_MP3_CONVERTER_REGISTRY_KEY      = "SOFTWARE\\AlnoZa\\YouTubeToMp3Converter";
        public static readonly string WORK_VIDEO_TO_IPOD_CONVERTER_REGISTRY_KEY = "SOFTWARE\\AlnoZa\\VideoToiPodConverter";
        public static readonly string WORK_VIDEO_TO_IPHONE_CONVERTER_REGISTRY_KEY = "SOFTWARE\\AlnoZa\\VideoToiPhoneConverter";
        public static readonly string WORK_YOUTUBE_UPLOADER_REGISTRY_KEY = "SOFTWARE\\AlnoZa\\YouTubeUploader";
        
        /// <summary>
        /// Subkey names do not follow a single pattern from the enum names: this one drops the word
        /// "Video" that its ID keeps.
        /// </summary>
        public static readonly string WORK_3GP_VIDEO_CONVERTER_REGISTRY_KEY          = "SOFTWARE\\AlnoZa\\3GPConverter";
        public static readonly string WORK_VIDEO_TO_FLASH_CONVERTER_REGISTRY_KEY     = "SOFTWARE\\AlnoZa\\VideoToFlashConverter";
        
        public static readonly string WORK_VIDEO_FLIP_AND_ROTATE_REGISTRY_KEY        = "SOFTWARE\\AlnoZa\\VideoFlipAndRotate";
        public static readonly string WORK_VIDEO_TO_JPG_CONVERTER_REGISTRY_KEY       = "SOFTWARE\\AlnoZa\\VideoToJPGConverter";
        public static readonly string WORK_DVD_DECRYPTER_REGISTRY_KEY                = "SOFTWARE\\AlnoZa\\DVDDecrypter";
        public static readonly string WORK_YOUTUBE_DOWNLOAD_REGISTRY_KEY             = "SOFTWARE\\AlnoZa\\YouTubeDownload";
        public static readonly string WORK_VIDEO_DUB_REGISTRY_KEY                    = "SOFTWARE\\AlnoZa\\VideoDub";
        public static readonly string WORK_AUDIO_DUB_REGISTRY_KEY                    = "SOFTWARE\\AlnoZa\\AudioDub";
        public static readonly string WORK_AUDIO_CONVERTER_REGISTRY_KEY              = "SOFTWARE\\AlnoZa\\AudioConverter";
        public static readonly string WORK_VIDEO_TO_DVD_CONVERTER_REGISTRY_KEY       = "SOFTWARE\\AlnoZa\\VideoToDVDConverter";
        public static readonly string WORK_DVD_VIDEO_BURNER_REGISTRY_KEY             = "SOFTWARE\\AlnoZa\\DVDVideoBurner";
        public static readonly string WORK_AUDIO_CD_BURNER_REGISTRY_KEY              = "SOFTWARE\\AlnoZa\\AudioCDBurner";
        public static readonly string WORK_DISC_BURNER_REGISTRY_KEY                  = "SOFTWARE\\AlnoZa\\DiscBurner";
        /// <summary>
        /// The audio-CD-to-MP3 program's subkey is "AudioCDConverter", without the MP3 part, so it
        /// cannot be derived from the ID's name.
        /// </summary>
        public static readonly string WORK_AUDIO_CD_TO_MP3_CONVERTER_REGISTRY_KEY    = "SOFTWARE\\AlnoZa\\AudioCDConverter";
        public static readonly string WORK_DVD_VIDEO_CONVERTER_REGISTRY_KEY          = "SOFTWARE\\AlnoZa\\DVDVideoConverter";
        public static readonly string WORK_AUDIO_TO_FLASH_CONVERTER_REGISTRY_KEY     = "SOFTWARE\\AlnoZa\\AudioToFlashConverter";

        /// <summary>
        /// Root subkey that is a prefix of every other registry path in this class. Enumerating or
        /// deleting it reaches all the per-program subkeys as well.
        /// </summary>
        public static readonly string ALNOZA_REGISTRY_KEY = "SOFTWARE\\AlnoZa";
        /// <summary>
        /// A sibling of the per-program keys that has no matching ProgramID. Its name suggests that
        /// it stores uninstall locations rather than one program's settings.
        /// </summary>
        public static readonly string WORK_UNINSTALL_REGISTRY_KEY = "SOFTWARE\\AlnoZa\\UninstallPaths";
    }
}
