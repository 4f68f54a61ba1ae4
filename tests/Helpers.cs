using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LanleLia.Tests
{
    /// <summary>
    /// Answers the message boxes that the code under test shows, and keeps their captions.
    /// </summary>
    public sealed class BoxAnswerer : IDisposable
    {
        public readonly List<string> Captions = new List<string>();
        /// <summary>
        /// A Windows Forms timer ticks on the UI thread's message loop, so it still fires while a
        /// modal message box is running its own loop.
        /// </summary>
        private readonly Timer m_Timer = new Timer { Interval = 100 };

        public BoxAnswerer(DialogResult answer = DialogResult.OK)
        {
            m_Timer.Tick += (s, e) =>
            {
                // OpenForms is copied first, because closing a form while enumerating OpenForms
                // would change the collection underneath the loop.
                var forms = new List<Form>();
                foreach (Form f in Application.OpenForms)
                    forms.Add(f);
                foreach (Form f in forms)
                {
                    // Message boxes are recognised only by the type name MessageBoxForm; every
                    // other form is left open.
                    if (f.GetType().Name != "MessageBoxForm")
                        continue;
                    Captions.Add(f.Text);
                    f.DialogResult = answer;
                    f.Close();
                }
            };
            m_Timer.Start();
        }

        public void Dispose()
        {
            m_Timer.Dispose();
        }
    }

    public static class FormControls
    {
        /// <summary>The one control of that name, searched through all children.</summary>
        public static T Get<T>(Control parent, string name) where T : Control
        {
            // Single throws when the search finds no control or more than one, and the cast throws
            // when the control is of another type.
            return (T)parent.Controls.Find(name, true).Single();
        }
    }

    public static class TempFiles
    {
        public static string Folder()
        {
            // The GUID in "N" format makes a new folder at each call, so tests never share files.
            string path = Path.Combine(Path.GetTempPath(), "lanlelia-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>Writes a PCM WAVE file of the given number of data bytes at 8000 bytes a second.</summary>
        public static string Wave(string folder, string name, int dataBytes)
        {
            string path = Path.Combine(folder, name);
            using (var w = new BinaryWriter(File.Create(path)))
            {
                // The RIFF size 36 + dataBytes counts "WAVE" (4), the fmt chunk (8 + 16) and the
                // data header (8) plus the data.
                w.Write("RIFF".ToCharArray()); w.Write(36 + dataBytes); w.Write("WAVE".ToCharArray());
                w.Write("fmt ".ToCharArray()); w.Write(16); w.Write((short)1); w.Write((short)1);
                // Sample rate 8000, byte rate 8000, block align 1 and 8 bits: 8000 data bytes last
                // exactly one second.
                w.Write(8000); w.Write(8000); w.Write((short)1); w.Write((short)8);
                w.Write("data".ToCharArray()); w.Write(dataBytes); w.Write(new byte[dataBytes]);
            }
            return path;
        }
    }
}

namespace LanleLia.Tests
{
    /// <summary>
    /// Puts the host stand-ins of stubs/bin first on PATH and logs their command lines to a file.
    /// </summary>
    public static class Hosts
    {
        public static string Stubs
        {
            get
            {
                string dir = Path.GetDirectoryName(typeof(Hosts).Assembly.Location);
                // Climbs parent folders until one holds stubs; if none does, GetDirectoryName
                // reaches null and Path.Combine throws ArgumentNullException.
                while (!Directory.Exists(Path.Combine(dir, "stubs")))
                    dir = Path.GetDirectoryName(dir);
                return Path.Combine(dir, "stubs");
            }
        }

        public static string StartLog()
        {
            string bin = Path.Combine(Stubs, "bin");
            string path = Environment.GetEnvironmentVariable("PATH");
            // The check on the prefix keeps repeated calls from adding bin to PATH again.
            if (!path.StartsWith(bin))
                Environment.SetEnvironmentVariable("PATH", bin + Path.PathSeparator + path);
            string log = Path.Combine(TempFiles.Folder(), "hosts.log");
            // Each call names a new file in a fresh folder, so the log starts absent.
            Environment.SetEnvironmentVariable("LANLELIA_HOST_LOG", log);
            return log;
        }

        public static string WaitForLog(string log)
        {
            // Waits at most 100 × 50 ms, about five seconds. If the file still does not exist,
            // ReadAllText throws FileNotFoundException.
            for (int i = 0; i < 100 && !File.Exists(log); i++)
                System.Threading.Thread.Sleep(50);
            return File.ReadAllText(log).Trim();
        }
    }
}
