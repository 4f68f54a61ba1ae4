/*
 * Tests the Process progress window, plus the shutdown command that Functions.Shoot runs. The
 * window tests call its public methods and reach private child controls by name through Get, then
 * check three things: the list rows, the percentage text in the title bar, and the button states.
 * The priority test changes the priority of the whole test process, so it restores Normal in a
 * finally block. The output-button and shutdown tests do not check a real launch; they read back
 * the command line recorded in a log opened by Hosts.StartLog.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static LanleLia.Tests.FormControls;

namespace LanleLia.Tests
{
    public class ProcessTests
    {
        [Fact]
        public void WindowShowsRowsProgressAndStopsThenCloses()
        {
            string folder = TempFiles.Folder();
            // Six repeated long segments make the full path too long for the list, so the row
            // asserted below must be shortened with "..." while still ending in the file name.
            string deep = Path.Combine(folder, string.Join("/", Enumerable.Repeat("a_rather_long_folder_name_for_the_list", 6)));
            Directory.CreateDirectory(deep);
            string file = Path.Combine(deep, "track.wav");
            File.WriteAllText(file, "");

            var main = new Form();
            main.Show();
            int stops = 0;
            // The stop callback only counts its calls. Passing main as the owner is what lets the
            // test check that main is disabled while the window is shown and enabled again after
            // it closes.
            var window = new Process(() => stops++, main);
            window.ShowProcessForm(folder);
            Assert.False(main.Enabled);
            Assert.True(window.IsShown());

            ListView list = Get<ListView>(window, "styleListView");
            // A loading row comes first: AddProcessString moves its picture.
            window.AddStringWithLoadingIcon("Copying");
            window.AddProcessString(file);
            string shown = list.Items[1].Text;
            Assert.Contains("...", shown);
            Assert.EndsWith("track.wav", shown);
            // Two rows were added but the count is 3, because the list keeps a trailing empty row
            // after the text rows (see the empty last item asserted below).
            Assert.Equal(3, list.Items.Count);
            for (int i = 0; i < 12; i++)
                window.AddProcessString("row " + i);
            // After the 2 earlier rows and 12 new ones, 14 text rows were added, yet only 10
            // remain plus the empty row. The oldest rows are dropped, which is why "row 11" sits
            // at index 9.
            Assert.Equal(11, list.Items.Count);
            Assert.Equal("row 11", list.Items[9].Text);
            Assert.Equal("", list.Items[10].Text);

            // Both progress forms format the percentage with two decimals, so 42.5 becomes
            // "42.50".
            window.Progress(42.5);
            Assert.Equal("42.50% completed", window.Text);
            window.ProgressCaption(10, "Copying");
            Assert.Equal("Copying 10.00%", window.Text);

            // Before completion, the close button acts as a stop button: it fires the callback
            // once and leaves the window open.
            window.buttonClose.PerformClick();
            Assert.Equal(1, stops);
            Assert.True(window.Visible);

            window.ProcessComplete();
            Assert.Equal("Process complete", window.Text);
            Assert.Equal("Close", window.buttonClose.Text);
            // After ProcessComplete, the same button only closes: stops stays 1, main is enabled
            // again and the window is hidden.
            window.buttonClose.PerformClick();
            Assert.Equal(1, stops);
            Assert.True(main.Enabled);
            Assert.False(window.Visible);
            main.Close();
        }

        [Fact]
        public void LoadingRowIsChangedRemovedAndProgressOutOfRangeIgnored()
        {
            var window = new Process(() => { }, null);
            window.ShowProcessForm(TempFiles.Folder());
            ListView list = Get<ListView>(window, "styleListView");
            PictureBox loading = Get<PictureBox>(window, "loading");

            window.AddProcessStringWithDriveIcon("Drive D:");
            window.AddProcessString("Track 1");
            window.AddStringWithLoadingIcon("Reading disc");
            Assert.True(loading.Visible);
            window.ChangeLastProcessString("Disc read");
            // The index is Count - 2 because the trailing empty row is always last.
            Assert.Equal("Disc read", list.Items[list.Items.Count - 2].Text);
            Assert.False(loading.Visible);

            window.AddStringWithLoadingIcon("Copying");
            window.AddProcessStringWithInfoIcon("Note", Process.Colors.Success);
            // Removing the info row leaves the loading row last, so its picture becomes visible
            // again; removing that row hides the picture.
            window.RemoveLastProcessString();
            Assert.True(loading.Visible);
            window.RemoveLastProcessString();
            Assert.False(loading.Visible);
            Assert.Equal("Disc read", list.Items[list.Items.Count - 2].Text);

            window.Progress(30);
            // A value of 150 is outside the accepted range and is ignored, so the title keeps the
            // earlier 30.00%.
            window.Progress(150);
            Assert.Equal("30.00% completed", window.Text);
            window.ProcessComplete();
            window.Close();
        }

        [Fact]
        public void PriorityBoxSetsProcessPriority()
        {
            var window = new Process(() => { }, null);
            ComboBox priority = Get<ComboBox>(window, "cbPriority");
            Assert.Equal(5, priority.Items.Count);
            // Priority applies to the whole test process, so it is reset to Normal even if the
            // assert fails.
            try
            {
                priority.SelectedIndex = 3;
                Assert.Equal(ProcessPriorityClass.BelowNormal, System.Diagnostics.Process.GetCurrentProcess().PriorityClass);
            }
            finally
            {
                priority.SelectedIndex = 2;
            }
            Assert.Equal(ProcessPriorityClass.Normal, System.Diagnostics.Process.GetCurrentProcess().PriorityClass);
        }

        [Fact]
        public void OutputButtonOpensExplorerOnTheFolder()
        {
            string log = Hosts.StartLog();
            string folder = TempFiles.Folder();
            var window = new Process(() => { }, null);
            window.ShowProcessForm(folder);
            window.ProcessComplete();
            Button output = Get<Button>(window, "btnOutput");
            output.PerformClick();
            // The folder passed to ShowProcessForm is the one the output button opens with
            // /select.
            Assert.Equal("Explorer /select," + folder, Hosts.WaitForLog(log));
            window.BtnOutputHide();
            Assert.False(output.Visible);
            window.Close();
        }

        [Fact]
        public void ShootRunsShutdownThroughCmd()
        {
            string log = Hosts.StartLog();
            // The two argument pairs produce a forced restart and a plain shutdown, both run
            // through cmd.exe /c.
            Functions.Shoot(true, true);
            Assert.Equal("cmd.exe /c shutdown -r -f", Hosts.WaitForLog(log));

            log = Hosts.StartLog();
            Functions.Shoot(false, false);
            Assert.Equal("cmd.exe /c shutdown -s", Hosts.WaitForLog(log));
        }
    }
}
