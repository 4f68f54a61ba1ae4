/*
 * Describes an encoding preset (video size, bitrates, frame rate, audio settings and format codes)
 * and builds a list of presets from an XML profile file. LoadPresets reads each ProfileSet/Profile
 * element into a new Preset through its property setters. A field whose child element is absent
 * keeps its initial zero or empty value. Presets can also be built directly through the full
 * constructor.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;


namespace LanleLia
{
    public class Preset
    {
        /// <summary>
        /// Fields start at zero or empty, and a loaded preset keeps these values for any missing
        /// XML element.
        /// </summary>
        private int m_Width = 0; 
        private int m_Height = 0; 
        private int m_Bitrate = 0;
        private double m_Fps = 0; 
        private int m_Audiobitrate = 0; 
        private int m_Audiofrequency = 0; 
        private int m_Audiochannels = 0; 
        private int m_Audioformat = 0; 
        private int m_Videoformat = 0; 
        private string m_Description = "";
        private string m_Name = "";


        /// <summary>
        /// Fps arrives as an int here and widens to double; fractional rates come only through the
        /// Fps setter or the XML loader.
        /// </summary>
        public Preset(int width, int height, int bitrate, int fps, int audiobitrate, int audiofrequency,
                        int audiochannels, int audioformat, int videoformat, string description, string name)
        {
            m_Width = width;
            m_Height = height;
            m_Bitrate = bitrate;
            m_Fps = fps;
            m_Audiobitrate = audiobitrate;
            m_Audiofrequency = audiofrequency;
            m_Audiochannels = audiochannels;
            m_Audioformat = audioformat;
            m_Videoformat = videoformat;
            m_Description = description;
            m_Name = name;
        }
        /// <summary>
        /// This empty preset is the one LoadPresets creates before filling its fields one at a
        /// time.
        /// </summary>
        public Preset()
        {
            
        }

        public int Width
        {
            get
            {
                return m_Width;
            }
            set
            {
                m_Width = value;
            }
        }


        public int Height
        {
            get
            {
                return m_Height;
            }
            set
            {
                m_Height = value;
            }
        }


        public int Bitrate
        {
            get
            {
                return m_Bitrate;
            }
            set
            {
                m_Bitrate = value;
            }
        }


        public double Fps
        {
            get
            {
                return m_Fps;
            }
            set
            {
                m_Fps = value;
            }
        }


        public int Audiobitrate
        {
            get
            {
                return m_Audiobitrate;
            }
            set
            {
                m_Audiobitrate = value;
            }
        }


        public int Audiofrequency
        {
            get
            {
                return m_Audiofrequency;
            }
            set
            {
                m_Audiofrequency = value;
            }
        }


        public int Audiochannels
        {
            get
            {
                return m_Audiochannels;
            }
            set
            {
                m_Audiochannels = value;
            }
        }


        public int Audioformat
        {
            get
            {
                return m_Audioformat;
            }
            set
            {
                m_Audioformat = value;
            }
        }


        public int Videoformat
        {
            get
            {
                return m_Videoformat;
            }
            set
            {
                m_Videoformat = value;
            }
        }


        public string Description
        {
            get
            {
                return m_Description;
            }
            set
            {
                m_Description = value;
            }
        }


        public string Name
        {
            get
            {
                return m_Name;
            }
            set
            {
                m_Name = value;
            }
        }


        /// <summary>
        /// Returns null when reading the file throws an IOException, an empty list when there are
        /// no Profile elements, and otherwise one preset per element in document order. Malformed
        /// XML, an access error not derived from IOException, or non-numeric text in a numeric
        /// element throws out of this method.
        /// </summary>
        public static List<Preset> LoadPresets(string path)
        {
            XmlDocument doc = new XmlDocument();
            
            try
            {
                doc.Load(path);
            }
            catch (System.IO.IOException)
            {
                // The null result separates an unreadable file from a file that holds no profiles.
                return null;
            }

            // The path starts at the document, so the root element must be ProfileSet; any other
            // root yields an empty list.
            XmlNodeList profile_nodes = doc.SelectNodes("ProfileSet/Profile");

            List<Preset> result = new List<Preset>();

            for (int i = 0; i < profile_nodes.Count; i++)
            {
                XmlNode profile_node = profile_nodes[i];
                // Example: a Profile with only <Name>HD</Name> and <Width>1280</Width> gives Name
                // "HD", Width 1280 and 0 for every other numeric field.
                Preset preset = new Preset();

                XmlNode node;
                node = profile_node.SelectSingleNode("Name");
                if (node != null)
                {

                    preset.Name = node.InnerText;
                }
                
                node = profile_node.SelectSingleNode("Description");
                if (node != null)
                {
                    preset.Description = node.InnerText; 
                }

                node = profile_node.SelectSingleNode("Bitrate");
                if (node != null)
                {
                    // Int32.Parse uses the current culture and rejects empty or fractional text,
                    // so an empty <Bitrate></Bitrate> element throws instead of leaving 0.
                    preset.Bitrate = Int32.Parse(node.InnerText);
                }

                node = profile_node.SelectSingleNode("Audiobitrate");
                if (node != null)
                {
                    preset.Audiobitrate = Int32.Parse(node.InnerText);
                }

                node = profile_node.SelectSingleNode("Audiofrequency");
                if (node != null)
                {
                    preset.Audiofrequency = Int32.Parse(node.InnerText);
                }
                node = profile_node.SelectSingleNode("Audiochannels");
                if (node != null)
                {
                    preset.Audiochannels = Int32.Parse(node.InnerText);
                }
                node = profile_node.SelectSingleNode("Width");
                if (node != null)
                { // px
                    preset.Width = Int32.Parse(node.InnerText);
                }

                node = profile_node.SelectSingleNode("Height");
                if (node != null)
                { // px
                    preset.Height = Int32.Parse(node.InnerText);
                }

                node = profile_node.SelectSingleNode("Audioformat");
                if (node != null)
                {
                    preset.Audioformat = Int32.Parse(node.InnerText);
                }

                node = profile_node.SelectSingleNode("Videoformat");
                if (node != null)
                {
                    preset.Videoformat = Int32.Parse(node.InnerText);
                }

                node = profile_node.SelectSingleNode("Fps");
                if (node != null)
                {// per sec
                    // Double.Parse follows the current culture's separators, so "29.97" can fail
                    // or be misread where the comma is the decimal separator.
                    preset.Fps = Double.Parse(node.InnerText);
                }

                // Every Profile element yields a preset, even one with no recognised children.
                result.Add(preset);
            }

            return result;
        }
    }
}
