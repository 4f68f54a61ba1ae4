/*
 * Builds Options dialogs against a registry key unique to each test instance and checks which tabs
 * each program gets, how OK saves and Cancel rereads, how a language choice translates the dialog
 * and a Process window, and how burner settings vary by program. xUnit makes a new instance for
 * every test, so the constructor and Dispose pin the thread's UI culture to en-US around each
 * test, since choosing German changes that culture.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using static LanleLia.Tests.FormControls;

namespace LanleLia.Tests
{
    public class OptionsTests : IDisposable
    {
        private readonly string m_RegPath = @"SOFTWARE\LanleLiaTests\" + Guid.NewGuid().ToString("N");

        public OptionsTests()
        {
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
        }

        public void Dispose()
        {
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
        }

        private static string[] Tabs(Options options)
        {
            // Tab page names, in display order.
            return Get<TabControl>(options, "tcOptions").TabPages.Cast<TabPage>().Select(p => p.Name).ToArray();
        }

        [Fact]
        public void ProgramPicksTabs()
        {
            // The tab set depends only on the program ID; the common tab comes last in every case
            // shown.
            Assert.Equal(new[] { "tpBurning", "tpCommon" }, Tabs(new Options(Programs.ProgramID.ID_DISC_BURNER, m_RegPath)));
            Assert.Equal(new[] { "tpGrabber", "tpInternet", "tpCommon" }, Tabs(new Options(Programs.ProgramID.ID_AUDIO_CD_TO_MP3_CONVERTER, m_RegPath)));
            Assert.Equal(new[] { "tpYouTube", "tpInternet", "tpCommon" }, Tabs(new Options(Programs.ProgramID.ID_YOUTUBE_TO_MP3_CONVERTER, m_RegPath)));
            Assert.Equal(new[] { "tpInternet", "tpCommon" }, Tabs(new Options(Programs.ProgramID.ID_YOUTUBE_UPLOADER, m_RegPath)));
            Assert.Equal(new[] { "tpCommon" }, Tabs(new Options(Programs.ProgramID.ID_MANAGER, m_RegPath)));
        }

        [Fact]
        public void OkSavesAndCancelRereads()
        {
            var options = new Options(Programs.ProgramID.ID_AUDIO_CD_TO_MP3_CONVERTER, m_RegPath);
            options.Show();
            var proxy = Get<CheckBox>(options, "chProxy");
            // The address and port boxes stay disabled until the proxy box is checked.
            Assert.False(Get<TextBox>(options, "tbAddress").Enabled);
            proxy.Checked = true;
            Assert.True(Get<TextBox>(options, "tbAddress").Enabled);
            Assert.True(Get<TextBox>(options, "tbPort").Enabled);
            Get<TextBox>(options, "tbAddress").Text = "127.0.0.1";
            Get<TextBox>(options, "tbPort").Text = "3128";
            Get<CheckBox>(options, "chShutDownGrabber").Checked = true;
            Get<CheckBox>(options, "chAutoPasteCover").Checked = true;
            // OK writes the settings to the registry key, and the reopened dialog reads them back.
            Get<Button>(options, "btnOk").PerformClick();

            options.Close();
            var reopened = new Options(Programs.ProgramID.ID_AUDIO_CD_TO_MP3_CONVERTER, m_RegPath);
            reopened.Show();
            // Proxy joins address and port as address:port.
            Assert.Equal("127.0.0.1:3128", reopened.Proxy);
            Assert.Equal("127.0.0.1", reopened.Proxy_adress);
            Assert.Equal("3128", reopened.Proxy_port);
            Assert.True(reopened.ShutDown);
            Assert.True(Get<CheckBox>(reopened, "chAutoPasteCover").Checked);
            // For the CD converter, chShutDownGrabber is stored under the ShutDown value.
            Assert.True(new Regedit(m_RegPath).GetValue("ShutDown", false));

            Get<TextBox>(reopened, "tbPort").Text = "9999";
            Get<CheckBox>(reopened, "chProxy").Checked = false;
            // Proxy follows the check box at once and gives an empty string when the box is
            // unchecked.
            Assert.Equal(string.Empty, reopened.Proxy);
            // Cancel rereads the saved values, so the unchecked box and port 9999 are discarded.
            Get<Button>(reopened, "btnCancel").PerformClick();
            Assert.Equal("127.0.0.1:3128", reopened.Proxy);
            reopened.Close();
        }

        [Fact]
        public void ChoosingGermanTranslatesDialogAndProcess()
        {
            var options = new Options(Programs.ProgramID.ID_DISC_BURNER, m_RegPath);
            // A Process with a no-op stop callback and no owner, used here only for its translated
            // texts.
            var window = new Process(() => { }, null);
            int changes = 0;
            options.LanguageChanged += () => { changes++; window.UpdateLanguage(); };

            // Choosing index 1 fires LanguageChanged once and switches the thread's UI culture to
            // de-DE.
            Get<ComboBox>(options, "cbLang").SelectedIndex = 1;

            Assert.Equal(1, changes);
            Assert.Equal("de-DE", Thread.CurrentThread.CurrentUICulture.Name);
            Assert.Equal("de-DE", Functions.GetLocale(options.LangIndex));
            Assert.Equal("Optionen", options.Text);
            Assert.Equal("Brennen", Get<TabPage>(options, "tpBurning").Text);
            Assert.Equal("Abbrechen", Get<Button>(options, "btnCancel").Text);
            // The Process window is translated only through the UpdateLanguage call made by the
            // handler above.
            Assert.Equal("Schließen", window.buttonClose.Text);
            Assert.Equal("Normale Priorität", Get<ComboBox>(window, "cbPriority").Text);
        }

        [Fact]
        public void CancelRestoresTheLanguageItWasOpenedWith()
        {
            var options = new Options(Programs.ProgramID.ID_MANAGER, m_RegPath);
            int changes = 0;
            options.LanguageChanged += () => changes++;
            // The timer fires inside the modal loop of ShowDialog. It stops itself first so that
            // it acts once, then picks German and presses Cancel.
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                timer.Stop();
                Get<ComboBox>(options, "cbLang").SelectedIndex = 1;
                Get<Button>(options, "btnCancel").PerformClick();
            };
            timer.Start();

            Assert.Equal(DialogResult.Cancel, options.ShowDialog());
            // Two changes: once into German, and once back to the language the dialog opened with
            // when Cancel is pressed.
            Assert.Equal(2, changes);
            Assert.Equal("en-US", Thread.CurrentThread.CurrentUICulture.Name);
            Assert.Equal("Options", options.Text);
        }

        [Fact]
        public void BurnerSettingsFollowTheProgram()
        {
            var reg = new Regedit(m_RegPath);
            // The values are stored before any Options is built, so each constructor below reads
            // them.
            reg.SetValue("ImportSession", true);
            reg.SetValue("ShutDown", true);

            var dvd = new Options(Programs.ProgramID.ID_DVD_VIDEO_BURNER, m_RegPath);
            // The DVD video burner ignores the stored ImportSession and ShutDown values and
            // disables the import check box.
            Assert.False(dvd.ImportSession);
            Assert.False(Get<CheckBox>(dvd, "chImportSession").Enabled);
            Assert.True(dvd.Finalize);
            Assert.False(dvd.ShutDown);
            dvd.Verify = true;
            dvd.Finalize = false;
            dvd.VerifyEnabled = false;
            Assert.False(Get<CheckBox>(dvd, "chVerify").Enabled);
            // WriteToRegsVerFin stores Verify and Finalize under VerifyAfterBurning and
            // FinalizeDisc.
            dvd.WriteToRegsVerFin();
            Assert.True(reg.GetValue("VerifyAfterBurning", false));
            Assert.False(reg.GetValue("FinalizeDisc", true));

            var disc = new Options(Programs.ProgramID.ID_DISC_BURNER, m_RegPath);
            Assert.True(disc.ImportSession);
            // The disc burner reads the Verify value that the DVD burner just wrote, so both share
            // these values under one key.
            Assert.True(disc.Verify);
            Assert.NotNull(disc.Recorders);
            disc.DiscTitle = "Holiday";
            Assert.Equal("Holiday", disc.DiscTitle);

            var youtube = new Options(Programs.ProgramID.ID_YOUTUBE_DOWNLOAD, m_RegPath);
            Assert.True(youtube.ShutDown);
            Assert.True(Get<CheckBox>(youtube, "chShutDownYoutube").Checked);
            // The YouTube downloader has no recorders or speeds, and it keeps no disc title: a
            // title set on it reads back empty.
            Assert.Null(youtube.Recorders);
            Assert.Null(youtube.Speeds);
            youtube.DiscTitle = "Holiday";
            Assert.Equal("", youtube.DiscTitle);
        }
    }
}
