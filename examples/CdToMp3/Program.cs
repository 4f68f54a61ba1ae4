/*
 * Shows a small dialog that, on Start, copies the files named in the list file given on the
 * command line into a personal output folder, and reports each file and a timed progress in a
 * LanleLia.Process window. Options supplies the shutdown flag and language changes. Process is
 * given a callback that sets m_Stop, which both copy loops check. Disc arrivals and removals reach
 * the status label by two routes: CDEventHandler callbacks that carry the drive letter, and a
 * DeviceVolumeMonitor bound to the window handle, which is created once the form has been shown.
 */
using System;
using System.Collections;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using LanleLia;

namespace CdToMp3
{
    /// <summary>
    /// Example: the main window of the suite's Audio CD to MP3 converter, joining the library's parts.
    /// Start copies the files of the list given as the first argument into the output folder.
    /// </summary>
    public class MainForm : Form
    {
        private readonly string m_ListFile;
        private readonly ComboBox cbPresets = new ComboBox { Left = 10, Top = 12, Width = 220, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly Button btnOptions = new Button { Text = "Options", Left = 240, Top = 10, Width = 80 };
        private readonly Button btnStart = new Button { Text = "Start", Left = 330, Top = 10, Width = 80 };
        private readonly Label lblStatus = new Label { Text = "No disc", Left = 10, Top = 40, Width = 400 };
        private readonly Options m_Options;
        private readonly LanleLia.Process m_Process;
        private CDEventHandler.DeviceVolumeMonitor m_VolumeMonitor;
        /// <summary>
        /// Set by the stop callback handed to Process and reset at each Start; both loops in Start
        /// end early once it is true.
        /// </summary>
        private bool m_Stop;

        public MainForm(string listFile)
        {
            m_ListFile = listFile;
            Text = "Audio CD to MP3 Converter";
            ClientSize = new System.Drawing.Size(420, 90);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Controls.AddRange(new Control[] { cbPresets, btnOptions, btnStart, lblStatus });

            Functions.LoadPresetsToComboBox(cbPresets, Preset.LoadPresets(Path.Combine(Functions.ProfilesFolder, "Profiles.xml")));
            // Index 0 needs at least one item in the box; with an empty box ComboBox throws
            // ArgumentOutOfRangeException.
            cbPresets.SelectedIndex = 0;

            m_Options = new Options(Programs.ProgramID.ID_AUDIO_CD_TO_MP3_CONVERTER, Programs.WORK_AUDIO_CD_TO_MP3_CONVERTER_REGISTRY_KEY);
            m_Process = new LanleLia.Process(() => m_Stop = true, this);
            // Lets the process window follow a language chosen in the Options dialog.
            m_Options.LanguageChanged += m_Process.UpdateLanguage;
            btnOptions.Click += (s, e) => m_Options.ShowDialog();
            btnStart.Click += (s, e) => Start();

            // The handler is not kept in a field; its two callbacks receive the drive letter.
            new CDEventHandler(letter => ShowStatus("Disc in " + letter + ":"), letter => ShowStatus("No disc in " + letter + ":"));
            Shown += (s, e) =>
            {
                // The monitor needs a real window handle and throws on IntPtr.Zero, so it is built
                // in Shown, when Handle exists.
                m_VolumeMonitor = new CDEventHandler.DeviceVolumeMonitor(Handle);
                // The mask holds one bit per drive letter: D gives 1 << 3 = 8.
                m_VolumeMonitor.OnVolumeInserted += mask => ShowStatus(lblStatus.Text + " (volume mask " + mask + " arrived)");
                m_VolumeMonitor.OnVolumeRemoved += mask => ShowStatus(lblStatus.Text + " (volume mask " + mask + " removed)");
                m_Options.CheckUpdateExecute();
            };
        }

        private void ShowStatus(string text)
        {
            // Disc callbacks may arrive off the UI thread, so the label is changed through
            // BeginInvoke.
            BeginInvoke(new Action(() => lblStatus.Text = text));
        }

        private void Start()
        {
            string output = Functions.GetOutputFolderPersonal("Audio CD to MP3");
            if (!Functions.CheckOutputFolder(output))
                return;
            // ParseList gives null when no listed file exists, and a missing argument is treated
            // the same way.
            ArrayList files = m_ListFile == null ? null : Functions.ParseList(m_ListFile, 0);
            if (files == null)
            {
                MessageBox.Show("The list names no existing file.", Text);
                return;
            }

            m_Stop = false;
            m_Process.ShowProcessForm(output);
            m_Process.AddStringWithLoadingIcon("Copying with " + cbPresets.Text);
            // Each file counts as ten steps, so progress = (i*10+step)*100/(count*10); with 4
            // files, i=1 and step=5 this gives 15*100/40 = 37.5, and the last step of the last
            // file gives 100.
            for (int i = 0; i < files.Count && !m_Stop; i++)
            {
                string file = (string)files[i];
                // Overwrite is on, so a later file with the same name replaces an earlier one in
                // the output folder.
                File.Copy(file, Path.Combine(output, Path.GetFileName(file)), true);
                m_Process.AddProcessString(file);
                for (int step = 1; step <= 10 && !m_Stop; step++)
                {
                    Thread.Sleep(50);
                    m_Process.Progress((i * 10 + step) * 100.0 / (files.Count * 10));
                }
            }
            m_Process.AddProcessStringWithInfoIcon(m_Stop ? "Stopped" : "Done", m_Stop ? LanleLia.Process.Colors.Error : LanleLia.Process.Colors.Success);
            m_Process.ProcessComplete();
            Functions.PlayFinishSound(m_Stop ? Functions.FinishSound.Stopped : Functions.FinishSound.Success);
            // Shutdown happens only after a run that was not stopped.
            if (!m_Stop && m_Options.ShutDown)
                Functions.Shoot(false, false);
        }

        /// <summary>
        /// Windows Forms needs a single-threaded apartment for its dialogs and COM-based controls.
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.Run(new MainForm(args.Length > 0 ? args[0] : null));
        }
    }
}
