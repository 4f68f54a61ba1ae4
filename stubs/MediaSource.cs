// Stand-in for the COM media library Interop.BRARENIAMediaSourceLib, which no package registry
// serves. It opens a file and reads the duration of a RIFF/WAVE file from its header.
using System;
using System.IO;
using System.Text;

namespace Interop.BRARENIAMediaSourceLib
{
    public interface IMediaSourceFile
    {
        int Open(string fileName);
        double Duration { get; }
    }

    public class MediaSourceFileClass : IMediaSourceFile
    {
        private double m_Duration;

        /// <summary>
        /// 0 when the file can be read, a nonzero code otherwise.
        /// </summary>
        public int Open(string fileName)
        {
            m_Duration = 0;
            Stream stream;
            try
            {
                stream = File.OpenRead(fileName);
            }
            catch (Exception)
            {
                return 1;
            }
            // A readable file with a short or broken header opens with a duration of 0.
            using (BinaryReader reader = new BinaryReader(stream, Encoding.ASCII))
            {
                try
                {
                    m_Duration = ReadWaveDuration(reader);
                }
                catch (EndOfStreamException)
                {
                }
            }
            return 0;
        }

        /// <summary>
        /// Length in seconds; 0 for anything that is not a readable RIFF/WAVE file.
        /// </summary>
        public double Duration
        {
            get { return m_Duration; }
        }

        private static double ReadWaveDuration(BinaryReader reader)
        {
            Stream stream = reader.BaseStream;
            if (stream.Length < 12 || new string(reader.ReadChars(4)) != "RIFF")
                return 0;
            reader.ReadInt32();
            if (new string(reader.ReadChars(4)) != "WAVE")
                return 0;
            int byteRate = 0;
            while (stream.Length - stream.Position >= 8)
            {
                string id = new string(reader.ReadChars(4));
                long size = reader.ReadUInt32();
                long next = stream.Position + size + (size & 1);
                if (id == "fmt " && size >= 12)
                {
                    reader.ReadInt32();
                    reader.ReadInt32();
                    byteRate = reader.ReadInt32();
                }
                else if (id == "data")
                {
                    long length = Math.Min(size, stream.Length - stream.Position);
                    return byteRate > 0 ? (double)length / byteRate : 0;
                }
                stream.Position = next;
            }
            return 0;
        }
    }
}
