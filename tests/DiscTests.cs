using System;
using System.Collections.Generic;
using System.Management;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Xunit;

namespace LanleLia.Tests
{
    public class DiscTests
    {
        [Fact]
        public void DiscInsertAndRemoveReachBothNotifications()
        {
            var events = new List<string>();
            var form = new Form();
            form.Show();
            new CDEventHandler(letter => events.Add("insert " + letter), letter => events.Add("remove " + letter));
            var monitor = new CDEventHandler.DeviceVolumeMonitor(form.Handle);
            monitor.OnVolumeInserted += mask => events.Add("inserted " + mask);
            monitor.OnVolumeRemoved += mask => events.Add("removed " + mask);

            // D is bit 3, so the monitor reports 8. The letter callback comes first because
            // DiscDrive raises the WMI watchers before it sends WM_DEVICECHANGE.
            DiscDrive.Insert('D', "AUDIO_CD");
            DiscDrive.Remove('D');
            Assert.Equal(new[] { "insert D", "inserted 8", "remove D", "removed 8" }, events);

            events.Clear();
            monitor.Enabled = false;
            // When the monitor is disabled, only the letter callback fires; E would give mask 16.
            DiscDrive.Insert('E', "DATA");
            Assert.Equal(new[] { "insert E" }, events);

            monitor.Enabled = true;
            DiscDrive.Remove('E');
            Assert.Equal(new[] { "insert E", "remove E", "removed 16" }, events);
            monitor.Dispose();
            form.Close();
        }

        [Fact]
        public void HandlersForOneSideOnly()
        {
            var events = new List<string>();
            var form = new Form();
            form.Show();
            // With a null insert callback, inserting F must add nothing and must not throw; F
            // gives mask 32.
            new CDEventHandler(null, letter => events.Add("remove " + letter));
            var monitor = new CDEventHandler.DeviceVolumeMonitor(form.Handle);
            monitor.OnVolumeRemoved += mask => events.Add("removed " + mask);

            DiscDrive.Insert('F', "DATA");
            DiscDrive.Remove('F');
            Assert.Equal(new[] { "remove F", "removed 32" }, events);
            monitor.Dispose();
            form.Close();
        }

        [Fact]
        public void MonitorNeedsAWindow()
        {
            Assert.Throws<CDEventHandler.DeviceVolumeMonitorException>(() => new CDEventHandler.DeviceVolumeMonitor(IntPtr.Zero));
            Assert.Null(Form.ActiveForm);
            Assert.Throws<CDEventHandler.DeviceVolumeMonitorException>(() => new CDEventHandler.DeviceVolumeMonitor());

            // A refused monitor is still finalized. The test host ignores exceptions on the
            // finalizer thread, so the finalizer runs here on a monitor in the refused state.
            var refused = FormatterServices.GetUninitializedObject(typeof(CDEventHandler.DeviceVolumeMonitor));
            // GetUninitializedObject runs no constructor, so every field holds its default. If the
            // finalizer throws, Invoke wraps the exception in TargetInvocationException and the
            // test fails.
            typeof(CDEventHandler.DeviceVolumeMonitor).GetMethod("Finalize", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(refused, null);
        }
    }
}
