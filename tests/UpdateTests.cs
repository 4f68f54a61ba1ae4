/*
 * Runs the update check in the Options window against a local HTTP feed served by a python3
 * script. Each test checks two results: which message box captions appear, and whether LastTime is
 * written under a per-test registry key. StartServer writes the feed with a chosen version, starts
 * the server, and sends all WebRequest traffic through it as a proxy. Dispose kills the server and
 * restores the original proxy. ClickUpdate and the silent-check test use BoxAnswerer, which
 * answers each box with a fixed result and records its caption.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Windows.Forms;
using Xunit;
using static LanleLia.Tests.FormControls;

namespace LanleLia.Tests
{
    public class UpdateTests : IDisposable
    {
        private const Programs.ProgramID Program = Programs.ProgramID.ID_AUDIO_CD_TO_MP3_CONVERTER;
        /// <summary>
        /// A fresh GUID for each test instance keeps LastTime values from carrying over between
        /// tests.
        /// </summary>
        private readonly string m_RegPath = @"SOFTWARE\LanleLiaTests\" + Guid.NewGuid().ToString("N");
        private readonly string m_Feed = TempFiles.Folder();
        /// <summary>
        /// DefaultWebProxy is process-wide, so the original is saved here and put back in Dispose.
        /// </summary>
        private readonly IWebProxy m_Proxy = WebRequest.DefaultWebProxy;
        private System.Diagnostics.Process m_Server;

        /// <summary>Starts the stand-in feed server with a feed whose versions are the running exe's, plus bump.</summary>
        private void StartServer(int bump)
        {
            var current = new Version(FileVersionInfo.GetVersionInfo(Application.ExecutablePath).FileVersion);
            string feed = File.ReadAllText(Path.Combine(Hosts.Stubs, "update", "DVSUpdate.xml"))
                .Replace("1.0.0.0", new Version(current.Major + bump, current.Minor, current.Build, current.Revision).ToString());
            File.WriteAllText(Path.Combine(m_Feed, "DVSUpdate.xml"), feed);
            m_Server = System.Diagnostics.Process.Start(new ProcessStartInfo("python3", "\"" + Path.Combine(Hosts.Stubs, "feedserver.py") + "\" \"" + m_Feed + "\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + m_Server.StandardOutput.ReadLine());
        }

        private void StopServer()
        {
            // The HasExited check lets StopServer run twice, as happens when a test stops the
            // server early and Dispose stops it again.
            if (m_Server != null && !m_Server.HasExited)
            {
                m_Server.Kill();
                m_Server.WaitForExit();
            }
        }

        public void Dispose()
        {
            StopServer();
            WebRequest.DefaultWebProxy = m_Proxy;
        }

        private string[] ClickUpdate(DialogResult answer)
        {
            var options = new Options(Program, m_RegPath);
            options.Show();
            // The tab at index 2 is selected before btnUpdate is clicked.
            Get<TabControl>(options, "tcOptions").SelectedIndex = 2;
            using (var boxes = new BoxAnswerer(answer))
            {
                Get<Button>(options, "btnUpdate").PerformClick();
                options.Close();
                return boxes.Captions.ToArray();
            }
        }

        [Fact]
        public void UpdateButtonOffersNewerVersion()
        {
            StartServer(1);
            // Subtracting one second allows for timestamp granularity when comparing against the
            // stored FILETIME.
            DateTime before = DateTime.Now.AddSeconds(-1);

            Assert.Equal(new[] { "Confirm" }, ClickUpdate(DialogResult.No));

            Assert.True(DateTime.FromFileTime(new Regedit(m_RegPath).GetValue("LastTime", 0L)) >= before);
            // Answering No to the newer-version prompt must not leave a copy of the feed in that
            // output folder.
            Assert.False(File.Exists(Functions.GetOutputFolderPersonal("AlnoZa") + "DVSUpdate.xml"));
        }

        [Fact]
        public void SameVersionIsActual()
        {
            StartServer(0);
            Assert.Equal(new[] { "Information" }, ClickUpdate(DialogResult.OK));
            Assert.NotEqual(0L, new Regedit(m_RegPath).GetValue("LastTime", 0L));
        }

        [Fact]
        public void ServerDownIsActualAndNotStamped()
        {
            StartServer(1);
            // With the server gone, the check fails. It shows the same Information box as an
            // up-to-date result but does not write LastTime.
            StopServer();
            Assert.Equal(new[] { "Information" }, ClickUpdate(DialogResult.OK));
            Assert.Equal(0L, new Regedit(m_RegPath).GetValue("LastTime", 0L));
        }

        [Fact]
        public void BrokenFeedIsActualAndRemoved()
        {
            StartServer(1);
            // An HTML error page replaces the XML feed. The check must treat it as up to date and
            // delete the downloaded copy.
            File.WriteAllText(Path.Combine(m_Feed, "DVSUpdate.xml"), "<html><body>Service unavailable");
            Assert.Equal(new[] { "Information" }, ClickUpdate(DialogResult.OK));
            Assert.False(File.Exists(Functions.GetOutputFolderPersonal("AlnoZa") + "DVSUpdate.xml"));
        }

        [Fact]
        public void SilentCheckWaitsForNextDays()
        {
            StartServer(1);
            var reg = new Regedit(m_RegPath);
            // A check six days old suppresses the silent check: no box appears and LastTime is
            // unchanged. At eight days old a Confirm prompt appears, so the waiting period lies
            // somewhere between those two ages.
            long recent = DateTime.Now.AddDays(-6).ToFileTime();
            reg.SetValue("LastTime", recent);
            var options = new Options(Program, m_RegPath);

            using (var boxes = new BoxAnswerer(DialogResult.No))
            {
                options.CheckUpdateExecute();
                Assert.Empty(boxes.Captions);
                Assert.Equal(recent, reg.GetValue("LastTime", 0L));

                reg.SetValue("LastTime", DateTime.Now.AddDays(-8).ToFileTime());
                options.CheckUpdateExecute();
                Assert.Equal(new[] { "Confirm" }, boxes.Captions);
            }
        }
    }
}
