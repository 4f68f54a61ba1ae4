/*
 * Shows a tabbed settings dialog whose pages, registry values and public accessors all depend on
 * the program ID given at construction. The constructor removes unused tabs, fills the language
 * list and loads saved values through Regedit. OK writes them back; Cancel reloads them and
 * restores the language that was active when ShowDialog opened. Changing the language swaps the
 * thread UI culture, re-reads every caption from the form resources and raises LanguageChanged.
 * The nested CheckingUpdates runs an update check as soon as it is constructed: it downloads a
 * version feed, compares it with the executable's file version and offers to open a web page, at
 * most once per interval kept in the registry.
 */
using System;
using System.Xml;
using System.Security;
using System.Threading;
using System.Net;
using System.IO;
using System.Diagnostics;
using System.Data;
using System.Reflection;
using System.Management;
using System.Windows.Forms;
using System.Globalization;
using System.Resources;
using System.ComponentModel;
using System.Drawing;
using System.Collections.Generic;

namespace LanleLia
{
    /// <summary>
    /// Each instance serves one program ID for its whole lifetime: m_ProgramID picks the visible
    /// tabs, the registry keys read and written, and whether each public property returns the
    /// control state or a neutral value.
    /// </summary>
    public class Options : System.Windows.Forms.Form
    {
        public delegate void CurrentLanguageChangedHandler();

        /// <summary>
        /// Raised at the end of cbLang_SelectedIndexChanged, after every caption has been re-read,
        /// so subscribers see the dialog already translated into the new UI culture.
        /// </summary>
        public event CurrentLanguageChangedHandler LanguageChanged;

        private IContainer components = null;
        private Panel pnlBottom;
        private Button btnOk;
        private TabPage tpBurning;
        private CheckBox chEject;
        private TextBox tbTitle;
        private CheckBox chVerify;
        private Label lblTitle;
        private ComboBox cbRecorder;
        private Label lblRecorder;
        private TabPage tpGrabber;
        private ComboBox cbDrive;
        private Label lblDrive;
        private TabPage tpYouTube;
        private CheckBox chAutoPasteUrl;
        private TabPage tpInternet;
        private Label lblAddress;
        private TextBox tbAddress;
        private TextBox tbPort;
        private Label lblPort;
        private CheckBox chProxy;
        private TabPage tpCommon;
        private Button btnUpdate;
        private ComboBox cbLang;
        private Label lblLanguage;
        private TabControl tcOptions;
        private Button btnCancel;
        private CheckBox chAutoPasteCover;
        private ComboBox cbSpeed;
        private Label lblSpeed;
        private CheckBox chImportSession;
        private CheckBox chShutDownGrabber;
        private CheckBox chShutDownYoutube;
        private CheckBox chFinalize;

        /// <summary>
        /// Set once in the constructor; every switch and property guard below branches on it.
        /// </summary>
        private Programs.ProgramID m_ProgramID;
        /// <summary>
        /// One Regedit instance serves the dialog's own load and save and every CheckingUpdates it
        /// creates, so the update throttle values live under the same registry path as the
        /// settings.
        /// </summary>
        private Regedit m_Regedit;
        /// <summary>
        /// The cbLang index captured when ShowDialog opens, used by Cancel to roll back a language
        /// change made while the dialog was open.
        /// </summary>
        private int langIndex;

        /// <summary>
        /// All of the work happens inside the constructor, so `new CheckingUpdates(...)` is the
        /// whole operation and callers discard the instance. Its registry values are "LastTime"
        /// (file time of the last completed check) and "Next" (minimum days between checks).
        /// </summary>
        public class CheckingUpdates
        {
            private bool m_ShowNoUpdates;
            private int m_ProgramID;
            private Regedit m_Regedit;
            private string m_Language;
            private ResourceManager m_ResourceManager;

            /// <summary>
            /// Execute runs last because it needs the registry, resource manager and language
            /// fields assigned first.
            /// </summary>
            public CheckingUpdates(int ProgramID, Regedit reg, string Language, bool showNoUpdates)
            {
                m_Regedit = reg;
                m_ProgramID = ProgramID;
                m_ShowNoUpdates = showNoUpdates;

                m_ResourceManager = new ResourceManager("LanleLia.CommonData", Assembly.GetAssembly(typeof(Process)));

                m_Language = Language;

                Execute();
            }

            private void Execute()
            {
                // A missing "LastTime" falls back to file time 0, which lies centuries in the
                // past, so the first run always passes the interval test. btnUpdate_Click writes 0
                // for the same effect.
                DateTime timeNow = DateTime.Now;
                DateTime timeLastChk = DateTime.FromFileTime(m_Regedit.GetValue("LastTime", 0L));
                TimeSpan span = timeNow - timeLastChk;
                long Next = m_Regedit.GetValue("Next", 7);
                // TimeSpan.Days truncates, so a gap of 6 days 23 hours counts as 6, and with Next
                // = 7 no check happens. A gap of 8 days passes (8 >= 7).
                if (span.Days >= Next)
                {
                    if (CheckUpdate())
                        ShowResult();
                    else
                        if (m_ShowNoUpdates)
                            MessageBox.Show(m_ResourceManager.GetString("VersionIsActual"), m_ResourceManager.GetString("Information"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                    if (m_ShowNoUpdates)
                        MessageBox.Show(m_ResourceManager.GetString("VersionIsActual"), m_ResourceManager.GetString("Information"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            /// <summary>
            /// Asks the user first. Only on Yes does it build the page address and hand it to
            /// Process.Start, where the shell opens it with the default handler for the address.
            /// </summary>
            private void ShowResult()
            {
                if (MessageBox.Show(m_ResourceManager.GetString("NewVersionAvailable"), m_ResourceManager.GetString("Confirm"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    System.Diagnostics.Process prs = new System.Diagnostics.Process();
                    string url;

                    // An empty language code selects the root page. Otherwise the code becomes a
                    // path segment: for "de" the result is gs_IndexPage + "de/" + the page for
                    // this program ID.
                    if (m_Language == "")
                        url = Programs.gs_IndexPage + Programs.gs_ProgramPages[m_ProgramID];
                    else
                        url = Programs.gs_IndexPage + m_Language + "/" + Programs.gs_ProgramPages[m_ProgramID];
                    

                    prs.StartInfo.FileName = url;
                    prs.Start();
                }
            }

            /// <summary>
            /// Returns true only when the running executable's FileVersion is strictly lower than
            /// the feed version. If either string fails to parse, for example the "" returned on a
            /// failed download, the result is false, which callers treat as no update.
            /// </summary>
            private bool CheckUpdate()
            {
                FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(Application.ExecutablePath);
                string currentVer, lastVer;
                currentVer = fvi.FileVersion;
                lastVer = ParseXML();
                Version current, last;
                try
                {
                    current = new Version(currentVer);
                    last = new Version(lastVer);
                }
                catch (Exception)
                {
                    return false;
                }
                return current.CompareTo(last) < 0;
            }

            private string ParseXML()
            {
                string path = Functions.GetOutputFolderPersonal("AlnoZa");
                string str = "";
                // When the folder does not exist, str stays "" and no download is attempted, so
                // the File.Exists test below fails and the fallback branch runs.
                if (System.IO.Directory.Exists(path))
                {
                    str = path + "DVSUpdate.xml";
                    // Any old copy is removed before downloading, so a failed download can never
                    // be followed by parsing a stale file. If the delete throws, the check ends
                    // here with "".
                    if (File.Exists(str))
                    {
                        try
                        {
                            File.Delete(str);
                        }
                        catch (Exception)
                        {
                            return "";
                        }
                    }
                    // A WebException ends the check before LastTime is written, so the next start
                    // retries instead of waiting a full interval.
                    WebClient client = new WebClient();
                    try
                    {
                        client.DownloadFile("http://www.alnoza.com/update/DVSUpdate.xml", str);
                    }
                    catch (WebException)
                    {
                        return "";
                    }
                }
                // The check is stamped as done only after a successful download, or when the
                // folder is missing. That timestamp restarts the Next-day interval tested in
                // Execute.
                m_Regedit.SetValue("LastTime", DateTime.Now.ToFileTime());
                if (File.Exists(str))
                {
                    List<string> versions = new List<string>();
                    List<string> keys = new List<string>();
                    List<string> links = new List<string>();
                    // Clearing XmlResolver stops the reader from resolving external DTDs or
                    // entities referenced by the downloaded document.
                    XmlTextReader reader = new XmlTextReader(str);
                    reader.XmlResolver = null;
                    try
                    {
                        // Each recognised element is followed by one extra Read, which moves onto
                        // its text node, so Value holds the element's text. Elements with other
                        // names are skipped, and elements are collected in document order.
                        while (reader.Read())
                        {
                            if (reader.NodeType == XmlNodeType.Element)
                            {
                                switch (reader.Name)
                                {
                                    case "Version":
                                        reader.Read();
                                        versions.Add(reader.Value);
                                        break;
                                    case "Key":
                                        reader.Read();
                                        keys.Add(reader.Value);
                                        break;
                                    case "Link":
                                        reader.Read();
                                        links.Add(reader.Value);
                                        break;
                                }
                            }
                        }
                    }
                    catch (XmlException)
                    {
                        // A download that is not well-formed XML, such as an error page, reports
                        // no update, like a failed download.
                        return "";
                    }
                    finally
                    {
                        // Runs on both success and XmlException, so the downloaded file never
                        // outlives a single check.
                        reader.Close();
                        File.Delete(str);
                    }
                    // The index into the versions list is the program ID, so the feed must list its
                    // Version elements in ProgramID order.
                    return versions[m_ProgramID];
                }
                else
                    m_Regedit.SetValue("Next", 1);
                return "0.0.0.0";
            }

        }

        /// <summary>
        /// Releases the designer component container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree and applies the Options resource set keyed by each control's
        /// Name, so captions and layout come from the current UI culture. The Name values assigned
        /// here are also the keys the constructor's RemoveByKey calls use. Tabs are added in the
        /// order grabber, burning, video, internet, common, and SuspendLayout/ResumeLayout batch
        /// the layout work.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Options));
            this.pnlBottom = new Panel();
            this.btnCancel = new Button();
            this.btnOk = new Button();
            this.tpBurning = new TabPage();
            this.chFinalize = new CheckBox();
            this.chImportSession = new CheckBox();
            this.lblSpeed = new Label();
            this.cbSpeed = new ComboBox();
            this.chEject = new CheckBox();
            this.tbTitle = new TextBox();
            this.chVerify = new CheckBox();
            this.lblTitle = new Label();
            this.cbRecorder = new ComboBox();
            this.lblRecorder = new Label();
            this.tpGrabber = new TabPage();
            this.chShutDownGrabber = new CheckBox();
            this.chAutoPasteCover = new CheckBox();
            this.cbDrive = new ComboBox();
            this.lblDrive = new Label();
            this.tpYouTube = new TabPage();
            this.chShutDownYoutube = new CheckBox();
            this.chAutoPasteUrl = new CheckBox();
            this.tpInternet = new TabPage();
            this.lblAddress = new Label();
            this.tbAddress = new TextBox();
            this.tbPort = new TextBox();
            this.lblPort = new Label();
            this.chProxy = new CheckBox();
            this.tpCommon = new TabPage();
            this.btnUpdate = new Button();
            this.cbLang = new ComboBox();
            this.lblLanguage = new Label();
            this.tcOptions = new TabControl();
            this.pnlBottom.SuspendLayout();
            this.tpBurning.SuspendLayout();
            this.tpGrabber.SuspendLayout();
            this.tpYouTube.SuspendLayout();
            this.tpInternet.SuspendLayout();
            this.tpCommon.SuspendLayout();
            this.tcOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBottom
            // 
            this.pnlBottom.AccessibleDescription = null;
            this.pnlBottom.AccessibleName = null;
            resources.ApplyResources(this.pnlBottom, "pnlBottom");
            this.pnlBottom.BackgroundImage = null;
            this.pnlBottom.Controls.Add(this.btnCancel);
            this.pnlBottom.Controls.Add(this.btnOk);
            this.pnlBottom.Name = "pnlBottom";
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleDescription = null;
            this.btnCancel.AccessibleName = null;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackgroundImage = null;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.AccessibleDescription = null;
            this.btnOk.AccessibleName = null;
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.BackgroundImage = null;
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // tpBurning
            // 
            this.tpBurning.AccessibleDescription = null;
            this.tpBurning.AccessibleName = null;
            resources.ApplyResources(this.tpBurning, "tpBurning");
            this.tpBurning.BackColor = Color.Transparent;
            this.tpBurning.BackgroundImage = null;
            this.tpBurning.Controls.Add(this.chFinalize);
            this.tpBurning.Controls.Add(this.chImportSession);
            this.tpBurning.Controls.Add(this.lblSpeed);
            this.tpBurning.Controls.Add(this.cbSpeed);
            this.tpBurning.Controls.Add(this.chEject);
            this.tpBurning.Controls.Add(this.tbTitle);
            this.tpBurning.Controls.Add(this.chVerify);
            this.tpBurning.Controls.Add(this.lblTitle);
            this.tpBurning.Controls.Add(this.cbRecorder);
            this.tpBurning.Controls.Add(this.lblRecorder);
            this.tpBurning.Name = "tpBurning";
            this.tpBurning.UseVisualStyleBackColor = true;
            // 
            // chFinalize
            // 
            this.chFinalize.AccessibleDescription = null;
            this.chFinalize.AccessibleName = null;
            resources.ApplyResources(this.chFinalize, "chFinalize");
            this.chFinalize.BackgroundImage = null;
            this.chFinalize.Font = null;
            this.chFinalize.Name = "chFinalize";
            this.chFinalize.UseVisualStyleBackColor = true;
            // 
            // chImportSession
            // 
            this.chImportSession.AccessibleDescription = null;
            this.chImportSession.AccessibleName = null;
            resources.ApplyResources(this.chImportSession, "chImportSession");
            this.chImportSession.BackgroundImage = null;
            this.chImportSession.Name = "chImportSession";
            this.chImportSession.UseVisualStyleBackColor = true;
            // 
            // lblSpeed
            // 
            this.lblSpeed.AccessibleDescription = null;
            this.lblSpeed.AccessibleName = null;
            resources.ApplyResources(this.lblSpeed, "lblSpeed");
            this.lblSpeed.Name = "lblSpeed";
            // 
            // cbSpeed
            // 
            this.cbSpeed.AccessibleDescription = null;
            this.cbSpeed.AccessibleName = null;
            resources.ApplyResources(this.cbSpeed, "cbSpeed");
            this.cbSpeed.BackgroundImage = null;
            this.cbSpeed.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbSpeed.FormattingEnabled = true;
            this.cbSpeed.Name = "cbSpeed";
            // 
            // chEject
            // 
            this.chEject.AccessibleDescription = null;
            this.chEject.AccessibleName = null;
            resources.ApplyResources(this.chEject, "chEject");
            this.chEject.BackgroundImage = null;
            this.chEject.Name = "chEject";
            this.chEject.UseVisualStyleBackColor = true;
            // 
            // tbTitle
            // 
            this.tbTitle.AccessibleDescription = null;
            this.tbTitle.AccessibleName = null;
            resources.ApplyResources(this.tbTitle, "tbTitle");
            this.tbTitle.BackgroundImage = null;
            this.tbTitle.Name = "tbTitle";
            // 
            // chVerify
            // 
            this.chVerify.AccessibleDescription = null;
            this.chVerify.AccessibleName = null;
            resources.ApplyResources(this.chVerify, "chVerify");
            this.chVerify.BackgroundImage = null;
            this.chVerify.Name = "chVerify";
            this.chVerify.UseVisualStyleBackColor = true;
            // 
            // lblTitle
            // 
            this.lblTitle.AccessibleDescription = null;
            this.lblTitle.AccessibleName = null;
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.Name = "lblTitle";
            // 
            // cbRecorder
            // 
            this.cbRecorder.AccessibleDescription = null;
            this.cbRecorder.AccessibleName = null;
            resources.ApplyResources(this.cbRecorder, "cbRecorder");
            this.cbRecorder.BackgroundImage = null;
            this.cbRecorder.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbRecorder.FormattingEnabled = true;
            this.cbRecorder.Name = "cbRecorder";
            // 
            // lblRecorder
            // 
            this.lblRecorder.AccessibleDescription = null;
            this.lblRecorder.AccessibleName = null;
            resources.ApplyResources(this.lblRecorder, "lblRecorder");
            this.lblRecorder.Name = "lblRecorder";
            // 
            // tpGrabber
            // 
            this.tpGrabber.AccessibleDescription = null;
            this.tpGrabber.AccessibleName = null;
            resources.ApplyResources(this.tpGrabber, "tpGrabber");
            this.tpGrabber.BackColor = Color.Transparent;
            this.tpGrabber.BackgroundImage = null;
            this.tpGrabber.Controls.Add(this.chShutDownGrabber);
            this.tpGrabber.Controls.Add(this.chAutoPasteCover);
            this.tpGrabber.Controls.Add(this.cbDrive);
            this.tpGrabber.Controls.Add(this.lblDrive);
            this.tpGrabber.Name = "tpGrabber";
            this.tpGrabber.UseVisualStyleBackColor = true;
            // 
            // chShutDownGrabber
            // 
            this.chShutDownGrabber.AccessibleDescription = null;
            this.chShutDownGrabber.AccessibleName = null;
            resources.ApplyResources(this.chShutDownGrabber, "chShutDownGrabber");
            this.chShutDownGrabber.BackgroundImage = null;
            this.chShutDownGrabber.Name = "chShutDownGrabber";
            this.chShutDownGrabber.UseVisualStyleBackColor = true;
            // 
            // chAutoPasteCover
            // 
            this.chAutoPasteCover.AccessibleDescription = null;
            this.chAutoPasteCover.AccessibleName = null;
            resources.ApplyResources(this.chAutoPasteCover, "chAutoPasteCover");
            this.chAutoPasteCover.BackgroundImage = null;
            this.chAutoPasteCover.Name = "chAutoPasteCover";
            this.chAutoPasteCover.UseVisualStyleBackColor = true;
            // 
            // cbDrive
            // 
            this.cbDrive.AccessibleDescription = null;
            this.cbDrive.AccessibleName = null;
            resources.ApplyResources(this.cbDrive, "cbDrive");
            this.cbDrive.BackgroundImage = null;
            this.cbDrive.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbDrive.FormattingEnabled = true;
            this.cbDrive.Name = "cbDrive";
            // 
            // lblDrive
            // 
            this.lblDrive.AccessibleDescription = null;
            this.lblDrive.AccessibleName = null;
            resources.ApplyResources(this.lblDrive, "lblDrive");
            this.lblDrive.Name = "lblDrive";
            // 
            // tpYouTube
            // 
            this.tpYouTube.AccessibleDescription = null;
            this.tpYouTube.AccessibleName = null;
            resources.ApplyResources(this.tpYouTube, "tpYouTube");
            this.tpYouTube.BackColor = Color.Transparent;
            this.tpYouTube.BackgroundImage = null;
            this.tpYouTube.Controls.Add(this.chShutDownYoutube);
            this.tpYouTube.Controls.Add(this.chAutoPasteUrl);
            this.tpYouTube.Name = "tpYouTube";
            this.tpYouTube.UseVisualStyleBackColor = true;
            // 
            // chShutDownYoutube
            // 
            this.chShutDownYoutube.AccessibleDescription = null;
            this.chShutDownYoutube.AccessibleName = null;
            resources.ApplyResources(this.chShutDownYoutube, "chShutDownYoutube");
            this.chShutDownYoutube.BackgroundImage = null;
            this.chShutDownYoutube.Name = "chShutDownYoutube";
            this.chShutDownYoutube.UseVisualStyleBackColor = true;
            // 
            // chAutoPasteUrl
            // 
            this.chAutoPasteUrl.AccessibleDescription = null;
            this.chAutoPasteUrl.AccessibleName = null;
            resources.ApplyResources(this.chAutoPasteUrl, "chAutoPasteUrl");
            this.chAutoPasteUrl.BackgroundImage = null;
            this.chAutoPasteUrl.Name = "chAutoPasteUrl";
            this.chAutoPasteUrl.UseVisualStyleBackColor = true;
            // 
            // tpInternet
            // 
            this.tpInternet.AccessibleDescription = null;
            this.tpInternet.AccessibleName = null;
            resources.ApplyResources(this.tpInternet, "tpInternet");
            this.tpInternet.BackColor = Color.Transparent;
            this.tpInternet.BackgroundImage = null;
            this.tpInternet.Controls.Add(this.lblAddress);
            this.tpInternet.Controls.Add(this.tbAddress);
            this.tpInternet.Controls.Add(this.tbPort);
            this.tpInternet.Controls.Add(this.lblPort);
            this.tpInternet.Controls.Add(this.chProxy);
            this.tpInternet.Name = "tpInternet";
            this.tpInternet.UseVisualStyleBackColor = true;
            // 
            // lblAddress
            // 
            this.lblAddress.AccessibleDescription = null;
            this.lblAddress.AccessibleName = null;
            resources.ApplyResources(this.lblAddress, "lblAddress");
            this.lblAddress.Name = "lblAddress";
            // 
            // tbAddress
            // 
            this.tbAddress.AccessibleDescription = null;
            this.tbAddress.AccessibleName = null;
            resources.ApplyResources(this.tbAddress, "tbAddress");
            this.tbAddress.BackgroundImage = null;
            this.tbAddress.Name = "tbAddress";
            // 
            // tbPort
            // 
            this.tbPort.AccessibleDescription = null;
            this.tbPort.AccessibleName = null;
            resources.ApplyResources(this.tbPort, "tbPort");
            this.tbPort.BackgroundImage = null;
            this.tbPort.Name = "tbPort";
            // 
            // lblPort
            // 
            this.lblPort.AccessibleDescription = null;
            this.lblPort.AccessibleName = null;
            resources.ApplyResources(this.lblPort, "lblPort");
            this.lblPort.Name = "lblPort";
            // 
            // chProxy
            // 
            this.chProxy.AccessibleDescription = null;
            this.chProxy.AccessibleName = null;
            resources.ApplyResources(this.chProxy, "chProxy");
            this.chProxy.BackgroundImage = null;
            this.chProxy.Name = "chProxy";
            this.chProxy.UseVisualStyleBackColor = true;
            this.chProxy.CheckedChanged += new EventHandler(this.chProxy_CheckedChanged);
            // 
            // tpCommon
            // 
            this.tpCommon.AccessibleDescription = null;
            this.tpCommon.AccessibleName = null;
            resources.ApplyResources(this.tpCommon, "tpCommon");
            this.tpCommon.BackColor = Color.Transparent;
            this.tpCommon.BackgroundImage = null;
            this.tpCommon.Controls.Add(this.btnUpdate);
            this.tpCommon.Controls.Add(this.cbLang);
            this.tpCommon.Controls.Add(this.lblLanguage);
            this.tpCommon.Name = "tpCommon";
            this.tpCommon.UseVisualStyleBackColor = true;
            // 
            // btnUpdate
            // 
            this.btnUpdate.AccessibleDescription = null;
            this.btnUpdate.AccessibleName = null;
            resources.ApplyResources(this.btnUpdate, "btnUpdate");
            this.btnUpdate.BackgroundImage = null;
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.UseVisualStyleBackColor = true;
            this.btnUpdate.Click += new EventHandler(this.btnUpdate_Click);
            // 
            // cbLang
            // 
            this.cbLang.AccessibleDescription = null;
            this.cbLang.AccessibleName = null;
            resources.ApplyResources(this.cbLang, "cbLang");
            this.cbLang.BackgroundImage = null;
            this.cbLang.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbLang.FormattingEnabled = true;
            this.cbLang.Name = "cbLang";
            // 
            // lblLanguage
            // 
            this.lblLanguage.AccessibleDescription = null;
            this.lblLanguage.AccessibleName = null;
            resources.ApplyResources(this.lblLanguage, "lblLanguage");
            this.lblLanguage.Name = "lblLanguage";
            // 
            // tcOptions
            // 
            this.tcOptions.AccessibleDescription = null;
            this.tcOptions.AccessibleName = null;
            resources.ApplyResources(this.tcOptions, "tcOptions");
            this.tcOptions.BackgroundImage = null;
            this.tcOptions.Controls.Add(this.tpGrabber);
            this.tcOptions.Controls.Add(this.tpBurning);
            this.tcOptions.Controls.Add(this.tpYouTube);
            this.tcOptions.Controls.Add(this.tpInternet);
            this.tcOptions.Controls.Add(this.tpCommon);
            this.tcOptions.HotTrack = true;
            this.tcOptions.Name = "tcOptions";
            this.tcOptions.SelectedIndex = 0;
            // 
            // Options
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.tcOptions);
            this.Font = null;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Options";
            this.ShowInTaskbar = false;
            this.pnlBottom.ResumeLayout(false);
            this.tpBurning.ResumeLayout(false);
            this.tpBurning.PerformLayout();
            this.tpGrabber.ResumeLayout(false);
            this.tpGrabber.PerformLayout();
            this.tpYouTube.ResumeLayout(false);
            this.tpYouTube.PerformLayout();
            this.tpInternet.ResumeLayout(false);
            this.tpInternet.PerformLayout();
            this.tpCommon.ResumeLayout(false);
            this.tpCommon.PerformLayout();
            this.tcOptions.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Order matters. The controls must exist before tabs are removed, the language list must
        /// be filled before anything reads its index, and registry values are loaded last so they
        /// overwrite designer defaults.
        /// </summary>
        public Options(Programs.ProgramID programID, string regPath)
        {
            InitializeComponent();
            m_ProgramID = programID;
            m_Regedit = new Regedit(regPath);
            // Each group of IDs keeps only its own tabs; tpCommon is never removed. An ID outside
            // the listed groups keeps only tpCommon.
            switch (m_ProgramID)
            {
                case Programs.ProgramID.ID_AUDIO_CD_BURNER:
                case Programs.ProgramID.ID_DISC_BURNER:
                case Programs.ProgramID.ID_DVD_VIDEO_BURNER:
                    tcOptions.TabPages.RemoveByKey("tpGrabber");
                    tcOptions.TabPages.RemoveByKey("tpYouTube");
                    tcOptions.TabPages.RemoveByKey("tpInternet");
                    if (m_ProgramID == Programs.ProgramID.ID_DVD_VIDEO_BURNER)
                    {
                        // For the DVD video burner the import-session option is forced off and
                        // locked. ReadFromRegistry skips "ImportSession" for this ID, so the box
                        // stays unchecked.
                        chImportSession.Checked = false;
                        chImportSession.Enabled = false;
                    }
                    break;
                case Programs.ProgramID.ID_AUDIO_CD_TO_MP3_CONVERTER:
                    tcOptions.TabPages.RemoveByKey("tpBurning");
                    tcOptions.TabPages.RemoveByKey("tpYouTube");
                    break;
                case Programs.ProgramID.ID_YOUTUBE_DOWNLOAD:
                case Programs.ProgramID.ID_YOUTUBE_TO_IPHONE_CONVERTER:
                case Programs.ProgramID.ID_YOUTUBE_TO_IPOD_CONVERTER:
                case Programs.ProgramID.ID_YOUTUBE_TO_MP3_CONVERTER:
                    tcOptions.TabPages.RemoveByKey("tpBurning");
                    tcOptions.TabPages.RemoveByKey("tpGrabber");
                    break;
                case Programs.ProgramID.ID_YOUTUBE_UPLOADER:
                    tcOptions.TabPages.RemoveByKey("tpYouTube");
                    tcOptions.TabPages.RemoveByKey("tpBurning");
                    tcOptions.TabPages.RemoveByKey("tpGrabber");
                    break;
                default:
                    tcOptions.TabPages.RemoveByKey("tpGrabber");
                    tcOptions.TabPages.RemoveByKey("tpBurning");
                    tcOptions.TabPages.RemoveByKey("tpYouTube");
                    tcOptions.TabPages.RemoveByKey("tpInternet");
                    break;
            }
            LoadLanguages();
            ReadFromRegistry();
        }

        /// <summary>
        /// Upper-cases only the first character, by copying it from an upper-cased copy of the
        /// whole string. For example "français " becomes "Français ".
        /// </summary>
        private string FirstSymbolToUpper(string str)
        {
            Char[] charline = str.ToCharArray();
            str = str.ToUpper();
            charline[0] = str[0];
            return new string(charline);
        }

        /// <summary>
        /// Item order is a contract: the index of each culture here must match the switch below,
        /// GetLanguageCode and LangIndex, so reordering or inserting an entry requires editing all
        /// four.
        /// </summary>
        private void LoadLanguages()
        {
            cbLang.Items.Clear();
            // Splitting NativeName on "(" keeps only the language part. For example "Deutsch
            // (Deutschland)" yields "Deutsch ", trailing space included, because of the [0]
            // element.
            string[] arr = new string[1] { "(" };
            cbLang.Items.Add(new ComboBoxItem<string>("en-US", FirstSymbolToUpper(new CultureInfo("en-US").NativeName.Split(arr, StringSplitOptions.None)[0])));
            cbLang.Items.Add(new ComboBoxItem<string>("de-DE", FirstSymbolToUpper(new CultureInfo("de-DE").NativeName.Split(arr, StringSplitOptions.None)[0])));
            // Japanese, Korean and Chinese names are added without FirstSymbolToUpper, since their
            // scripts have no letter case.
            cbLang.Items.Add(new ComboBoxItem<string>("ja-JP", new CultureInfo("ja-JP").NativeName.Split(arr, StringSplitOptions.None)[0]));
            cbLang.Items.Add(new ComboBoxItem<string>("fr-FR", FirstSymbolToUpper(new CultureInfo("fr-FR").NativeName.Split(arr, StringSplitOptions.None)[0])));
            cbLang.Items.Add(new ComboBoxItem<string>("es-ES", FirstSymbolToUpper(new CultureInfo("es-ES").NativeName.Split(arr, StringSplitOptions.None)[0])));
            cbLang.Items.Add(new ComboBoxItem<string>("pt-PT", FirstSymbolToUpper(new CultureInfo("pt-PT").NativeName.Split(arr, StringSplitOptions.None)[0])));
            cbLang.Items.Add(new ComboBoxItem<string>("ru-RU", FirstSymbolToUpper(new CultureInfo("ru-RU").NativeName.Split(arr, StringSplitOptions.None)[0])));
            cbLang.Items.Add(new ComboBoxItem<string>("ko-KR", new CultureInfo("ko-KR").NativeName.Split(arr, StringSplitOptions.None)[0]));
            cbLang.Items.Add(new ComboBoxItem<string>("zh-CN", new CultureInfo("zh-CN").NativeName.Split(arr, StringSplitOptions.None)[0]));
            cbLang.Items.Add(new ComboBoxItem<string>("it-IT", FirstSymbolToUpper(new CultureInfo("it-IT").NativeName.Split(arr, StringSplitOptions.None)[0])));
            cbLang.Items.Add(new ComboBoxItem<string>("nl-NL", FirstSymbolToUpper(new CultureInfo("nl-NL").NativeName.Split(arr, StringSplitOptions.None)[0])));
            cbLang.Items.Add(new ComboBoxItem<string>("pl-PL", FirstSymbolToUpper(new CultureInfo("pl-PL").NativeName.Split(arr, StringSplitOptions.None)[0])));
            // Preselects the entry for the current UI culture. An unlisted culture such as "en-GB"
            // falls back to index 0.
            switch (Thread.CurrentThread.CurrentUICulture.Name)
            {
                case "en-US":
                    cbLang.SelectedIndex = 0;
                    break;
                case "de-DE":
                    cbLang.SelectedIndex = 1;
                    break;
                case "ja-JP":
                    cbLang.SelectedIndex = 2;
                    break;
                case "fr-FR":
                    cbLang.SelectedIndex = 3;
                    break;
                case "es-ES":
                    cbLang.SelectedIndex = 4;
                    break;
                case "pt-PT":
                    cbLang.SelectedIndex = 5;
                    break;
                case "ru-RU":
                    cbLang.SelectedIndex = 6;
                    break;
                case "ko-KR":
                    cbLang.SelectedIndex = 7;
                    break;
                case "zh-CN":
                    cbLang.SelectedIndex = 8;
                    break;
                case "it-IT":
                    cbLang.SelectedIndex = 9;
                    break;
                case "nl-NL":
                    cbLang.SelectedIndex = 10;
                    break;
                case "pl-PL":
                    cbLang.SelectedIndex = 11;
                    break;
                default:
                    cbLang.SelectedIndex = 0;
                    break;
            }

            // The handler is attached only after the initial selection, so filling the list during
            // construction neither changes the culture nor raises LanguageChanged.
            cbLang.SelectedIndexChanged += new EventHandler(cbLang_SelectedIndexChanged);

        }

        /// <summary>
        /// Maps the selected language to the path segment used in ShowResult. Only indexes 1, 3, 4
        /// and 8 have their own segment; for example index 8 (zh-CN) gives "cn". Every other index,
        /// including 0, yields "" and the root page.
        /// </summary>
        private string GetLanguageCode()
        {
            switch (cbLang.SelectedIndex)
            {
                case 0:
                    return "";
                case 1:
                    return "de";
                default:
                    return "";
                case 3:
                    return "fr";
                case 4:
                    return "es";
                case 8:
                    return "cn";
            }
        }

        /// <summary>
        /// Called from the constructor and again by Cancel to discard unsaved edits. Each branch
        /// loads only the keys that its program's visible tabs show.
        /// </summary>
        private void ReadFromRegistry()
        {
            m_Regedit.Open(false);
            switch (m_ProgramID)
            {
                case Programs.ProgramID.ID_AUDIO_CD_BURNER:
                case Programs.ProgramID.ID_DISC_BURNER:
                case Programs.ProgramID.ID_DVD_VIDEO_BURNER:
                    chVerify.Checked = m_Regedit.GetValue("VerifyAfterBurning", false);
                    chEject.Checked = m_Regedit.GetValue("EjectAfterBurning", false);
                    if (m_ProgramID == Programs.ProgramID.ID_DVD_VIDEO_BURNER)
                    {
                        // The finalize default differs by program: true for the DVD video burner,
                        // false for the other burners when no value is stored.
                        chFinalize.Checked = m_Regedit.GetValue("FinalizeDisc", true);
                    }
                    else
                    {
                        chFinalize.Checked = m_Regedit.GetValue("FinalizeDisc", false);
                        chImportSession.Checked = m_Regedit.GetValue("ImportSession", false);
                    }
                    break;
                case Programs.ProgramID.ID_AUDIO_CD_TO_MP3_CONVERTER:
                    chAutoPasteCover.Checked = m_Regedit.GetValue("AutoPasteCover", false);
                    chShutDownGrabber.Checked = m_Regedit.GetValue("ShutDown", false);
                    // The saved drive index is applied only if cbDrive currently has that many
                    // items. For example, a stored 2 with two items is ignored and the selection
                    // is left as it is.
                    int idx = m_Regedit.GetValue("CurrentDrive", 0);
                    if ((idx >= 0) && (idx < cbDrive.Items.Count))
                        cbDrive.SelectedIndex = idx;
                    tbPort.Text = m_Regedit.GetValue("Port", "");
                    // Setting Checked raises chProxy_CheckedChanged only when the value actually
                    // changes, and that handler enables or disables the address and port fields.
                    chProxy.Checked = m_Regedit.GetValue("Proxy", false);
                    tbAddress.Text = m_Regedit.GetValue("Address", "");
                    break;
                case Programs.ProgramID.ID_YOUTUBE_DOWNLOAD:
                case Programs.ProgramID.ID_YOUTUBE_TO_IPHONE_CONVERTER:
                case Programs.ProgramID.ID_YOUTUBE_TO_IPOD_CONVERTER:
                case Programs.ProgramID.ID_YOUTUBE_TO_MP3_CONVERTER:
                    chShutDownYoutube.Checked = m_Regedit.GetValue("ShutDown", false);
                    chAutoPasteUrl.Checked = m_Regedit.GetValue("AutoPasteUrl", false);
                    tbPort.Text = m_Regedit.GetValue("Port", "");
                    chProxy.Checked = m_Regedit.GetValue("Proxy", false);
                    tbAddress.Text = m_Regedit.GetValue("Address", "");
                    break;
                case Programs.ProgramID.ID_YOUTUBE_UPLOADER:
                    tbPort.Text = m_Regedit.GetValue("Port", "");
                    chProxy.Checked = m_Regedit.GetValue("Proxy", false);
                    tbAddress.Text = m_Regedit.GetValue("Address", "");
                    break;
            }
            m_Regedit.Close();
        }

        /// <summary>
        /// Writes just the verify and finalize values. Unlike WriteToRegistry, it does not call
        /// Open(true) or Close around the writes.
        /// </summary>
        public void WriteToRegsVerFin()
        {
            m_Regedit.SetValue("VerifyAfterBurning", chVerify.Checked);
            m_Regedit.SetValue("FinalizeDisc", chFinalize.Checked);
        }

        /// <summary>
        /// Mirrors ReadFromRegistry key for key, with the registry opened writable. The burner
        /// branch also stores "ImportSession" for the DVD ID, where it is always false.
        /// </summary>
        private void WriteToRegistry()
        {
            m_Regedit.Open(true);
            switch (m_ProgramID)
            {
                case Programs.ProgramID.ID_AUDIO_CD_BURNER:
                case Programs.ProgramID.ID_DISC_BURNER:
                case Programs.ProgramID.ID_DVD_VIDEO_BURNER:
                    m_Regedit.SetValue("VerifyAfterBurning", chVerify.Checked);
                    m_Regedit.SetValue("EjectAfterBurning", chEject.Checked);
                    m_Regedit.SetValue("FinalizeDisc", chFinalize.Checked);
                    m_Regedit.SetValue("ImportSession", chImportSession.Checked);
                    break;
                case Programs.ProgramID.ID_AUDIO_CD_TO_MP3_CONVERTER:
                    m_Regedit.SetValue("AutoPasteCover", chAutoPasteCover.Checked);
                    // Stores the raw SelectedIndex, which is -1 when no drive is selected; the
                    // range check in ReadFromRegistry then ignores it on the next load.
                    m_Regedit.SetValue("CurrentDrive", cbDrive.SelectedIndex);
                    m_Regedit.SetValue("Port", tbPort.Text);
                    m_Regedit.SetValue("Proxy", chProxy.Checked);
                    m_Regedit.SetValue("Address", tbAddress.Text);
                    m_Regedit.SetValue("ShutDown", chShutDownGrabber.Checked);
                    break;
                case Programs.ProgramID.ID_YOUTUBE_DOWNLOAD:
                case Programs.ProgramID.ID_YOUTUBE_TO_IPHONE_CONVERTER:
                case Programs.ProgramID.ID_YOUTUBE_TO_IPOD_CONVERTER:
                case Programs.ProgramID.ID_YOUTUBE_TO_MP3_CONVERTER:
                    m_Regedit.SetValue("AutoPasteUrl", chAutoPasteUrl.Checked);
                    m_Regedit.SetValue("Port", tbPort.Text);
                    m_Regedit.SetValue("Proxy", chProxy.Checked);
                    m_Regedit.SetValue("Address", tbAddress.Text);
                    m_Regedit.SetValue("ShutDown", chShutDownYoutube.Checked);
                    break;
                case Programs.ProgramID.ID_YOUTUBE_UPLOADER:
                    m_Regedit.SetValue("Port", tbPort.Text);
                    m_Regedit.SetValue("Proxy", chProxy.Checked);
                    m_Regedit.SetValue("Address", tbAddress.Text);
                    break;
            }
            m_Regedit.Close();
        }

        /// <summary>
        /// Switches the thread UI culture to the culture name stored in the chosen item, then
        /// re-reads captions from the Options resource set for that culture.
        /// </summary>
        private void cbLang_SelectedIndexChanged(object sender, EventArgs e)
        {
            Thread.CurrentThread.CurrentUICulture = new CultureInfo((cbLang.SelectedItem as ComboBoxItem<string>).Value);
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Options));
            CultureInfo culture = Thread.CurrentThread.CurrentUICulture;
            // This loop reaches only the form's direct children (the bottom panel and the tab
            // control). Nested controls therefore have their Text set one by one below, and a new
            // captioned control needs a line there too.
            foreach (Control ctrl in this.Controls)
                resources.ApplyResources(ctrl, ctrl.Name, culture);
            // Removed tab pages are still referenced by their fields, so they are retitled too.
            btnUpdate.Text = resources.GetString("btnUpdate.Text");
            lblLanguage.Text = resources.GetString("lblLanguage.Text");
            tpCommon.Text = resources.GetString("tpCommon.Text");
            tpInternet.Text = resources.GetString("tpInternet.Text");
            tpGrabber.Text = resources.GetString("tpGrabber.Text");
            tpYouTube.Text = resources.GetString("tpYouTube.Text");
            tpBurning.Text = resources.GetString("tpBurning.Text");
            this.Text = resources.GetString("$this.Text");
            btnCancel.Text = resources.GetString("btnCancel.Text");
            btnOk.Text = resources.GetString("btnOk.Text");
            chProxy.Text = resources.GetString("chProxy.Text");
            lblAddress.Text = resources.GetString("lblAddress.Text");
            lblPort.Text = resources.GetString("lblPort.Text");
            chAutoPasteUrl.Text = resources.GetString("chAutoPasteUrl.Text");
            chShutDownYoutube.Text = resources.GetString("chShutDownYoutube.Text");
            lblRecorder.Text = resources.GetString("lblRecorder.Text");
            lblTitle.Text = resources.GetString("lblTitle.Text");
            lblSpeed.Text = resources.GetString("lblSpeed.Text");
            chVerify.Text = resources.GetString("chVerify.Text");
            chEject.Text = resources.GetString("chEject.Text");
            chFinalize.Text = resources.GetString("chFinalize.Text");
            chImportSession.Text = resources.GetString("chImportSession.Text");
            lblDrive.Text = resources.GetString("lblDrive.Text");
            chAutoPasteCover.Text = resources.GetString("chAutoPasteCover.Text");
            chShutDownGrabber.Text = resources.GetString("chShutDownGrabber.Text");
            // Raised last, once all captions reflect the new culture.
            LanguageChanged();
        }

        /// <summary>
        /// Hides Form.ShowDialog so the language index is captured at each opening. This only
        /// happens when the call is made through an Options reference.
        /// </summary>
        public new DialogResult ShowDialog()
        {
            langIndex = cbLang.SelectedIndex;
            return base.ShowDialog();
        }

        /// <summary>
        /// Persists the edits before setting DialogResult; setting DialogResult closes the modal
        /// dialog.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            WriteToRegistry();
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Reloads saved values over any edits, then restores the language. Changing SelectedIndex
        /// back fires cbLang_SelectedIndexChanged, so captions revert and LanguageChanged is raised
        /// again.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            ReadFromRegistry();
            if (langIndex != cbLang.SelectedIndex)
                cbLang.SelectedIndex = langIndex;
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Address and port fields and their labels are usable only while the proxy box is checked.
        /// </summary>
        private void chProxy_CheckedChanged(object sender, EventArgs e)
        {
            bool useProxy = chProxy.Checked;
            tbPort.Enabled = useProxy;
            tbAddress.Enabled = useProxy;
            lblPort.Enabled = useProxy;
            lblAddress.Enabled = useProxy;
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            // Writing LastTime = 0 makes the interval test in Execute pass, so a manual request
            // always downloads the feed. showNoUpdates = true reports an up-to-date result as
            // well.
            m_Regedit.SetValue("LastTime", (long)0);
            new CheckingUpdates((int)m_ProgramID, m_Regedit, GetLanguageCode(), true);
        }

        /// <summary>
        /// The silent variant: it respects the "Next" interval and shows a message only when a
        /// newer version is found.
        /// </summary>
        public void CheckUpdateExecute()
        {
            new CheckingUpdates((int)m_ProgramID, m_Regedit, GetLanguageCode(), false);
        }

        /// <summary>
        /// Joins address and port as "host:port", for example "proxy" and "3128" give "proxy:3128".
        /// Empty whenever the proxy box is unchecked, whatever the text fields hold.
        /// </summary>
        public string Proxy
        {
            get
            {
                if (chProxy.Checked)
                    return tbAddress.Text + ":" + tbPort.Text;
                return string.Empty;
            }
        }

        public string Proxy_port
        {
            get
            {
                if (chProxy.Checked)
                    return tbPort.Text;
                return string.Empty;
            }
        }

        public string Proxy_adress
        {
            get
            {
                if (chProxy.Checked)
                    return tbAddress.Text;
                return string.Empty;
            }
        }

        /// <summary>
        /// True only for the disc and audio CD burners with the box checked. The DVD video burner
        /// always reports false, matching its locked checkbox.
        /// </summary>
        public bool ImportSession
        {
            get
            {
                if ((m_ProgramID == Programs.ProgramID.ID_DISC_BURNER) || (m_ProgramID == Programs.ProgramID.ID_AUDIO_CD_BURNER))
                    return chImportSession.Checked;
                return false;
            }
        }

        /// <summary>
        /// Each program family has its own shutdown checkbox, chShutDownGrabber or
        /// chShutDownYoutube. Any other program ID reports false.
        /// </summary>
        public bool ShutDown
        {
            get
            {
                if (m_ProgramID == Programs.ProgramID.ID_AUDIO_CD_TO_MP3_CONVERTER)
                    return chShutDownGrabber.Checked;
                if ((m_ProgramID == Programs.ProgramID.ID_YOUTUBE_DOWNLOAD) || 
                    (m_ProgramID == Programs.ProgramID.ID_YOUTUBE_TO_IPHONE_CONVERTER) || 
                    (m_ProgramID == Programs.ProgramID.ID_YOUTUBE_TO_IPOD_CONVERTER) || 
                    (m_ProgramID == Programs.ProgramID.ID_YOUTUBE_TO_MP3_CONVERTER))
                    return chShutDownYoutube.Checked;
                return false;
            }
        }

        /// <summary>
        /// Returns null for non-burner programs, so callers must check for null before filling the
        /// list.
        /// </summary>
        public ComboBox Recorders
        {
            get
            {
                if ((m_ProgramID == Programs.ProgramID.ID_DISC_BURNER) || 
                    (m_ProgramID == Programs.ProgramID.ID_DVD_VIDEO_BURNER) ||
                    (m_ProgramID == Programs.ProgramID.ID_AUDIO_CD_BURNER))
                    return cbRecorder;
                return null;
            }
            // Assigning replaces only the field reference. Later reads return the new box, but the
            // control placed on tpBurning by InitializeComponent stays in its Controls collection.
            set
            {
                if ((m_ProgramID == Programs.ProgramID.ID_DISC_BURNER) ||
                    (m_ProgramID == Programs.ProgramID.ID_DVD_VIDEO_BURNER) ||
                    (m_ProgramID == Programs.ProgramID.ID_AUDIO_CD_BURNER))
                    cbRecorder = value;
            }
        }

        public ComboBox Speeds
        {
            get
            {
                if ((m_ProgramID == Programs.ProgramID.ID_DISC_BURNER) ||
                    (m_ProgramID == Programs.ProgramID.ID_DVD_VIDEO_BURNER) ||
                    (m_ProgramID == Programs.ProgramID.ID_AUDIO_CD_BURNER))
                    return cbSpeed;
                return null;
            }
            set
            {
                if ((m_ProgramID == Programs.ProgramID.ID_DISC_BURNER) ||
                    (m_ProgramID == Programs.ProgramID.ID_DVD_VIDEO_BURNER) ||
                    (m_ProgramID == Programs.ProgramID.ID_AUDIO_CD_BURNER))
                    cbSpeed = value;
            }
        }

        public bool Eject
        {
            get
            {
                if ((m_ProgramID == Programs.ProgramID.ID_DISC_BURNER) ||
                    (m_ProgramID == Programs.ProgramID.ID_DVD_VIDEO_BURNER) ||
                    (m_ProgramID == Programs.ProgramID.ID_AUDIO_CD_BURNER))
                    return chEject.Checked;
                return false;
            }
        }

        public bool Verify
        {
            get
            {
                if ((m_ProgramID == Programs.ProgramID.ID_DISC_BURNER) ||
                    (m_ProgramID == Programs.ProgramID.ID_DVD_VIDEO_BURNER) ||
                    (m_ProgramID == Programs.ProgramID.ID_AUDIO_CD_BURNER))
                    return chVerify.Checked;
                return false;
            }
            set
            {
                if ((m_ProgramID == Programs.ProgramID.ID_DISC_BURNER) ||
                    (m_ProgramID == Programs.ProgramID.ID_DVD_VIDEO_BURNER) ||
                    (m_ProgramID == Programs.ProgramID.ID_AUDIO_CD_BURNER))
                    chVerify.Checked = value;
            }
        }

        /// <summary>
        /// Write-only switch that callers use to lock or unlock the verify option. It is ignored
        /// for non-burner programs.
        /// </summary>
        public bool VerifyEnabled
        {
            set
            {
                if ((m_ProgramID == Programs.ProgramID.ID_DISC_BURNER) ||
                    (m_ProgramID == Programs.ProgramID.ID_DVD_VIDEO_BURNER) ||
                    (m_ProgramID == Programs.ProgramID.ID_AUDIO_CD_BURNER))
                    chVerify.Enabled = value;
            }
        }

        public bool Finalize
        {
            get
            {
                if ((m_ProgramID == Programs.ProgramID.ID_DISC_BURNER) ||
                    (m_ProgramID == Programs.ProgramID.ID_DVD_VIDEO_BURNER) ||
                    (m_ProgramID == Programs.ProgramID.ID_AUDIO_CD_BURNER))
                    return chFinalize.Checked;
                return false;
            }
            set
            {
                if ((m_ProgramID == Programs.ProgramID.ID_DISC_BURNER) ||
                    (m_ProgramID == Programs.ProgramID.ID_DVD_VIDEO_BURNER) ||
                    (m_ProgramID == Programs.ProgramID.ID_AUDIO_CD_BURNER))
                    chFinalize.Checked = value;
            }
        }

        public bool FinalizeEnabled
        {
            set
            {
                if ((m_ProgramID == Programs.ProgramID.ID_DISC_BURNER) ||
                    (m_ProgramID == Programs.ProgramID.ID_DVD_VIDEO_BURNER) ||
                    (m_ProgramID == Programs.ProgramID.ID_AUDIO_CD_BURNER))
                    chFinalize.Enabled = value;
            }
        }

        public string DiscTitle
        {
            get
            {
                if ((m_ProgramID == Programs.ProgramID.ID_DISC_BURNER) ||
                    (m_ProgramID == Programs.ProgramID.ID_DVD_VIDEO_BURNER) ||
                    (m_ProgramID == Programs.ProgramID.ID_AUDIO_CD_BURNER))
                    return tbTitle.Text;
                return "";
            }
            set
            {
                if ((m_ProgramID == Programs.ProgramID.ID_DISC_BURNER) ||
                    (m_ProgramID == Programs.ProgramID.ID_DVD_VIDEO_BURNER) ||
                    (m_ProgramID == Programs.ProgramID.ID_AUDIO_CD_BURNER))
                    tbTitle.Text = value;
            }
        }

        /// <summary>
        /// A 1-based index: en-US, at position 0 in the list, reports 1, and pl-PL, at position 11,
        /// reports 12.
        /// </summary>
        public int LangIndex
        {
            get
            {
                return cbLang.SelectedIndex + 1;
            }
        }

    }
}
