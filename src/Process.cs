/*
 * Shows a modeless progress window that keeps a short scrolling log of rows, a progress bar, a
 * Stop/Close button and a process-priority picker. The owner calls ShowProcessForm to start, which
 * disables the main form. While the work runs, it calls the Add*, Change*, Remove* and Progress
 * methods. It ends with ProcessComplete and then Close. The m_Process flag decides whether the
 * button and the window-close action stop the work through the supplied delegate or only hide the
 * window. Every log method keeps one blank row at the end of the list. Most of them call
 * Application.DoEvents so the window repaints while the caller is busy.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using System.IO;
using System.Threading;
using System.Diagnostics;
using System.Globalization;
using LanleLia.Properties;

namespace LanleLia
{
    /// <summary>
    /// Form: tables of process
    /// </summary>
    public class Process : Form
    {
        /// <summary>
        /// Preset row colours. The fields are static and assignable, so a change made anywhere
        /// applies to every later use.
        /// </summary>
        public struct Colors
        {
            static public Color Success = Color.Green;
            static public Color Error = Color.Red;
            static public Color Current = Color.FromArgb(58,88,177);
        }
        
        public delegate void StopConvert();
        /// <summary>
        /// Cap on list rows, counting the trailing blank row. At most 10 text rows are shown at
        /// once.
        /// </summary>
        static int NumVisibleItems = 11;
        /// <summary>
        /// True between ShowProcessForm and ProcessComplete. While it is set, btnClose stops the
        /// work and closing the window is refused.
        /// </summary>
        private bool m_Process = false;
        private StopConvert m_StopConvertMethod;
        private Form m_mainForm;
        private string m_OutputFolder = null;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Row that the animated loading picture is drawn next to. Its Position is reread after
        /// rows shift, and RemoveLastProcessString compares against it.
        /// </summary>
        private ListViewItem itemWithLoadingIcon;
        private ProgressBar pbProgress;
        private Panel pnlDown;
        private Button btnClose;
        private Panel pnlSeparate;
        private Button btnOutput;
        private ToolTip toolTip;
        private ComboBox cbPriority;
        private ImageList imageList1;
        private PictureBox loading;
        private StyleListView styleListView;
        /// <summary>
        /// Set by ShowProcessForm and cleared by Close or Process_Minimize. IsShown reports it.
        /// </summary>
        private bool isShown = false;
        private ColumnHeader main1;

        public Process(StopConvert method, Form main)
        {
            InitializeComponent();

            InitImageList();
            LoadPriorities();
            btnClose.Text = CommonData.Close;
            toolTip.SetToolTip(btnOutput, CommonData.OutputFolder);
            m_StopConvertMethod = method;
            m_mainForm = main;
            // This is a static setting, so it turns off the cross-thread check for every control
            // in the application, not only this form.
            Control.CheckForIllegalCrossThreadCalls = false;

            // Reparenting puts the picture inside the list, so row Position values can be used
            // directly as its Location.
            loading.Parent = styleListView;
        }

        public void ShowProcessForm(string outputFolder)
        {
            m_Process = true;
            m_OutputFolder = outputFolder;
            btnClose.Text = CommonData.Stop;

            // Enabled as the Stop button; ProcessComplete turns it into a Close button.
            btnClose.Enabled = true;
            Progress(0);
            styleListView.Items.Clear();

            // The main form stays disabled until Close or Process_Minimize enables it again, which
            // gives modal-like behaviour without ShowDialog.
            if (m_mainForm != null)
            {
                m_mainForm.Enabled = false;
            }

            if (m_mainForm != null)
                Icon = m_mainForm.Icon;
            loading.Visible = false;

            Show();
            isShown = true;
        }

        public void UpdateLanguage()
        {
            // The loop applies resources only to direct children of the form. Controls inside
            // pnlDown are not reached, so the button text, tooltip and combo items are set again
            // explicitly below.
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Process));
            CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentUICulture;
            foreach (Control c in this.Controls)
            {
                resources.ApplyResources(c, c.Name, culture);
            }
            btnClose.Text = m_Process ? CommonData.Stop : CommonData.Close;
            toolTip.SetToolTip(btnOutput, CommonData.OutputFolder);

            // update localization for combobox
            LoadPriorities();
        }

        /// <summary>
        /// Replacing the button through this setter does not connect the new button to
        /// btnClose_Click or add it to pnlDown.
        /// </summary>
        public Button buttonClose
        {
            set
            {
                btnClose = value;
            }
            get
            {
                return btnClose;
            }
        }

        /// <summary>
        /// Add string to process with drive icon
        /// </summary>
        public void AddProcessStringWithDriveIcon(string str)
        {
            styleListView.BeginUpdate();
            // Same shifting scheme as the other Add methods: drop the oldest row when full, drop
            // the trailing blank, add the new row, then add a fresh blank. At 11 rows this gives
            // 11→10→9→10→11.
            if (styleListView.Items.Count >= NumVisibleItems)
            {
                styleListView.Items.RemoveAt(0);
            }
            if (styleListView.Items.Count > 0)
            {
                styleListView.Items.RemoveAt(styleListView.Items.Count - 1);
            }
            ListViewItem item = styleListView.Items.Add(str);
            item.ForeColor = SystemColors.WindowText;
            // Image 1 is the optical-drive icon from InitImageList. If that setup failed part way,
            // there is no such image and the row gets no icon.
            item.ImageIndex = (imageList1.Images.Count > 1) ? 1 : -1;
            styleListView.Items.Add("");
            Application.DoEvents();
            styleListView.EndUpdate();
        }

        /// <summary>
        /// Add string to process with information icon
        /// </summary>
        public void AddProcessStringWithInfoIcon(string str, Color color)
        {
            styleListView.BeginUpdate();
            if (styleListView.Items.Count >= NumVisibleItems)
            {
                styleListView.Items.RemoveAt(0);
            }
            if (styleListView.Items.Count > 0)
            {
                styleListView.Items.RemoveAt(styleListView.Items.Count - 1);
                
            }
            ListViewItem item = styleListView.Items.Add(str);
            item.ForeColor = color;
            // Image 2 is the info resource, which exists only if all three InitImageList additions
            // succeeded.
            item.ImageIndex = (imageList1.Images.Count > 2) ? 2 : -1;
            styleListView.Items.Add("");

            Application.DoEvents();
            
            styleListView.EndUpdate();
        }

        public void AddStringWithLoadingIcon(string str)
        {
            styleListView.BeginUpdate();
            // The picture is hidden while rows shift so it isn't seen at a stale position. It is
            // shown again once the new row has a Position.
            loading.Visible = false;
            if (styleListView.Items.Count >= NumVisibleItems)
            {
                styleListView.Items.RemoveAt(0);
            }
            if (styleListView.Items.Count > 0)
            {
                styleListView.Items.RemoveAt(styleListView.Items.Count - 1);
            }
            ListViewItem item = styleListView.Items.Add(str);
            item.ForeColor = SystemColors.WindowText;
            item.ImageIndex = -1;
            // Scrolls so the new text row is the top item. The colour overload below does not do
            // this.
            styleListView.TopItem = styleListView.Items[styleListView.Items.Count - 1];
            itemWithLoadingIcon = item;
            styleListView.Items.Add("");

            loading.Location = item.Position;
            loading.Visible = true;
            styleListView.EndUpdate();
            
            Application.DoEvents();
        }

        public void AddStringWithLoadingIcon(string str, Color color)
        {
            styleListView.BeginUpdate();
            loading.Visible = false;
            if (styleListView.Items.Count >= NumVisibleItems)
            {
                styleListView.Items.RemoveAt(0);
            }
            if (styleListView.Items.Count > 0)
            {
                styleListView.Items.RemoveAt(styleListView.Items.Count - 1);
            }
            ListViewItem item = styleListView.Items.Add(str);
            item.ForeColor = color;
            item.ImageIndex = -1;
            itemWithLoadingIcon = item;
            styleListView.Items.Add("");

            loading.Location = item.Position;
            loading.Visible = true;
            styleListView.EndUpdate();

            Application.DoEvents();
        }


        /// <summary>
        /// Add string to process table
        /// </summary>
        public void AddProcessString(string str)
        {
            styleListView.BeginUpdate();
            if (styleListView.Items.Count >= NumVisibleItems)
            {
                styleListView.Items.RemoveAt(0);
            }
            if (styleListView.Items.Count > 0)
            {
                styleListView.Items.RemoveAt(styleListView.Items.Count - 1);
                // Removing rows shifts the remaining ones up, so the picture follows its row, if a
                // loading-icon row was added earlier.
                if (itemWithLoadingIcon != null)
                    loading.Location = itemWithLoadingIcon.Position;
            }
            // The row text may be shortened with "..." segments, while the icon lookup uses the
            // full path.
            ListViewItem item = styleListView.Items.Add(MinimizeName(str));
            item.ForeColor = SystemColors.WindowText;

            item.ImageIndex = getFileIcon(str);
            styleListView.Items.Add("");
            styleListView.EndUpdate();
            Application.DoEvents();
        }
        /// <summary>
        /// Add string to process table with color
        /// </summary>
        public void AddProcessString(string str, Color color)
        {
            styleListView.BeginUpdate();
            if (styleListView.Items.Count >= NumVisibleItems)
            {
                styleListView.Items.RemoveAt(0);
                // Here the picture is realigned only after the oldest row is removed. The overload
                // above realigns after the blank row is removed.
                if (itemWithLoadingIcon != null)
                    loading.Location = itemWithLoadingIcon.Position;
            }
            if (styleListView.Items.Count > 0)
            {
                styleListView.Items.RemoveAt(styleListView.Items.Count - 1);
            }
            ListViewItem item = styleListView.Items.Add(MinimizeName(str));
            item.ForeColor = color;

            item.ImageIndex = getFileIcon(str);
            styleListView.Items.Add("");
            
            styleListView.EndUpdate();

            Application.DoEvents();
        }

        /// <summary>
        /// Change last string
        /// </summary>
        public void ChangeLastProcessString(string newStr)
        {
            styleListView.BeginUpdate();
            loading.Visible = false;
            // Count - 2 is the last text row, because the final row is always the blank
            // placeholder. With fewer than two rows nothing changes, but the loading picture is
            // still hidden.
            if (styleListView.Items.Count > 1)
            {
                styleListView.Items[styleListView.Items.Count - 2].Text = newStr;
            }
            styleListView.EndUpdate();
            Application.DoEvents();
        }

        /// <summary>
        /// Remove last string
        /// </summary>
        public void RemoveLastProcessString()
        {
            styleListView.BeginUpdate();
            if (styleListView.Items.Count > 1)
            {
                // If the removed row carries the loading picture, the picture is hidden. Otherwise
                // the rows shift and the picture moves with its row.
                if (styleListView.Items[styleListView.Items.Count - 2] == itemWithLoadingIcon)
                {
                    loading.Visible = false;
                    styleListView.Items.RemoveAt(styleListView.Items.Count - 2);
                }
                else
                {
                    styleListView.Items.RemoveAt(styleListView.Items.Count - 2);
                    if (itemWithLoadingIcon != null)
                        loading.Location = itemWithLoadingIcon.Position;
                }
            }
            styleListView.EndUpdate();
            Application.DoEvents();
        }
        /// <summary>
        /// Progress
        /// </summary>
        public void Progress(double value)
        {
            try
            {
                // The setter throws for values outside the bar's Minimum–Maximum range. The catch
                // then returns and leaves the title unchanged. Convert.ToInt32 rounds half to
                // even, so 45.5 gives 46 and 44.5 gives 44.
                pbProgress.Value = Convert.ToInt32(value);
            }
            catch (Exception)
            {
                return;
            }
            // For example, 45.678 gives a title of "45.68% " followed by the localized Completed
            // text. The decimal separator follows the current culture.
            this.Text = string.Format( "{0:F2}% ", value ) + CommonData.Completed;
            Application.DoEvents();
        }

        /// <summary>
        /// Progress with strign caption
        /// </summary>
        public void ProgressCaption(double value, string caption)
        {
            try
            {
                pbProgress.Value = Convert.ToInt32(value);
            }
            catch (Exception)
            {
                return;
            }
            // Unlike Progress, this method does not pump messages, so the new title may not paint
            // until the caller yields.
            this.Text = caption + " " + string.Format( "{0:F2}%", value );
        }

        /// <summary>
        /// Complete process operation
        /// </summary>
        public void ProcessComplete()
        {
            Application.DoEvents();
            loading.Visible = false;
            // The bar is pushed to 100 and then reset to 0. The final title is replaced by the
            // completion text, not the percentage.
            Progress(100);
            m_Process = false;
            btnClose.Text = CommonData.Close;
            btnClose.Enabled = true;
            Progress(0);
            styleListView.Enabled = true;
            this.Text = CommonData.ProcessComplete;
        }

        #region event
        private void Process_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The window cannot be closed while work runs. The user must press Stop, which calls
            // the delegate, and wait for ProcessComplete.
            if (m_Process)
            {
                e.Cancel = true;
                return;
            }

            btnClose_Click(this, null);
            // Close is always cancelled, and btnClose_Click hides the form instead. The instance
            // therefore survives to be shown again by ShowProcessForm.
            e.Cancel = true;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            loading.Visible = false;
            if (m_Process)
            {
                // The delegate is called with no null check, so the constructor must receive a
                // non-null method.
                m_StopConvertMethod();
            }
            else
            {
                Close();
            }
            Application.DoEvents();
        }
        #endregion event

        /// <summary>
        /// This method hides Form.Close. Calls through a Process reference hide the window and
        /// re-enable the main form instead of disposing it.
        /// </summary>
        public void Close()
        {
            if (m_mainForm != null)
            {
                m_mainForm.Enabled = true;
            }
            Hide();
            isShown = false;
        }

        private void btnOutput_Click(object sender, EventArgs e)
        {
            Functions.OpenDirectory(m_OutputFolder);
        }

        public void BtnOutputHide()
        {
            btnOutput.Visible = false;
        }

        #region image list for file icons
        private void InitImageList()
        {
            // Builds the fixed images in order: 0 for the path "C:\temp", 1 for the optical or
            // first drive, 2 for the info resource. An exception stops the sequence, and the later
            // indexes are then missing.
            SHFILEINFO shinfo = new SHFILEINFO();
            Icon icon = null;
            try
            {
                // With SHGFI_USEFILEATTRIBUTES the shell resolves the icon from the given
                // attributes, without needing the path to exist.
                Win32.SHGetFileInfo("C:\\temp", 0, ref shinfo, (uint)Marshal.SizeOf(shinfo), Win32.SHGFI_ICON | Win32.SHGFI_SMALLICON | Win32.SHGFI_USEFILEATTRIBUTES);
                // Icon.FromHandle does not take ownership of the handle, so the icon is cloned
                // before DestroyIcon frees the shell's copy.
                icon = Icon.FromHandle(shinfo.hIcon).Clone() as Icon;
                Win32.DestroyIcon(shinfo.hIcon);
                imageList1.Images.Add(icon);

                Win32.SHGetFileInfo(getOpticalDriveName(), 0, ref shinfo, (uint)Marshal.SizeOf(shinfo), Win32.SHGFI_ICON | Win32.SHGFI_SMALLICON);
                icon = Icon.FromHandle(shinfo.hIcon).Clone() as Icon;
                Win32.DestroyIcon(shinfo.hIcon);
                imageList1.Images.Add(icon);

                imageList1.Images.Add(LanleLia.Properties.Resources.info);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private string getOpticalDriveName()
        {
            DriveInfo[] di = DriveInfo.GetDrives();
            foreach (DriveInfo d in di)
            {
                if (d.DriveType == DriveType.CDRom)
                {
                    return d.Name;
                }
            }
            // With no CD-ROM drive the first listed drive is used. This throws if no drives are
            // reported, and InitImageList catches the exception.
            return DriveInfo.GetDrives()[0].Name;
        }

        /// <summary>
        /// Returns an index into imageList1, which is the list's SmallImageList. It returns -1 when
        /// the path doesn't exist or an error occurs, and 0 when the icon can't be taken and images
        /// exist.
        /// </summary>
        private int getFileIcon(string fileName)
        {
            try
            {
                SHFILEINFO shinfo = new SHFILEINFO();

                if (File.Exists(fileName) || Directory.Exists(fileName))
                {
                    Win32.SHGetFileInfo(fileName, 0, ref shinfo, (uint)Marshal.SizeOf(shinfo), Win32.SHGFI_ICON | Win32.SHGFI_SMALLICON);
                }
                else
                {
                    return -1;
                }


                Icon icon = null;

                try
                {
                    icon = Icon.FromHandle(shinfo.hIcon).Clone() as Icon;
                    Win32.DestroyIcon(shinfo.hIcon);
                }
                catch (Exception)
                {
                    return imageList1.Images.Empty ? -1 : 0;
                }

                string fileExtens = Path.GetExtension(fileName);
                // Paths without an extension are not cached by key, so each call appends a new
                // image.
                if (fileExtens == "")
                {
                    imageList1.Images.Add(icon);
                    return imageList1.Images.Count-1;
                }
                // Icons are cached per extension. For example, the first ".txt" file adds an image
                // under key ".txt", and later ".txt" files reuse its index and dispose their own
                // copy.
                if (!imageList1.Images.ContainsKey(fileExtens))
                {
                    imageList1.Images.Add(fileExtens, icon);
                    return imageList1.Images.Count - 1;
                }
                icon.Dispose();
                return imageList1.Images.IndexOfKey(fileExtens);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\nStack:\n" + ex.StackTrace);
                return -1;
            }
        }

        private string GetPathFromArray(string[] strArray)
        {
            // Rejoins split path segments with the directory separator. The array must have at
            // least one element, which String.Split always returns.
            string res = strArray[0];
            for (int i = 1; i < strArray.Length; i++)
            {
                res = res + Path.DirectorySeparatorChar + strArray[i];
            }
            return res;
        }

        /// <summary>
        /// Shortens the path of an existing file by replacing middle segments, left to right, with
        /// "..." until the text plus a 40-pixel margin fits the list width. Other strings are
        /// returned unchanged.
        /// </summary>
        private string MinimizeName(string name)
        {
            if(!File.Exists(name))
            {
                return name;
            }
            // A hidden auto-sized label with the list's font is used to measure the rendered text
            // width in pixels.
            Label label = new Label();
            label.Parent = styleListView;
            label.Visible = false;
            label.Font = styleListView.Font;
            label.AutoSize = true;
            label.Text = name;
            string res = name;
            int width = label.Width;
            int index = 1;
            string[] nameArray = name.Split(Path.DirectorySeparatorChar);
            int count = nameArray.Length;
            // The first segment, index 0, and the last segment, index count - 1, are never
            // replaced. For example, "C:\a\b\c\f.txt" can shrink to "C:\...\...\...\f.txt" and no
            // further.
            while (width + 40 > styleListView.Width && index < count - 1)
            {
                string[] strArray = res.Split(Path.DirectorySeparatorChar);
                strArray[index++] = "...";
                res = GetPathFromArray(strArray);
                label.Text = res;
                width = label.Width;
            }

            label.Parent = null;
            label.Dispose();

            return res;
        }
        #endregion

        private void LoadPriorities()
        {
            // On first load, index 2 (Normal) is selected. On reloads, such as after a language
            // change, the current selection is kept.
            int selInd = 2;
            if(cbPriority.Items.Count > 0)
            {
                selInd = cbPriority.SelectedIndex;
            }

            // The handler is detached during the rebuild so that clearing and reselecting items
            // does not change the process priority.
            cbPriority.SelectedIndexChanged -= cbPriority_SelectedIndexChanged;
            cbPriority.Items.Clear();
            cbPriority.Items.Add(CommonData.HighPriority);
            cbPriority.Items.Add(CommonData.AboveNormalPriority);
            cbPriority.Items.Add(CommonData.NormalPriority);
            cbPriority.Items.Add(CommonData.BelowNormalPriority);
            cbPriority.Items.Add(CommonData.LowPriority);

            cbPriority.SelectedIndex = selInd;
            cbPriority.SelectedIndexChanged += cbPriority_SelectedIndexChanged;
        }

        private void cbPriority_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (cbPriority.SelectedIndex)
            {
                case 0:
                    System.Diagnostics.Process.GetCurrentProcess().PriorityClass = ProcessPriorityClass.High;
                    break;
                case 1:
                    System.Diagnostics.Process.GetCurrentProcess().PriorityClass = ProcessPriorityClass.AboveNormal;
                    break;
                case 2:
                    System.Diagnostics.Process.GetCurrentProcess().PriorityClass = ProcessPriorityClass.Normal;
                    break;
                case 3:
                    System.Diagnostics.Process.GetCurrentProcess().PriorityClass = ProcessPriorityClass.BelowNormal;
                    break;
                case 4:
                    // The last entry is labelled with the LowPriority text but maps to the Idle
                    // priority class.
                    System.Diagnostics.Process.GetCurrentProcess().PriorityClass = ProcessPriorityClass.Idle;
                    break;
                default:
                    break;
            }
        }

        private void Process_Resize(object sender, EventArgs e)
        {
            if (m_mainForm == null)
                return;

            // Minimizing this window also minimizes the main form.
            if (FormWindowState.Minimized == WindowState)
            {
                m_mainForm.WindowState = FormWindowState.Minimized;
            }
        }

        /// <summary>
        /// Restores and hides this window, then minimizes and re-enables the main form. It leaves
        /// m_Process unchanged.
        /// </summary>
        private void Process_Minimize()
        {
            m_mainForm.Enabled = true;
            m_mainForm.WindowState = FormWindowState.Minimized;

            isShown = false;
            WindowState = FormWindowState.Normal;
            Hide();
        }

        private void Process_Deactivate(object sender, EventArgs e)
        {
            // Turning Visible off and on again redisplays the loading picture over the list after
            // focus changes.
            if (loading.Visible)
            {
                loading.Visible = false;
                loading.Visible = true;
            }
        }

        public bool IsShown()
        {
            return isShown;
        }

        private void Process_Activated(object sender, EventArgs e)
        {
            if (loading.Visible)
            {
                loading.Visible = false;
                loading.Visible = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. styleListView uses imageList1 as its SmallImageList, so the indexes
        /// from InitImageList and getFileIcon refer to that list. The list has no header and no
        /// scrolling, so the row cap in the Add methods decides what is visible. The loading
        /// picture starts as a child of the form and is moved into the list by the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Process));
            this.pbProgress = new System.Windows.Forms.ProgressBar();
            this.pnlDown = new System.Windows.Forms.Panel();
            this.cbPriority = new System.Windows.Forms.ComboBox();
            this.btnOutput = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.pnlSeparate = new System.Windows.Forms.Panel();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.loading = new System.Windows.Forms.PictureBox();
            this.styleListView = new LanleLia.StyleListView();
            this.main1 = new System.Windows.Forms.ColumnHeader();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.pnlDown.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.loading)).BeginInit();
            this.SuspendLayout();
            // 
            // pbProgress
            // 
            resources.ApplyResources(this.pbProgress, "pbProgress");
            this.pbProgress.Name = "pbProgress";
            // 
            // pnlDown
            // 
            this.pnlDown.Controls.Add(this.cbPriority);
            this.pnlDown.Controls.Add(this.btnOutput);
            this.pnlDown.Controls.Add(this.btnClose);
            resources.ApplyResources(this.pnlDown, "pnlDown");
            this.pnlDown.Name = "pnlDown";
            // 
            // cbPriority
            // 
            this.cbPriority.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbPriority, "cbPriority");
            this.cbPriority.FormattingEnabled = true;
            this.cbPriority.Name = "cbPriority";
            this.cbPriority.SelectedIndexChanged += new System.EventHandler(this.cbPriority_SelectedIndexChanged);
            // 
            // btnOutput
            // 
            resources.ApplyResources(this.btnOutput, "btnOutput");
            this.btnOutput.Image = global::LanleLia.Properties.Resources.OpenFolder;
            this.btnOutput.Name = "btnOutput";
            this.toolTip.SetToolTip(this.btnOutput, resources.GetString("btnOutput.ToolTip"));
            this.btnOutput.UseVisualStyleBackColor = true;
            this.btnOutput.Click += new System.EventHandler(this.btnOutput_Click);
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnClose.Name = "btnClose";
            this.btnClose.UseCompatibleTextRendering = true;
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // pnlSeparate
            // 
            resources.ApplyResources(this.pnlSeparate, "pnlSeparate");
            this.pnlSeparate.BackColor = System.Drawing.SystemColors.ControlDark;
            this.pnlSeparate.Name = "pnlSeparate";
            // 
            // toolTip
            // 
            this.toolTip.AutoPopDelay = 5000;
            this.toolTip.InitialDelay = 500;
            this.toolTip.ReshowDelay = 100;
            this.toolTip.ShowAlways = true;
            // 
            // loading
            // 
            this.loading.BackColor = System.Drawing.Color.Transparent;
            this.loading.Image = global::LanleLia.Properties.Resources.loading19;
            resources.ApplyResources(this.loading, "loading");
            this.loading.InitialImage = null;
            this.loading.Name = "loading";
            this.loading.TabStop = false;
            // 
            // styleListView
            // 
            resources.ApplyResources(this.styleListView, "styleListView");
            this.styleListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.main1});
            this.styleListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.styleListView.Name = "styleListView";
            this.styleListView.Scrollable = false;
            this.styleListView.SmallImageList = this.imageList1;
            this.styleListView.UseCompatibleStateImageBehavior = false;
            this.styleListView.View = System.Windows.Forms.View.Details;
            // 
            // main1
            // 
            resources.ApplyResources(this.main1, "main1");
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            resources.ApplyResources(this.imageList1, "imageList1");
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // Process
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.styleListView);
            this.Controls.Add(this.loading);
            this.Controls.Add(this.pbProgress);
            this.Controls.Add(this.pnlSeparate);
            this.Controls.Add(this.pnlDown);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "Process";
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.Deactivate += new System.EventHandler(this.Process_Deactivate);
            this.Activated += new System.EventHandler(this.Process_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Process_FormClosing);
            this.Resize += new System.EventHandler(this.Process_Resize);
            this.pnlDown.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.loading)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
