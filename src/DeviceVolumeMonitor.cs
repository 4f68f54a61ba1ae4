/*
 * Reports removable media changes through two independent mechanisms. CDEventHandler has WMI poll
 * once a second for modifications of CD-ROM logical disks and calls the insert or remove callback
 * with the drive letter. DeviceVolumeMonitor instead subclasses a form window: its nested
 * _DeviceVolumeMonitor intercepts WM_DEVICECHANGE, keeps only media arrivals and removals on
 * volumes, and passes the drive bit mask through TriggerEvents to the OnVolumeInserted and
 * OnVolumeRemoved events. Enabling the monitor attaches the window hook, and disabling or
 * disposing it detaches the hook.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using System.Management;

namespace LanleLia
{
    public class CDEventHandler
    {
        // CDROM Delegates
        public delegate void CDInsertRemoveEventHandler(string letter);

        private CDInsertRemoveEventHandler m_CDInsertEventHandler;
        private CDInsertRemoveEventHandler m_CDRemoveEventHandler;
        private event CDInsertRemoveEventHandler m_CDInsertEvent;
        private event CDInsertRemoveEventHandler m_CDRemoveEvent;

        /// <summary>
        /// Any failure while building or starting the watcher is written to the console and
        /// swallowed, so the object is still created but no callbacks fire.
        /// </summary>
        public CDEventHandler(CDInsertRemoveEventHandler cdInsertEventHandler, CDInsertRemoveEventHandler cdRemoveEventHandler)
        {
            ManagementEventWatcher watcher = null;
            WqlEventQuery query = null;

            ConnectionOptions options = new ConnectionOptions();
            options.EnablePrivileges = true;
            ManagementScope scope = new ManagementScope("root\\CIMV2", options);
            
            try
            {

                query = new WqlEventQuery();
                query.EventClassName = "__InstanceModificationEvent";
                // WMI checks for changes at this one-second polling interval, so a notification
                // can lag the actual change by up to a second.
                query.WithinInterval = new TimeSpan(0, 0, 1);
                // DriveType 5 is the WMI code for compact disc drives, so only those drives raise
                // events.
                query.Condition = @"TargetInstance ISA 'Win32_LogicalDisk' and
            TargetInstance.DriveType = 5";
                watcher = new ManagementEventWatcher(scope, query);
                watcher.EventArrived += new EventArrivedEventHandler(CDREventArrived);

                m_CDInsertEventHandler = cdInsertEventHandler;
                m_CDRemoveEventHandler = cdRemoveEventHandler;

                m_CDInsertEvent += m_CDInsertEventHandler;
                m_CDRemoveEvent += m_CDRemoveEventHandler;

                watcher.Start();
            }
            catch (Exception e)
            {
                System.Console.WriteLine(e.Message);
            }
        }
        
        /// <summary>
        /// The event is raised on a thread other than the UI thread, so callbacks must marshal
        /// before they touch controls.
        /// </summary>
        public void CDREventArrived(object sender, EventArrivedEventArgs e)
        {
            PropertyData pd = e.NewEvent.Properties["TargetInstance"];
            if (pd != null)
            {
                // A non-null VolumeName means media is loaded, so the insert callback fires; null
                // means the drive is empty. Name looks like "E:", and Substring(0, 1) yields "E".
                ManagementBaseObject mbo = pd.Value as ManagementBaseObject;
                // get loaded cd-rom drive name
                if (mbo.Properties["VolumeName"].Value != null)
                    m_CDInsertEvent?.Invoke(mbo.Properties["Name"].Value.ToString().Substring(0, 1));
                else // get removed cd-rom drive letter
                    m_CDRemoveEvent?.Invoke(mbo.Properties["Name"].Value.ToString().Substring(0, 1));
            }
        }
        
        #region DeviceVolumeEvent Handler
        /// <summary>
        /// The mask has one bit per drive: bit n stands for drive letter 'A'+n, so 0x10 means drive
        /// E, and several bits can be set at once.
        /// </summary>
        public delegate void DeviceVolumeAction(int aMask);

        public class DeviceVolumeMonitorException : ApplicationException
        {
            public DeviceVolumeMonitorException(string aMessage)
                : base(aMessage)
            { }
        }

        /// <summary>
        /// This NativeWindow sees every message sent to the assigned form handle and forwards only
        /// media changes on volumes.
        /// </summary>
        internal class _DeviceVolumeMonitor : NativeWindow
        {
            private const int WM_DEVICECHANGE = 0x0219;

            public enum DeviceType
            {
                OEM = 0,
                DeviceNode = 1,
                Volume = 2,
                Port = 3,
                Net = 4
            }

            public enum DeviceEvent
            {
                Arrival = 0x8000,
                QueryRemove = 0x8001,
                QueryRemoveFailed = 0x8002,
                RemovePending = 0x8003,
                RemoveComplete = 0x8004,
                Specific = 0x8005,
                Custom = 0x8006
            }

            public enum VolumeFlags
            {
                Media = 1,
                Net = 2
            }

            /// <summary>
            /// Mirrors the common header of a device broadcast. It is read first so that Type can
            /// be checked before the longer Volume layout is assumed.
            /// </summary>
            public struct BroadcastHeader
            {
                public int Size;
                public DeviceType Type;
                private int Reserved;
            }

            public struct Volume
            {
                public int Size;
                public DeviceType Type;
                private int Reserved;
                public int Mask;
                public int Flags;
            }

            private DeviceVolumeMonitor fMonitor;

            public _DeviceVolumeMonitor(DeviceVolumeMonitor aMonitor)
            {
                fMonitor = aMonitor;
            }

            protected override void WndProc(ref Message aMessage)
            {
                // The base call runs first, so the form keeps its normal message handling whatever
                // this filter decides.
                base.WndProc(ref aMessage);
                if (aMessage.Msg == WM_DEVICECHANGE && fMonitor.Enabled)
                {
                    DeviceEvent EventType = (DeviceEvent)aMessage.WParam.ToInt32();
                    // Only arrival and completed removal are forwarded; query, failed and pending
                    // removal messages are ignored.
                    if (EventType == DeviceEvent.Arrival || EventType == DeviceEvent.RemoveComplete)
                    {
                        BroadcastHeader header = (BroadcastHeader)Marshal.PtrToStructure(aMessage.LParam, typeof(BroadcastHeader));
                        if (header.Type == DeviceType.Volume)
                        {
                            Volume vol = (Volume)Marshal.PtrToStructure(aMessage.LParam, typeof(Volume));
                            // The media flag marks a change of media in an existing drive, such as
                            // a disc being inserted, rather than a drive itself appearing.
                            if ((vol.Flags & (int)VolumeFlags.Media) != 0)
                            {
                                fMonitor.TriggerEvents(EventType == DeviceEvent.Arrival, vol.Mask);
                            }
                        }
                    }
                }
            }
        }

        public class DeviceVolumeMonitor : IDisposable
        {
            private _DeviceVolumeMonitor fInternal;
            private IntPtr fHandle;
            private bool fDisposed;
            private bool fEnabled;

            public event DeviceVolumeAction OnVolumeInserted;
            public event DeviceVolumeAction OnVolumeRemoved;

            /// <summary>
            /// Setting true assigns the window handle to the internal hook if it holds none, and
            /// setting false releases it. Setting the current value again does nothing.
            /// </summary>
            public bool Enabled
            {
                get { return fEnabled; }
                set
                {
                    if (!fEnabled && value)
                    {
                        if (fInternal.Handle == IntPtr.Zero)
                        {
                            fInternal.AssignHandle(fHandle);
                        }
                        fEnabled = true;
                    }

                    if (fEnabled && !value)
                    {
                        if (fInternal.Handle != IntPtr.Zero)
                        {
                            fInternal.ReleaseHandle();
                        }
                        fEnabled = false;
                    }
                }
            }

            /// <summary>
            /// Hooks whichever form is active at construction and throws if there is none, so the
            /// monitor must be created while a form is active.
            /// </summary>
            public DeviceVolumeMonitor()
            {
                if (Form.ActiveForm != null)
                {
                    fHandle = Form.ActiveForm.Handle;
                }
                else
                {
                    throw new DeviceVolumeMonitorException("There is no active form!");
                }
                Initialize();
            }

            public DeviceVolumeMonitor(IntPtr aHandle)
            {
                if (aHandle != IntPtr.Zero)
                {
                    fHandle = aHandle;
                }
                else
                {
                    throw new DeviceVolumeMonitorException("Invalid handle!");
                }
                Initialize();
            }

            /// <summary>
            /// fEnabled starts false so that assigning Enabled = true takes the attach branch of
            /// the setter.
            /// </summary>
            private void Initialize()
            {
                fInternal = new _DeviceVolumeMonitor(this);
                fDisposed = false;
                fEnabled = false;
                Enabled = true;
            }

            internal void TriggerEvents(bool aInserted, int aMask)
            {
                if(aInserted)
                {
                    OnVolumeInserted?.Invoke(aMask);
                }
                else
                {
                    OnVolumeRemoved?.Invoke(aMask);
                }
            }
            
            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }

            /// <summary>
            /// Release object
            /// </summary>
            /// <param name="aDisposing">Set to true to release managed resources</param>
            protected virtual void Dispose(bool aDisposing)
            {
                // Releases the window hook once; later calls and the finalizer only set fDisposed.
                // The Handle check skips the release when the monitor was already disabled.
                if (!fDisposed && fInternal != null && fInternal.Handle != IntPtr.Zero)
                {
                    fInternal.ReleaseHandle();
                    fInternal = null;
                }
                fDisposed = true;
            }

            ~DeviceVolumeMonitor()
            {
                Dispose(false);
            }
        }
        #endregion
    }
}
