// Stand-in for the WMI classes of System.Management that the library calls; Mono's own assembly
// throws NotImplementedException. The library builds against this one instead. Events come from
// the stand-in disc drive (DiscDrive below) rather than from the operating system.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace System.Management
{
    public class ConnectionOptions
    {
        public bool EnablePrivileges { get; set; }
    }

    public class ManagementScope
    {
        /// <summary>
        /// Path and options are ignored here; the real ManagementScope keeps them to connect to
        /// WMI.
        /// </summary>
        public ManagementScope(string path, ConnectionOptions options)
        {
        }
    }

    public class WqlEventQuery
    {
        public string EventClassName { get; set; }
        public TimeSpan WithinInterval { get; set; }
        public string Condition { get; set; }
    }

    public class PropertyData
    {
        public PropertyData(object value)
        {
            Value = value;
        }

        public object Value { get; private set; }
    }

    public class PropertyDataCollection
    {
        private readonly Dictionary<string, PropertyData> m_Properties = new Dictionary<string, PropertyData>();

        public PropertyData this[string name]
        {
            get
            {
                PropertyData data;
                return m_Properties.TryGetValue(name, out data) ? data : null;
            }
            set { m_Properties[name] = value; }
        }
    }

    public class ManagementBaseObject
    {
        public ManagementBaseObject()
        {
            Properties = new PropertyDataCollection();
        }

        public PropertyDataCollection Properties { get; private set; }
    }

    public class EventArrivedEventArgs : EventArgs
    {
        public EventArrivedEventArgs(ManagementBaseObject newEvent)
        {
            NewEvent = newEvent;
        }

        public ManagementBaseObject NewEvent { get; private set; }
    }

    public delegate void EventArrivedEventHandler(object sender, EventArrivedEventArgs e);

    public class ManagementEventWatcher
    {
        internal static readonly List<ManagementEventWatcher> Started = new List<ManagementEventWatcher>();

        public ManagementEventWatcher(ManagementScope scope, WqlEventQuery query)
        {
        }

        public event EventArrivedEventHandler EventArrived;

        /// <summary>
        /// In this stub Start only adds the watcher to Started, while the real Start subscribes to
        /// WMI events.
        /// </summary>
        public void Start()
        {
            lock (Started)
                Started.Add(this);
        }

        internal void Raise(ManagementBaseObject newEvent)
        {
            if (EventArrived != null)
                EventArrived(this, new EventArrivedEventArgs(newEvent));
        }
    }

    /// <summary>
    /// Stand-in for a compact disc drive: a disc inserted or removed is reported as Windows does,
    /// to WMI watchers and as WM_DEVICECHANGE to every open form.
    /// </summary>
    public static class DiscDrive
    {
        private const int WM_DEVICECHANGE = 0x0219;
        private const int DBT_DEVICEARRIVAL = 0x8000;
        private const int DBT_DEVICEREMOVECOMPLETE = 0x8004;

        public static void Insert(char letter, string volumeName)
        {
            Change(letter, volumeName, DBT_DEVICEARRIVAL);
        }

        public static void Remove(char letter)
        {
            Change(letter, null, DBT_DEVICEREMOVECOMPLETE);
        }

        private static void Change(char letter, string volumeName, int deviceEvent)
        {
            ManagementBaseObject disk = new ManagementBaseObject();
            disk.Properties["Name"] = new PropertyData(char.ToUpper(letter) + ":");
            disk.Properties["VolumeName"] = new PropertyData(volumeName);
            disk.Properties["DriveType"] = new PropertyData(5);
            ManagementBaseObject modification = new ManagementBaseObject();
            modification.Properties["TargetInstance"] = new PropertyData(disk);
            ManagementEventWatcher[] watchers;
            lock (ManagementEventWatcher.Started)
                watchers = ManagementEventWatcher.Started.ToArray();
            foreach (ManagementEventWatcher watcher in watchers)
                watcher.Raise(modification);

            // DEV_BROADCAST_VOLUME: size, device type 2 (volume), reserved, unit mask, flags 1 (media).
            int[] volume = { 20, 2, 0, 1 << (char.ToUpper(letter) - 'A'), 1 };
            IntPtr lParam = Marshal.AllocHGlobal(20);
            try
            {
                Marshal.Copy(volume, 0, lParam, volume.Length);
                List<Form> forms = new List<Form>();
                foreach (Form form in Application.OpenForms)
                    forms.Add(form);
                foreach (Form form in forms)
                    SendMessage(form.Handle, WM_DEVICECHANGE, new IntPtr(deviceEvent), lParam);
            }
            finally
            {
                Marshal.FreeHGlobal(lParam);
            }
        }

        // Mono's message queue: System.Windows.Forms.XplatUI.SendMessage(IntPtr, Msg, IntPtr, IntPtr).
        private static void SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam)
        {
            Type xplatUI = typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUI");
            Type msgType = typeof(Form).Assembly.GetType("System.Windows.Forms.Msg");
            xplatUI.GetMethod("SendMessage", Reflection.BindingFlags.Static | Reflection.BindingFlags.NonPublic | Reflection.BindingFlags.Public,
                null, new Type[] { typeof(IntPtr), msgType, typeof(IntPtr), typeof(IntPtr) }, null)
                .Invoke(null, new object[] { hWnd, Enum.ToObject(msgType, msg), wParam, lParam });
        }
    }
}
