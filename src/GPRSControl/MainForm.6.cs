/*
 * Main window of a serial-port tool that configures a device through a command protocol, plus the
 * helpers every settings tab shares. A typical action calls UpdateSerial to reopen the port from
 * the port and speed boxes, probing once for an external GPRS unit. It brackets its work with
 * ShortWaitStart or LongWaitStart and the matching End method, which disable and re-enable the
 * selected tab and finally end the serial session. Commands are built by m_Proto.CreateCommand,
 * sent through SendCommand, judged by AnalyzeResponse and parsed by GetResponseSetting, with the
 * last reply kept in m_Response. The form also keeps port choices in an INI file, fills controls
 * from an XML preset file, moves tab pages in and out of view and offers a raw command console.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;
using System.Xml;
using System.IO;
using Normevio;


namespace GPRSControl
{
    public partial class MainForm : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnlLog;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.ListBox lstLog;
        private System.Windows.Forms.TabControl tabctlSettings;
        private System.Windows.Forms.TabPage tabGPRS;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtGPRSTimeout;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtGPRSIP1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtGPRSPassword;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtGPRSUser;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtGPSAPN;
        private System.Windows.Forms.TabPage tabConnection;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox cmbSpeed;
        private System.Windows.Forms.ComboBox cmbPort;
        private System.Windows.Forms.Button btnFind;
        private System.Windows.Forms.Button btnGPRSLoad;
        private System.Windows.Forms.Button btnConnect;
        private System.Windows.Forms.StatusStrip statMain;
        private System.Windows.Forms.ToolStripProgressBar prgMain;
        private System.Windows.Forms.ToolStripStatusLabel lblMainStatus;
        private System.Windows.Forms.Panel pnlLogControls;
        private System.Windows.Forms.Button btnLogRefresh;
        private System.Windows.Forms.TabPage tabLock;
        private System.Windows.Forms.CheckBox chkLOCKSim;
        private System.Windows.Forms.TextBox txtLOCKPin;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Button btnLOCKLoad;
        private System.Windows.Forms.Button btnLOCKSave;
        private System.Windows.Forms.TextBox txtLOCKNewPin;
        private System.Windows.Forms.Label label41;
        private Button btnHack;
        /// <summary>
        /// Never shown; it holds pages taken out of tabctlSettings by SaveTabPage so that
        /// LoadTabPage can put them back. A page sits in only one TabControl, so adding it to one
        /// removes it from the other.
        /// </summary>
        private TabControl m_hiddenTabs;
        private TextBox txtGPRSIP3;
        private Label label46;
        private TextBox txtGPRSIP2;
        private Label label45;
        private TextBox txtGPRSIP4;
        private Label label47;
        private TextBox txtGPRSDNS24;
        private Label label55;
        private TextBox txtGPRSDNS23;
        private Label label56;
        private TextBox txtGPRSDNS22;
        private Label label57;
        private TextBox txtGPRSDNS21;
        private TextBox txtGPRSDNS14;
        private Label label52;
        private TextBox txtGPRSDNS13;
        private Label label53;
        private TextBox txtGPRSDNS12;
        private Label label54;
        private TextBox txtGPRSDNS11;
        private Label label38;
        private Label label39;
        private CheckBox chkWAITSim;
        private TextBox txtPinType;
        private Label label60;
        private TextBox txtPinCount;
        private Label label59;
        private TabPage tabDirect;
        private TextBox txtDirectCMD;
        private Label label61;
        private Button btnDirectSend;
        private Panel pnlDirectTop;
        private ListBox lstDirectLog;
        private Label label62;
        private TextBox txtDirectFile;
        private Button btnDirectSendFile;
        private Button btnDirectBrowseFile;
        private Button btnDirectClear;
        private OpenFileDialog openFileDlg;
        private TabPage tabHTTP;
        private TextBox txtHTTPTimeout;
        private Label label63;
        private TextBox txtHTTPRetryDelay;
        private Label label64;
        private TextBox txtHTTPRetry;
        private Label label65;
        private TextBox tIP1;
        private Label label66;
        private Button btnHTTPLoad;
        private Button btnHTTPSave;
        private Button btnExternal;
        private ProgressBar progressMain;
        private Button btnLOCKRefresh;
        private ComboBox cmbHTTPPresets;
        private Label label69;
        private Panel pnlDirectBtns2;
        private Button btnDirectGetBuffer;
        private TextBox txtDirectBuffNo;
        private Button btnCMDTmp;
        private Button btnInteractive;
        private Button btnSend;
        /// <summary>
        /// Heights are looked up by the selected position in tabctlSettings, not by page. After the
        /// constructor removes the HTTP page and appends the status page, the height at a position
        /// applies to whichever page now sits there.
        /// </summary>
        private int[] m_TabHeights = new int[]{ 
            83, // Connection
            212, // GPRS Settings
            172, // HTTP Settings
            140, // Locks
            240, // Direct IO
            300 // Final
        };

        protected override void Dispose(bool disposing)
        {
        if (disposing && (components != null))
            {
            components.Dispose();
            }
      base.Dispose(disposing);
    }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.pnlLog = new System.Windows.Forms.Panel();
            this.lstLog = new System.Windows.Forms.ListBox();
            this.pnlLogControls = new System.Windows.Forms.Panel();
            this.btnLogRefresh = new System.Windows.Forms.Button();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.tabctlSettings = new System.Windows.Forms.TabControl();
            this.tabConnection = new System.Windows.Forms.TabPage();
            this.btnCMDTmp = new System.Windows.Forms.Button();
            this.progressMain = new System.Windows.Forms.ProgressBar();
            this.btnExternal = new System.Windows.Forms.Button();
            this.m_hiddenTabs = new System.Windows.Forms.TabControl();
            this.btnHack = new System.Windows.Forms.Button();
            this.btnConnect = new System.Windows.Forms.Button();
            this.btnFind = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.cmbSpeed = new System.Windows.Forms.ComboBox();
            this.cmbPort = new System.Windows.Forms.ComboBox();
            this.tabGPRS = new System.Windows.Forms.TabPage();
            this.btnGPRSSave = new System.Windows.Forms.Button();
            this.txtGPRSDNS24 = new System.Windows.Forms.TextBox();
            this.label55 = new System.Windows.Forms.Label();
            this.txtGPRSDNS23 = new System.Windows.Forms.TextBox();
            this.label56 = new System.Windows.Forms.Label();
            this.txtGPRSDNS22 = new System.Windows.Forms.TextBox();
            this.label57 = new System.Windows.Forms.Label();
            this.txtGPRSDNS21 = new System.Windows.Forms.TextBox();
            this.txtGPRSDNS14 = new System.Windows.Forms.TextBox();
            this.label52 = new System.Windows.Forms.Label();
            this.txtGPRSDNS13 = new System.Windows.Forms.TextBox();
            this.label53 = new System.Windows.Forms.Label();
            this.txtGPRSDNS12 = new System.Windows.Forms.TextBox();
            this.label54 = new System.Windows.Forms.Label();
            this.txtGPRSDNS11 = new System.Windows.Forms.TextBox();
            this.txtGPRSIP4 = new System.Windows.Forms.TextBox();
            this.label47 = new System.Windows.Forms.Label();
            this.txtGPRSIP3 = new System.Windows.Forms.TextBox();
            this.label46 = new System.Windows.Forms.Label();
            this.txtGPRSIP2 = new System.Windows.Forms.TextBox();
            this.label45 = new System.Windows.Forms.Label();
            this.btnGPRSLoad = new System.Windows.Forms.Button();
            this.txtGPRSTimeout = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.txtGPRSIP1 = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtGPRSPassword = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtGPRSUser = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtGPSAPN = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tabHTTP = new System.Windows.Forms.TabPage();
            this.txtHTTPAddress = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.tIP4 = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.tIP3 = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.tIP2 = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.cmbHTTPPresets = new System.Windows.Forms.ComboBox();
            this.label69 = new System.Windows.Forms.Label();
            this.btnHTTPLoad = new System.Windows.Forms.Button();
            this.btnHTTPSave = new System.Windows.Forms.Button();
            this.txtHTTPTimeout = new System.Windows.Forms.TextBox();
            this.label63 = new System.Windows.Forms.Label();
            this.txtHTTPRetryDelay = new System.Windows.Forms.TextBox();
            this.label64 = new System.Windows.Forms.Label();
            this.txtHTTPRetry = new System.Windows.Forms.TextBox();
            this.label65 = new System.Windows.Forms.Label();
            this.tIP1 = new System.Windows.Forms.TextBox();
            this.label66 = new System.Windows.Forms.Label();
            this.tabLock = new System.Windows.Forms.TabPage();
            this.btnLOCKRefresh = new System.Windows.Forms.Button();
            this.txtPinType = new System.Windows.Forms.TextBox();
            this.label60 = new System.Windows.Forms.Label();
            this.txtPinCount = new System.Windows.Forms.TextBox();
            this.label59 = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.chkWAITSim = new System.Windows.Forms.CheckBox();
            this.label38 = new System.Windows.Forms.Label();
            this.txtLOCKNewPin = new System.Windows.Forms.TextBox();
            this.label41 = new System.Windows.Forms.Label();
            this.btnLOCKLoad = new System.Windows.Forms.Button();
            this.btnLOCKSave = new System.Windows.Forms.Button();
            this.chkLOCKSim = new System.Windows.Forms.CheckBox();
            this.txtLOCKPin = new System.Windows.Forms.TextBox();
            this.label40 = new System.Windows.Forms.Label();
            this.tabDirect = new System.Windows.Forms.TabPage();
            this.lstDirectLog = new System.Windows.Forms.ListBox();
            this.pnlDirectBtns2 = new System.Windows.Forms.Panel();
            this.btnDirectClear = new System.Windows.Forms.Button();
            this.btnSend = new System.Windows.Forms.Button();
            this.btnInteractive = new System.Windows.Forms.Button();
            this.txtDirectBuffNo = new System.Windows.Forms.TextBox();
            this.btnDirectGetBuffer = new System.Windows.Forms.Button();
            this.pnlDirectTop = new System.Windows.Forms.Panel();
            this.btnDirectBrowseFile = new System.Windows.Forms.Button();
            this.btnDirectSendFile = new System.Windows.Forms.Button();
            this.label62 = new System.Windows.Forms.Label();
            this.txtDirectFile = new System.Windows.Forms.TextBox();
            this.btnDirectSend = new System.Windows.Forms.Button();
            this.label61 = new System.Windows.Forms.Label();
            this.txtDirectCMD = new System.Windows.Forms.TextBox();
            this.statMain = new System.Windows.Forms.StatusStrip();
            this.prgMain = new System.Windows.Forms.ToolStripProgressBar();
            this.lblMainStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.openFileDlg = new System.Windows.Forms.OpenFileDialog();
            this.pnlLog.SuspendLayout();
            this.pnlLogControls.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.tabctlSettings.SuspendLayout();
            this.tabConnection.SuspendLayout();
            this.tabGPRS.SuspendLayout();
            this.tabHTTP.SuspendLayout();
            this.tabLock.SuspendLayout();
            this.tabDirect.SuspendLayout();
            this.pnlDirectBtns2.SuspendLayout();
            this.pnlDirectTop.SuspendLayout();
            this.statMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlLog
            // 
            this.pnlLog.Controls.Add(this.lstLog);
            this.pnlLog.Controls.Add(this.pnlLogControls);
            this.pnlLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLog.Location = new System.Drawing.Point(0, 342);
            this.pnlLog.Name = "pnlLog";
            this.pnlLog.Size = new System.Drawing.Size(547, 76);
            this.pnlLog.TabIndex = 0;
            // 
            // lstLog
            // 
            this.lstLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstLog.FormattingEnabled = true;
            this.lstLog.Location = new System.Drawing.Point(0, 26);
            this.lstLog.Name = "lstLog";
            this.lstLog.Size = new System.Drawing.Size(547, 43);
            this.lstLog.TabIndex = 0;
            // 
            // pnlLogControls
            // 
            this.pnlLogControls.Controls.Add(this.btnLogRefresh);
            this.pnlLogControls.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlLogControls.Location = new System.Drawing.Point(0, 0);
            this.pnlLogControls.Name = "pnlLogControls";
            this.pnlLogControls.Size = new System.Drawing.Size(547, 26);
            this.pnlLogControls.TabIndex = 1;
            // 
            // btnLogRefresh
            // 
            this.btnLogRefresh.Location = new System.Drawing.Point(5, 3);
            this.btnLogRefresh.Name = "btnLogRefresh";
            this.btnLogRefresh.Size = new System.Drawing.Size(58, 20);
            this.btnLogRefresh.TabIndex = 17;
            this.btnLogRefresh.Text = "Refresh";
            this.btnLogRefresh.UseVisualStyleBackColor = true;
            this.btnLogRefresh.Click += new System.EventHandler(this.btnLogRefresh_Click);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.pnlLog);
            this.pnlMain.Controls.Add(this.tabctlSettings);
            this.pnlMain.Controls.Add(this.statMain);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(547, 440);
            this.pnlMain.TabIndex = 1;
            // 
            // tabctlSettings
            // 
            this.tabctlSettings.Controls.Add(this.tabConnection);
            this.tabctlSettings.Controls.Add(this.tabGPRS);
            this.tabctlSettings.Controls.Add(this.tabHTTP);
            this.tabctlSettings.Controls.Add(this.tabLock);
            this.tabctlSettings.Controls.Add(this.tabDirect);
            this.tabctlSettings.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabctlSettings.Location = new System.Drawing.Point(0, 0);
            this.tabctlSettings.Name = "tabctlSettings";
            this.tabctlSettings.SelectedIndex = 0;
            this.tabctlSettings.Size = new System.Drawing.Size(547, 342);
            this.tabctlSettings.TabIndex = 0;
            this.tabctlSettings.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabctlSettings_Selecting);
            this.tabctlSettings.SelectedIndexChanged += new System.EventHandler(this.tabctlSettings_SelectedIndexChanged);
            // 
            // tabConnection
            // 
            this.tabConnection.BackColor = System.Drawing.SystemColors.Control;
            this.tabConnection.Controls.Add(this.btnCMDTmp);
            this.tabConnection.Controls.Add(this.progressMain);
            this.tabConnection.Controls.Add(this.btnExternal);
            this.tabConnection.Controls.Add(this.m_hiddenTabs);
            this.tabConnection.Controls.Add(this.btnHack);
            this.tabConnection.Controls.Add(this.btnConnect);
            this.tabConnection.Controls.Add(this.btnFind);
            this.tabConnection.Controls.Add(this.label10);
            this.tabConnection.Controls.Add(this.label9);
            this.tabConnection.Controls.Add(this.cmbSpeed);
            this.tabConnection.Controls.Add(this.cmbPort);
            this.tabConnection.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tabConnection.Location = new System.Drawing.Point(4, 22);
            this.tabConnection.Name = "tabConnection";
            this.tabConnection.Size = new System.Drawing.Size(539, 316);
            this.tabConnection.TabIndex = 2;
            this.tabConnection.Text = "1. Connection";
            this.tabConnection.UseVisualStyleBackColor = true;
            // 
            // btnCMDTmp
            // 
            this.btnCMDTmp.Location = new System.Drawing.Point(348, 31);
            this.btnCMDTmp.Name = "btnCMDTmp";
            this.btnCMDTmp.Size = new System.Drawing.Size(51, 20);
            this.btnCMDTmp.TabIndex = 10;
            this.btnCMDTmp.Text = "CMD TMP";
            this.btnCMDTmp.UseVisualStyleBackColor = true;
            this.btnCMDTmp.Visible = false;
            this.btnCMDTmp.Click += new System.EventHandler(this.btnCMDTmp_Click);
            // 
            // progressMain
            // 
            this.progressMain.Location = new System.Drawing.Point(254, 4);
            this.progressMain.Name = "progressMain";
            this.progressMain.Size = new System.Drawing.Size(240, 10);
            this.progressMain.TabIndex = 9;
            this.progressMain.Visible = false;
            // 
            // btnExternal
            // 
            this.btnExternal.Location = new System.Drawing.Point(174, 4);
            this.btnExternal.Name = "btnExternal";
            this.btnExternal.Size = new System.Drawing.Size(74, 20);
            this.btnExternal.TabIndex = 8;
            this.btnExternal.Text = "Parameters";
            this.btnExternal.UseVisualStyleBackColor = true;
            this.btnExternal.Click += new System.EventHandler(this.btnExternal_Click);
            // 
            // m_hiddenTabs
            // 
            this.m_hiddenTabs.Location = new System.Drawing.Point(398, 6);
            this.m_hiddenTabs.Name = "m_hiddenTabs";
            this.m_hiddenTabs.SelectedIndex = 0;
            this.m_hiddenTabs.Size = new System.Drawing.Size(98, 49);
            this.m_hiddenTabs.TabIndex = 7;
            this.m_hiddenTabs.Visible = false;
            // 
            // btnHack
            // 
            this.btnHack.Location = new System.Drawing.Point(291, 31);
            this.btnHack.Name = "btnHack";
            this.btnHack.Size = new System.Drawing.Size(51, 20);
            this.btnHack.TabIndex = 6;
            this.btnHack.Text = "HACK";
            this.btnHack.UseVisualStyleBackColor = true;
            this.btnHack.Visible = false;
            this.btnHack.Click += new System.EventHandler(this.btnHack_Click);
            // 
            // btnConnect
            // 
            this.btnConnect.Location = new System.Drawing.Point(220, 31);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(65, 20);
            this.btnConnect.TabIndex = 5;
            this.btnConnect.Text = "Connect";
            this.btnConnect.UseVisualStyleBackColor = true;
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // btnFind
            // 
            this.btnFind.Location = new System.Drawing.Point(174, 31);
            this.btnFind.Name = "btnFind";
            this.btnFind.Size = new System.Drawing.Size(40, 20);
            this.btnFind.TabIndex = 4;
            this.btnFind.Text = "Find";
            this.btnFind.UseVisualStyleBackColor = true;
            this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(3, 33);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(41, 13);
            this.label10.TabIndex = 3;
            this.label10.Text = "Speed:";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(3, 6);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(29, 13);
            this.label9.TabIndex = 2;
            this.label9.Text = "Port:";
            // 
            // cmbSpeed
            // 
            this.cmbSpeed.FormattingEnabled = true;
            this.cmbSpeed.Items.AddRange(new object[] {
            "9600",
            "19200",
            "38400",
            "57600",
            "115200"});
            this.cmbSpeed.Location = new System.Drawing.Point(47, 30);
            this.cmbSpeed.Name = "cmbSpeed";
            this.cmbSpeed.Size = new System.Drawing.Size(121, 21);
            this.cmbSpeed.TabIndex = 1;
            // 
            // cmbPort
            // 
            this.cmbPort.FormattingEnabled = true;
            this.cmbPort.Location = new System.Drawing.Point(47, 3);
            this.cmbPort.Name = "cmbPort";
            this.cmbPort.Size = new System.Drawing.Size(121, 21);
            this.cmbPort.TabIndex = 0;
            // 
            // tabGPRS
            // 
            this.tabGPRS.Controls.Add(this.btnGPRSSave);
            this.tabGPRS.Controls.Add(this.txtGPRSDNS24);
            this.tabGPRS.Controls.Add(this.label55);
            this.tabGPRS.Controls.Add(this.txtGPRSDNS23);
            this.tabGPRS.Controls.Add(this.label56);
            this.tabGPRS.Controls.Add(this.txtGPRSDNS22);
            this.tabGPRS.Controls.Add(this.label57);
            this.tabGPRS.Controls.Add(this.txtGPRSDNS21);
            this.tabGPRS.Controls.Add(this.txtGPRSDNS14);
            this.tabGPRS.Controls.Add(this.label52);
            this.tabGPRS.Controls.Add(this.txtGPRSDNS13);
            this.tabGPRS.Controls.Add(this.label53);
            this.tabGPRS.Controls.Add(this.txtGPRSDNS12);
            this.tabGPRS.Controls.Add(this.label54);
            this.tabGPRS.Controls.Add(this.txtGPRSDNS11);
            this.tabGPRS.Controls.Add(this.txtGPRSIP4);
            this.tabGPRS.Controls.Add(this.label47);
            this.tabGPRS.Controls.Add(this.txtGPRSIP3);
            this.tabGPRS.Controls.Add(this.label46);
            this.tabGPRS.Controls.Add(this.txtGPRSIP2);
            this.tabGPRS.Controls.Add(this.label45);
            this.tabGPRS.Controls.Add(this.btnGPRSLoad);
            this.tabGPRS.Controls.Add(this.txtGPRSTimeout);
            this.tabGPRS.Controls.Add(this.label7);
            this.tabGPRS.Controls.Add(this.label6);
            this.tabGPRS.Controls.Add(this.label5);
            this.tabGPRS.Controls.Add(this.txtGPRSIP1);
            this.tabGPRS.Controls.Add(this.label4);
            this.tabGPRS.Controls.Add(this.txtGPRSPassword);
            this.tabGPRS.Controls.Add(this.label3);
            this.tabGPRS.Controls.Add(this.txtGPRSUser);
            this.tabGPRS.Controls.Add(this.label2);
            this.tabGPRS.Controls.Add(this.txtGPSAPN);
            this.tabGPRS.Controls.Add(this.label1);
            this.tabGPRS.Location = new System.Drawing.Point(4, 22);
            this.tabGPRS.Name = "tabGPRS";
            this.tabGPRS.Padding = new System.Windows.Forms.Padding(3);
            this.tabGPRS.Size = new System.Drawing.Size(539, 316);
            this.tabGPRS.TabIndex = 0;
            this.tabGPRS.Text = "2. GPRS Settings";
            this.tabGPRS.UseVisualStyleBackColor = true;
            // 
            // btnGPRSSave
            // 
            this.btnGPRSSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnGPRSSave.Location = new System.Drawing.Point(453, 159);
            this.btnGPRSSave.Name = "btnGPRSSave";
            this.btnGPRSSave.Size = new System.Drawing.Size(40, 20);
            this.btnGPRSSave.TabIndex = 62;
            this.btnGPRSSave.Text = "Save";
            this.btnGPRSSave.UseVisualStyleBackColor = true;
            this.btnGPRSSave.Visible = false;
            this.btnGPRSSave.Click += new System.EventHandler(this.btnGPRSSave_Click);
            // 
            // txtGPRSDNS24
            // 
            this.txtGPRSDNS24.Enabled = false;
            this.txtGPRSDNS24.Location = new System.Drawing.Point(189, 133);
            this.txtGPRSDNS24.MaxLength = 3;
            this.txtGPRSDNS24.Name = "txtGPRSDNS24";
            this.txtGPRSDNS24.Size = new System.Drawing.Size(27, 20);
            this.txtGPRSDNS24.TabIndex = 23;
            this.txtGPRSDNS24.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtGPRSDNS24.TextChanged += new System.EventHandler(this.IP_TextChanged);
            this.txtGPRSDNS24.Validating += new System.ComponentModel.CancelEventHandler(this.txtIP_Validating);
            // 
            // label55
            // 
            this.label55.AutoSize = true;
            this.label55.Enabled = false;
            this.label55.Font = new System.Drawing.Font("Microsoft Sans Serif", 2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label55.Location = new System.Drawing.Point(183, 145);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(4, 4);
            this.label55.TabIndex = 36;
            this.label55.Text = ".";
            // 
            // txtGPRSDNS23
            // 
            this.txtGPRSDNS23.Enabled = false;
            this.txtGPRSDNS23.Location = new System.Drawing.Point(153, 133);
            this.txtGPRSDNS23.MaxLength = 3;
            this.txtGPRSDNS23.Name = "txtGPRSDNS23";
            this.txtGPRSDNS23.Size = new System.Drawing.Size(27, 20);
            this.txtGPRSDNS23.TabIndex = 22;
            this.txtGPRSDNS23.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtGPRSDNS23.TextChanged += new System.EventHandler(this.IP_TextChanged);
            this.txtGPRSDNS23.Validating += new System.ComponentModel.CancelEventHandler(this.txtIP_Validating);
            // 
            // label56
            // 
            this.label56.AutoSize = true;
            this.label56.Enabled = false;
            this.label56.Font = new System.Drawing.Font("Microsoft Sans Serif", 2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label56.Location = new System.Drawing.Point(147, 145);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(4, 4);
            this.label56.TabIndex = 34;
            this.label56.Text = ".";
            // 
            // txtGPRSDNS22
            // 
            this.txtGPRSDNS22.Enabled = false;
            this.txtGPRSDNS22.Location = new System.Drawing.Point(117, 133);
            this.txtGPRSDNS22.MaxLength = 3;
            this.txtGPRSDNS22.Name = "txtGPRSDNS22";
            this.txtGPRSDNS22.Size = new System.Drawing.Size(27, 20);
            this.txtGPRSDNS22.TabIndex = 21;
            this.txtGPRSDNS22.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtGPRSDNS22.TextChanged += new System.EventHandler(this.IP_TextChanged);
            this.txtGPRSDNS22.Validating += new System.ComponentModel.CancelEventHandler(this.txtIP_Validating);
            // 
            // label57
            // 
            this.label57.AutoSize = true;
            this.label57.Enabled = false;
            this.label57.Font = new System.Drawing.Font("Microsoft Sans Serif", 2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label57.Location = new System.Drawing.Point(111, 145);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(4, 4);
            this.label57.TabIndex = 32;
            this.label57.Text = ".";
            // 
            // txtGPRSDNS21
            // 
            this.txtGPRSDNS21.Enabled = false;
            this.txtGPRSDNS21.Location = new System.Drawing.Point(81, 133);
            this.txtGPRSDNS21.MaxLength = 3;
            this.txtGPRSDNS21.Name = "txtGPRSDNS21";
            this.txtGPRSDNS21.Size = new System.Drawing.Size(27, 20);
            this.txtGPRSDNS21.TabIndex = 20;
            this.txtGPRSDNS21.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtGPRSDNS21.TextChanged += new System.EventHandler(this.IP_TextChanged);
            this.txtGPRSDNS21.Validating += new System.ComponentModel.CancelEventHandler(this.txtIP_Validating);
            // 
            // txtGPRSDNS14
            // 
            this.txtGPRSDNS14.Enabled = false;
            this.txtGPRSDNS14.Location = new System.Drawing.Point(189, 107);
            this.txtGPRSDNS14.MaxLength = 3;
            this.txtGPRSDNS14.Name = "txtGPRSDNS14";
            this.txtGPRSDNS14.Size = new System.Drawing.Size(27, 20);
            this.txtGPRSDNS14.TabIndex = 13;
            this.txtGPRSDNS14.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtGPRSDNS14.TextChanged += new System.EventHandler(this.IP_TextChanged);
            this.txtGPRSDNS14.Validating += new System.ComponentModel.CancelEventHandler(this.txtIP_Validating);
            // 
            // label52
            // 
            this.label52.AutoSize = true;
            this.label52.Enabled = false;
            this.label52.Font = new System.Drawing.Font("Microsoft Sans Serif", 2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label52.Location = new System.Drawing.Point(183, 119);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(4, 4);
            this.label52.TabIndex = 29;
            this.label52.Text = ".";
            // 
            // txtGPRSDNS13
            // 
            this.txtGPRSDNS13.Enabled = false;
            this.txtGPRSDNS13.Location = new System.Drawing.Point(153, 107);
            this.txtGPRSDNS13.MaxLength = 3;
            this.txtGPRSDNS13.Name = "txtGPRSDNS13";
            this.txtGPRSDNS13.Size = new System.Drawing.Size(27, 20);
            this.txtGPRSDNS13.TabIndex = 12;
            this.txtGPRSDNS13.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtGPRSDNS13.TextChanged += new System.EventHandler(this.IP_TextChanged);
            this.txtGPRSDNS13.Validating += new System.ComponentModel.CancelEventHandler(this.txtIP_Validating);
            // 
            // label53
            // 
            this.label53.AutoSize = true;
            this.label53.Enabled = false;
            this.label53.Font = new System.Drawing.Font("Microsoft Sans Serif", 2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label53.Location = new System.Drawing.Point(147, 119);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(4, 4);
            this.label53.TabIndex = 27;
            this.label53.Text = ".";
            // 
            // txtGPRSDNS12
            // 
            this.txtGPRSDNS12.Enabled = false;
            this.txtGPRSDNS12.Location = new System.Drawing.Point(117, 107);
            this.txtGPRSDNS12.MaxLength = 3;
            this.txtGPRSDNS12.Name = "txtGPRSDNS12";
            this.txtGPRSDNS12.Size = new System.Drawing.Size(27, 20);
            this.txtGPRSDNS12.TabIndex = 11;
            this.txtGPRSDNS12.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtGPRSDNS12.TextChanged += new System.EventHandler(this.IP_TextChanged);
            this.txtGPRSDNS12.Validating += new System.ComponentModel.CancelEventHandler(this.txtIP_Validating);
            // 
            // label54
            // 
            this.label54.AutoSize = true;
            this.label54.Enabled = false;
            this.label54.Font = new System.Drawing.Font("Microsoft Sans Serif", 2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label54.Location = new System.Drawing.Point(111, 119);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(4, 4);
            this.label54.TabIndex = 25;
            this.label54.Text = ".";
            // 
            // txtGPRSDNS11
            // 
            this.txtGPRSDNS11.Enabled = false;
            this.txtGPRSDNS11.Location = new System.Drawing.Point(81, 107);
            this.txtGPRSDNS11.MaxLength = 3;
            this.txtGPRSDNS11.Name = "txtGPRSDNS11";
            this.txtGPRSDNS11.Size = new System.Drawing.Size(27, 20);
            this.txtGPRSDNS11.TabIndex = 10;
            this.txtGPRSDNS11.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtGPRSDNS11.TextChanged += new System.EventHandler(this.IP_TextChanged);
            this.txtGPRSDNS11.Validating += new System.ComponentModel.CancelEventHandler(this.txtIP_Validating);
            // 
            // txtGPRSIP4
            // 
            this.txtGPRSIP4.Enabled = false;
            this.txtGPRSIP4.Location = new System.Drawing.Point(189, 81);
            this.txtGPRSIP4.MaxLength = 3;
            this.txtGPRSIP4.Name = "txtGPRSIP4";
            this.txtGPRSIP4.Size = new System.Drawing.Size(27, 20);
            this.txtGPRSIP4.TabIndex = 7;
            this.txtGPRSIP4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtGPRSIP4.TextChanged += new System.EventHandler(this.IP_TextChanged);
            this.txtGPRSIP4.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtIP_KeyDown);
            this.txtGPRSIP4.Validating += new System.ComponentModel.CancelEventHandler(this.txtIP_Validating);
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Enabled = false;
            this.label47.Font = new System.Drawing.Font("Microsoft Sans Serif", 2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label47.Location = new System.Drawing.Point(183, 93);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(4, 4);
            this.label47.TabIndex = 22;
            this.label47.Text = ".";
            // 
            // txtGPRSIP3
            // 
            this.txtGPRSIP3.Enabled = false;
            this.txtGPRSIP3.Location = new System.Drawing.Point(153, 81);
            this.txtGPRSIP3.MaxLength = 3;
            this.txtGPRSIP3.Name = "txtGPRSIP3";
            this.txtGPRSIP3.Size = new System.Drawing.Size(27, 20);
            this.txtGPRSIP3.TabIndex = 6;
            this.txtGPRSIP3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtGPRSIP3.TextChanged += new System.EventHandler(this.IP_TextChanged);
            this.txtGPRSIP3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtIP_KeyDown);
            this.txtGPRSIP3.Validating += new System.ComponentModel.CancelEventHandler(this.txtIP_Validating);
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Enabled = false;
            this.label46.Font = new System.Drawing.Font("Microsoft Sans Serif", 2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label46.Location = new System.Drawing.Point(147, 93);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(4, 4);
            this.label46.TabIndex = 20;
            this.label46.Text = ".";
            // 
            // txtGPRSIP2
            // 
            this.txtGPRSIP2.Enabled = false;
            this.txtGPRSIP2.Location = new System.Drawing.Point(117, 81);
            this.txtGPRSIP2.MaxLength = 3;
            this.txtGPRSIP2.Name = "txtGPRSIP2";
            this.txtGPRSIP2.Size = new System.Drawing.Size(27, 20);
            this.txtGPRSIP2.TabIndex = 5;
            this.txtGPRSIP2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtGPRSIP2.TextChanged += new System.EventHandler(this.IP_TextChanged);
            this.txtGPRSIP2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtIP_KeyDown);
            this.txtGPRSIP2.Validating += new System.ComponentModel.CancelEventHandler(this.txtIP_Validating);
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Enabled = false;
            this.label45.Font = new System.Drawing.Font("Microsoft Sans Serif", 2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label45.Location = new System.Drawing.Point(111, 93);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(4, 4);
            this.label45.TabIndex = 18;
            this.label45.Text = ".";
            // 
            // btnGPRSLoad
            // 
            this.btnGPRSLoad.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnGPRSLoad.Location = new System.Drawing.Point(499, 159);
            this.btnGPRSLoad.Name = "btnGPRSLoad";
            this.btnGPRSLoad.Size = new System.Drawing.Size(40, 20);
            this.btnGPRSLoad.TabIndex = 61;
            this.btnGPRSLoad.Text = "Load";
            this.btnGPRSLoad.UseVisualStyleBackColor = true;
            this.btnGPRSLoad.Click += new System.EventHandler(this.btnGPRSLoad_Click);
            // 
            // txtGPRSTimeout
            // 
            this.txtGPRSTimeout.Enabled = false;
            this.txtGPRSTimeout.Location = new System.Drawing.Point(81, 159);
            this.txtGPRSTimeout.MaxLength = 3;
            this.txtGPRSTimeout.Name = "txtGPRSTimeout";
            this.txtGPRSTimeout.Size = new System.Drawing.Size(158, 20);
            this.txtGPRSTimeout.TabIndex = 51;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(3, 162);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(55, 13);
            this.label7.TabIndex = 12;
            this.label7.Text = "timeout(s):";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(3, 136);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(42, 13);
            this.label6.TabIndex = 10;
            this.label6.Text = "DNS 2:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(3, 110);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(42, 13);
            this.label5.TabIndex = 8;
            this.label5.Text = "DNS 1:";
            // 
            // txtGPRSIP1
            // 
            this.txtGPRSIP1.Enabled = false;
            this.txtGPRSIP1.Location = new System.Drawing.Point(81, 81);
            this.txtGPRSIP1.MaxLength = 3;
            this.txtGPRSIP1.Name = "txtGPRSIP1";
            this.txtGPRSIP1.Size = new System.Drawing.Size(27, 20);
            this.txtGPRSIP1.TabIndex = 4;
            this.txtGPRSIP1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtGPRSIP1.TextChanged += new System.EventHandler(this.IP_TextChanged);
            this.txtGPRSIP1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtIP_KeyDown);
            this.txtGPRSIP1.Validating += new System.ComponentModel.CancelEventHandler(this.txtIP_Validating);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 84);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(20, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "IP:";
            // 
            // txtGPRSPassword
            // 
            this.txtGPRSPassword.Enabled = false;
            this.txtGPRSPassword.Location = new System.Drawing.Point(81, 55);
            this.txtGPRSPassword.Name = "txtGPRSPassword";
            this.txtGPRSPassword.PasswordChar = '*';
            this.txtGPRSPassword.Size = new System.Drawing.Size(158, 20);
            this.txtGPRSPassword.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 58);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(55, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "password:";
            // 
            // txtGPRSUser
            // 
            this.txtGPRSUser.Enabled = false;
            this.txtGPRSUser.Location = new System.Drawing.Point(81, 29);
            this.txtGPRSUser.Name = "txtGPRSUser";
            this.txtGPRSUser.Size = new System.Drawing.Size(158, 20);
            this.txtGPRSUser.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 32);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(30, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "user:";
            // 
            // txtGPSAPN
            // 
            this.txtGPSAPN.Enabled = false;
            this.txtGPSAPN.Location = new System.Drawing.Point(81, 3);
            this.txtGPSAPN.Name = "txtGPSAPN";
            this.txtGPSAPN.Size = new System.Drawing.Size(158, 20);
            this.txtGPSAPN.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(32, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "APN:";
            // 
            // tabHTTP
            // 
            this.tabHTTP.Controls.Add(this.txtHTTPAddress);
            this.tabHTTP.Controls.Add(this.label13);
            this.tabHTTP.Controls.Add(this.tIP4);
            this.tabHTTP.Controls.Add(this.label12);
            this.tabHTTP.Controls.Add(this.tIP3);
            this.tabHTTP.Controls.Add(this.label8);
            this.tabHTTP.Controls.Add(this.tIP2);
            this.tabHTTP.Controls.Add(this.label11);
            this.tabHTTP.Controls.Add(this.cmbHTTPPresets);
            this.tabHTTP.Controls.Add(this.label69);
            this.tabHTTP.Controls.Add(this.btnHTTPLoad);
            this.tabHTTP.Controls.Add(this.btnHTTPSave);
            this.tabHTTP.Controls.Add(this.txtHTTPTimeout);
            this.tabHTTP.Controls.Add(this.label63);
            this.tabHTTP.Controls.Add(this.txtHTTPRetryDelay);
            this.tabHTTP.Controls.Add(this.label64);
            this.tabHTTP.Controls.Add(this.txtHTTPRetry);
            this.tabHTTP.Controls.Add(this.label65);
            this.tabHTTP.Controls.Add(this.tIP1);
            this.tabHTTP.Controls.Add(this.label66);
            this.tabHTTP.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tabHTTP.Location = new System.Drawing.Point(4, 22);
            this.tabHTTP.Name = "tabHTTP";
            this.tabHTTP.Size = new System.Drawing.Size(539, 316);
            this.tabHTTP.TabIndex = 7;
            this.tabHTTP.Text = "3. HTTP";
            this.tabHTTP.UseVisualStyleBackColor = true;
            // 
            // txtHTTPAddress
            // 
            this.txtHTTPAddress.Location = new System.Drawing.Point(270, 4);
            this.txtHTTPAddress.MaxLength = 512;
            this.txtHTTPAddress.Name = "txtHTTPAddress";
            this.txtHTTPAddress.Size = new System.Drawing.Size(262, 20);
            this.txtHTTPAddress.TabIndex = 12;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(224, 10);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(10, 13);
            this.label13.TabIndex = 74;
            this.label13.Text = ".";
            // 
            // tIP4
            // 
            this.tIP4.Location = new System.Drawing.Point(235, 4);
            this.tIP4.MaxLength = 3;
            this.tIP4.Name = "tIP4";
            this.tIP4.Size = new System.Drawing.Size(28, 20);
            this.tIP4.TabIndex = 11;
            this.tIP4.KeyDown += new System.Windows.Forms.KeyEventHandler(this.IP_KeyDown);
            this.tIP4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.IP_KeyPress);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(182, 10);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(10, 13);
            this.label12.TabIndex = 72;
            this.label12.Text = ".";
            // 
            // tIP3
            // 
            this.tIP3.Location = new System.Drawing.Point(193, 4);
            this.tIP3.MaxLength = 3;
            this.tIP3.Name = "tIP3";
            this.tIP3.Size = new System.Drawing.Size(28, 20);
            this.tIP3.TabIndex = 10;
            this.tIP3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.IP_KeyDown);
            this.tIP3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.IP_KeyPress);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(140, 10);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(10, 13);
            this.label8.TabIndex = 70;
            this.label8.Text = ".";
            // 
            // tIP2
            // 
            this.tIP2.Enabled = false;
            this.tIP2.Location = new System.Drawing.Point(151, 4);
            this.tIP2.MaxLength = 3;
            this.tIP2.Name = "tIP2";
            this.tIP2.Size = new System.Drawing.Size(28, 20);
            this.tIP2.TabIndex = 69;
            this.tIP2.TabStop = false;
            this.tIP2.Text = "199";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(71, 6);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(38, 13);
            this.label11.TabIndex = 68;
            this.label11.Text = "http://";
            // 
            // cmbHTTPPresets
            // 
            this.cmbHTTPPresets.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbHTTPPresets.FormattingEnabled = true;
            this.cmbHTTPPresets.Location = new System.Drawing.Point(418, 54);
            this.cmbHTTPPresets.Name = "cmbHTTPPresets";
            this.cmbHTTPPresets.Size = new System.Drawing.Size(121, 21);
            this.cmbHTTPPresets.TabIndex = 18;
            this.cmbHTTPPresets.SelectedIndexChanged += new System.EventHandler(this.cmbHTTPPresets_SelectedIndexChanged);
            // 
            // label69
            // 
            this.label69.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label69.AutoSize = true;
            this.label69.Location = new System.Drawing.Point(366, 61);
            this.label69.Name = "label69";
            this.label69.Size = new System.Drawing.Size(45, 13);
            this.label69.TabIndex = 66;
            this.label69.Text = "Presets:";
            // 
            // btnHTTPLoad
            // 
            this.btnHTTPLoad.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnHTTPLoad.Location = new System.Drawing.Point(499, 81);
            this.btnHTTPLoad.Name = "btnHTTPLoad";
            this.btnHTTPLoad.Size = new System.Drawing.Size(40, 20);
            this.btnHTTPLoad.TabIndex = 21;
            this.btnHTTPLoad.Text = "Load";
            this.btnHTTPLoad.UseVisualStyleBackColor = true;
            this.btnHTTPLoad.Click += new System.EventHandler(this.btnHTTPLoad_Click);
            // 
            // btnHTTPSave
            // 
            this.btnHTTPSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnHTTPSave.Location = new System.Drawing.Point(453, 81);
            this.btnHTTPSave.Name = "btnHTTPSave";
            this.btnHTTPSave.Size = new System.Drawing.Size(40, 20);
            this.btnHTTPSave.TabIndex = 20;
            this.btnHTTPSave.Text = "Save";
            this.btnHTTPSave.UseVisualStyleBackColor = true;
            this.btnHTTPSave.Click += new System.EventHandler(this.btnHTTPSave_Click);
            // 
            // txtHTTPTimeout
            // 
            this.txtHTTPTimeout.Location = new System.Drawing.Point(74, 81);
            this.txtHTTPTimeout.MaxLength = 3;
            this.txtHTTPTimeout.Name = "txtHTTPTimeout";
            this.txtHTTPTimeout.Size = new System.Drawing.Size(64, 20);
            this.txtHTTPTimeout.TabIndex = 15;
            // 
            // label63
            // 
            this.label63.AutoSize = true;
            this.label63.Location = new System.Drawing.Point(3, 84);
            this.label63.Name = "label63";
            this.label63.Size = new System.Drawing.Size(55, 13);
            this.label63.TabIndex = 30;
            this.label63.Text = "timeout(s):";
            // 
            // txtHTTPRetryDelay
            // 
            this.txtHTTPRetryDelay.Location = new System.Drawing.Point(74, 55);
            this.txtHTTPRetryDelay.MaxLength = 3;
            this.txtHTTPRetryDelay.Name = "txtHTTPRetryDelay";
            this.txtHTTPRetryDelay.Size = new System.Drawing.Size(64, 20);
            this.txtHTTPRetryDelay.TabIndex = 14;
            // 
            // label64
            // 
            this.label64.AutoSize = true;
            this.label64.Location = new System.Drawing.Point(3, 58);
            this.label64.Name = "label64";
            this.label64.Size = new System.Drawing.Size(69, 13);
            this.label64.TabIndex = 28;
            this.label64.Text = "retry delay(s):";
            // 
            // txtHTTPRetry
            // 
            this.txtHTTPRetry.Location = new System.Drawing.Point(74, 29);
            this.txtHTTPRetry.MaxLength = 2;
            this.txtHTTPRetry.Name = "txtHTTPRetry";
            this.txtHTTPRetry.Size = new System.Drawing.Size(64, 20);
            this.txtHTTPRetry.TabIndex = 13;
            // 
            // label65
            // 
            this.label65.AutoSize = true;
            this.label65.Location = new System.Drawing.Point(3, 32);
            this.label65.Name = "label65";
            this.label65.Size = new System.Drawing.Size(30, 13);
            this.label65.TabIndex = 26;
            this.label65.Text = "retry:";
            // 
            // tIP1
            // 
            this.tIP1.Enabled = false;
            this.tIP1.Location = new System.Drawing.Point(110, 4);
            this.tIP1.MaxLength = 3;
            this.tIP1.Name = "tIP1";
            this.tIP1.Size = new System.Drawing.Size(28, 20);
            this.tIP1.TabIndex = 25;
            this.tIP1.TabStop = false;
            this.tIP1.Text = "10";
            // 
            // label66
            // 
            this.label66.AutoSize = true;
            this.label66.Location = new System.Drawing.Point(3, 6);
            this.label66.Name = "label66";
            this.label66.Size = new System.Drawing.Size(47, 13);
            this.label66.TabIndex = 24;
            this.label66.Text = "address:";
            // 
            // tabLock
            // 
            this.tabLock.Controls.Add(this.btnLOCKRefresh);
            this.tabLock.Controls.Add(this.txtPinType);
            this.tabLock.Controls.Add(this.label60);
            this.tabLock.Controls.Add(this.txtPinCount);
            this.tabLock.Controls.Add(this.label59);
            this.tabLock.Controls.Add(this.label39);
            this.tabLock.Controls.Add(this.chkWAITSim);
            this.tabLock.Controls.Add(this.label38);
            this.tabLock.Controls.Add(this.txtLOCKNewPin);
            this.tabLock.Controls.Add(this.label41);
            this.tabLock.Controls.Add(this.btnLOCKLoad);
            this.tabLock.Controls.Add(this.btnLOCKSave);
            this.tabLock.Controls.Add(this.chkLOCKSim);
            this.tabLock.Controls.Add(this.txtLOCKPin);
            this.tabLock.Controls.Add(this.label40);
            this.tabLock.Location = new System.Drawing.Point(4, 22);
            this.tabLock.Name = "tabLock";
            this.tabLock.Size = new System.Drawing.Size(539, 316);
            this.tabLock.TabIndex = 4;
            this.tabLock.Text = "4. Locks";
            this.tabLock.UseVisualStyleBackColor = true;
            // 
            // btnLOCKRefresh
            // 
            this.btnLOCKRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLOCKRefresh.Location = new System.Drawing.Point(462, 121);
            this.btnLOCKRefresh.Name = "btnLOCKRefresh";
            this.btnLOCKRefresh.Size = new System.Drawing.Size(77, 20);
            this.btnLOCKRefresh.TabIndex = 68;
            this.btnLOCKRefresh.Text = "Refresh";
            this.btnLOCKRefresh.UseVisualStyleBackColor = true;
            this.btnLOCKRefresh.Click += new System.EventHandler(this.btnLOCKRefresh_Click);
            // 
            // txtPinType
            // 
            this.txtPinType.Enabled = false;
            this.txtPinType.Location = new System.Drawing.Point(83, 52);
            this.txtPinType.Name = "txtPinType";
            this.txtPinType.Size = new System.Drawing.Size(158, 20);
            this.txtPinType.TabIndex = 67;
            // 
            // label60
            // 
            this.label60.AutoSize = true;
            this.label60.Location = new System.Drawing.Point(5, 55);
            this.label60.Name = "label60";
            this.label60.Size = new System.Drawing.Size(55, 13);
            this.label60.TabIndex = 66;
            this.label60.Text = "PIN Type:";
            // 
            // txtPinCount
            // 
            this.txtPinCount.Enabled = false;
            this.txtPinCount.Location = new System.Drawing.Point(83, 26);
            this.txtPinCount.Name = "txtPinCount";
            this.txtPinCount.Size = new System.Drawing.Size(158, 20);
            this.txtPinCount.TabIndex = 65;
            // 
            // label59
            // 
            this.label59.AutoSize = true;
            this.label59.Location = new System.Drawing.Point(5, 29);
            this.label59.Name = "label59";
            this.label59.Size = new System.Drawing.Size(68, 13);
            this.label59.TabIndex = 64;
            this.label59.Text = "PIN Counter:";
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(5, 8);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(71, 13);
            this.label39.TabIndex = 61;
            this.label39.Text = "Awaiting PIN:";
            // 
            // chkWAITSim
            // 
            this.chkWAITSim.AutoSize = true;
            this.chkWAITSim.Enabled = false;
            this.chkWAITSim.Location = new System.Drawing.Point(83, 8);
            this.chkWAITSim.Name = "chkWAITSim";
            this.chkWAITSim.Size = new System.Drawing.Size(15, 14);
            this.chkWAITSim.TabIndex = 60;
            this.chkWAITSim.UseVisualStyleBackColor = true;
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(5, 77);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(55, 13);
            this.label38.TabIndex = 59;
            this.label38.Text = "PIN Lock:";
            // 
            // txtLOCKNewPin
            // 
            this.txtLOCKNewPin.Location = new System.Drawing.Point(83, 121);
            this.txtLOCKNewPin.Name = "txtLOCKNewPin";
            this.txtLOCKNewPin.Size = new System.Drawing.Size(158, 20);
            this.txtLOCKNewPin.TabIndex = 58;
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(5, 124);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(57, 13);
            this.label41.TabIndex = 57;
            this.label41.Text = "NEW PIN:";
            // 
            // btnLOCKLoad
            // 
            this.btnLOCKLoad.Location = new System.Drawing.Point(247, 95);
            this.btnLOCKLoad.Name = "btnLOCKLoad";
            this.btnLOCKLoad.Size = new System.Drawing.Size(77, 20);
            this.btnLOCKLoad.TabIndex = 56;
            this.btnLOCKLoad.Text = "Enter PIN";
            this.btnLOCKLoad.UseVisualStyleBackColor = true;
            this.btnLOCKLoad.Click += new System.EventHandler(this.btnLOCKLoad_Click);
            // 
            // btnLOCKSave
            // 
            this.btnLOCKSave.Location = new System.Drawing.Point(247, 121);
            this.btnLOCKSave.Name = "btnLOCKSave";
            this.btnLOCKSave.Size = new System.Drawing.Size(77, 20);
            this.btnLOCKSave.TabIndex = 55;
            this.btnLOCKSave.Text = "Change PIN";
            this.btnLOCKSave.UseVisualStyleBackColor = true;
            this.btnLOCKSave.Click += new System.EventHandler(this.btnLOCKSave_Click);
            // 
            // chkLOCKSim
            // 
            this.chkLOCKSim.AutoSize = true;
            this.chkLOCKSim.Location = new System.Drawing.Point(83, 77);
            this.chkLOCKSim.Name = "chkLOCKSim";
            this.chkLOCKSim.Size = new System.Drawing.Size(15, 14);
            this.chkLOCKSim.TabIndex = 13;
            this.chkLOCKSim.UseVisualStyleBackColor = true;
            this.chkLOCKSim.Click += new System.EventHandler(this.chkLOCKSim_Click);
            // 
            // txtLOCKPin
            // 
            this.txtLOCKPin.Location = new System.Drawing.Point(83, 95);
            this.txtLOCKPin.Name = "txtLOCKPin";
            this.txtLOCKPin.Size = new System.Drawing.Size(158, 20);
            this.txtLOCKPin.TabIndex = 12;
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(5, 98);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(28, 13);
            this.label40.TabIndex = 11;
            this.label40.Text = "PIN:";
            // 
            // tabDirect
            // 
            this.tabDirect.Controls.Add(this.lstDirectLog);
            this.tabDirect.Controls.Add(this.pnlDirectBtns2);
            this.tabDirect.Controls.Add(this.pnlDirectTop);
            this.tabDirect.Location = new System.Drawing.Point(4, 22);
            this.tabDirect.Name = "tabDirect";
            this.tabDirect.Size = new System.Drawing.Size(539, 316);
            this.tabDirect.TabIndex = 6;
            this.tabDirect.Text = "5. Direct IO";
            this.tabDirect.UseVisualStyleBackColor = true;
            // 
            // lstDirectLog
            // 
            this.lstDirectLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstDirectLog.FormattingEnabled = true;
            this.lstDirectLog.Location = new System.Drawing.Point(0, 77);
            this.lstDirectLog.Name = "lstDirectLog";
            this.lstDirectLog.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstDirectLog.Size = new System.Drawing.Size(539, 238);
            this.lstDirectLog.TabIndex = 60;
            this.lstDirectLog.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstDirectLog_KeyDown);
            // 
            // pnlDirectBtns2
            // 
            this.pnlDirectBtns2.Controls.Add(this.btnDirectClear);
            this.pnlDirectBtns2.Controls.Add(this.btnSend);
            this.pnlDirectBtns2.Controls.Add(this.btnInteractive);
            this.pnlDirectBtns2.Controls.Add(this.txtDirectBuffNo);
            this.pnlDirectBtns2.Controls.Add(this.btnDirectGetBuffer);
            this.pnlDirectBtns2.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDirectBtns2.Location = new System.Drawing.Point(0, 54);
            this.pnlDirectBtns2.Name = "pnlDirectBtns2";
            this.pnlDirectBtns2.Size = new System.Drawing.Size(539, 23);
            this.pnlDirectBtns2.TabIndex = 64;
            // 
            // btnDirectClear
            // 
            this.btnDirectClear.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnDirectClear.Location = new System.Drawing.Point(0, 0);
            this.btnDirectClear.Name = "btnDirectClear";
            this.btnDirectClear.Size = new System.Drawing.Size(231, 23);
            this.btnDirectClear.TabIndex = 63;
            this.btnDirectClear.Text = "Clear";
            this.btnDirectClear.UseVisualStyleBackColor = true;
            this.btnDirectClear.Click += new System.EventHandler(this.btnDirectClear_Click);
            // 
            // btnSend
            // 
            this.btnSend.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnSend.Location = new System.Drawing.Point(231, 0);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(105, 23);
            this.btnSend.TabIndex = 67;
            this.btnSend.Text = "GPRS Send";
            this.btnSend.UseVisualStyleBackColor = true;
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // btnInteractive
            // 
            this.btnInteractive.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnInteractive.ForeColor = System.Drawing.Color.Red;
            this.btnInteractive.Location = new System.Drawing.Point(336, 0);
            this.btnInteractive.Name = "btnInteractive";
            this.btnInteractive.Size = new System.Drawing.Size(75, 23);
            this.btnInteractive.TabIndex = 66;
            this.btnInteractive.Text = "Interactive";
            this.btnInteractive.UseVisualStyleBackColor = true;
            this.btnInteractive.Click += new System.EventHandler(this.btnInteractive_Click);
            // 
            // txtDirectBuffNo
            // 
            this.txtDirectBuffNo.Dock = System.Windows.Forms.DockStyle.Right;
            this.txtDirectBuffNo.Location = new System.Drawing.Point(411, 0);
            this.txtDirectBuffNo.Name = "txtDirectBuffNo";
            this.txtDirectBuffNo.Size = new System.Drawing.Size(53, 20);
            this.txtDirectBuffNo.TabIndex = 64;
            this.txtDirectBuffNo.Text = "1";
            // 
            // btnDirectGetBuffer
            // 
            this.btnDirectGetBuffer.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnDirectGetBuffer.Location = new System.Drawing.Point(464, 0);
            this.btnDirectGetBuffer.Name = "btnDirectGetBuffer";
            this.btnDirectGetBuffer.Size = new System.Drawing.Size(75, 23);
            this.btnDirectGetBuffer.TabIndex = 65;
            this.btnDirectGetBuffer.Text = "Get Buffer";
            this.btnDirectGetBuffer.UseVisualStyleBackColor = true;
            this.btnDirectGetBuffer.Click += new System.EventHandler(this.btnDirectGetBuffer_Click);
            // 
            // pnlDirectTop
            // 
            this.pnlDirectTop.Controls.Add(this.btnDirectBrowseFile);
            this.pnlDirectTop.Controls.Add(this.btnDirectSendFile);
            this.pnlDirectTop.Controls.Add(this.label62);
            this.pnlDirectTop.Controls.Add(this.txtDirectFile);
            this.pnlDirectTop.Controls.Add(this.btnDirectSend);
            this.pnlDirectTop.Controls.Add(this.label61);
            this.pnlDirectTop.Controls.Add(this.txtDirectCMD);
            this.pnlDirectTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDirectTop.Location = new System.Drawing.Point(0, 0);
            this.pnlDirectTop.Name = "pnlDirectTop";
            this.pnlDirectTop.Size = new System.Drawing.Size(539, 54);
            this.pnlDirectTop.TabIndex = 59;
            // 
            // btnDirectBrowseFile
            // 
            this.btnDirectBrowseFile.Location = new System.Drawing.Point(334, 2);
            this.btnDirectBrowseFile.Name = "btnDirectBrowseFile";
            this.btnDirectBrowseFile.Size = new System.Drawing.Size(77, 20);
            this.btnDirectBrowseFile.TabIndex = 61;
            this.btnDirectBrowseFile.Text = "Browse";
            this.btnDirectBrowseFile.UseVisualStyleBackColor = true;
            this.btnDirectBrowseFile.Click += new System.EventHandler(this.btnDirectBrowseFile_Click);
            // 
            // btnDirectSendFile
            // 
            this.btnDirectSendFile.Location = new System.Drawing.Point(417, 2);
            this.btnDirectSendFile.Name = "btnDirectSendFile";
            this.btnDirectSendFile.Size = new System.Drawing.Size(77, 20);
            this.btnDirectSendFile.TabIndex = 60;
            this.btnDirectSendFile.Text = "Send";
            this.btnDirectSendFile.UseVisualStyleBackColor = true;
            this.btnDirectSendFile.Click += new System.EventHandler(this.btnDirectSendFile_Click);
            // 
            // label62
            // 
            this.label62.AutoSize = true;
            this.label62.Location = new System.Drawing.Point(3, 6);
            this.label62.Name = "label62";
            this.label62.Size = new System.Drawing.Size(26, 13);
            this.label62.TabIndex = 58;
            this.label62.Text = "File:";
            // 
            // txtDirectFile
            // 
            this.txtDirectFile.Location = new System.Drawing.Point(81, 3);
            this.txtDirectFile.MaxLength = 0;
            this.txtDirectFile.Name = "txtDirectFile";
            this.txtDirectFile.Size = new System.Drawing.Size(247, 20);
            this.txtDirectFile.TabIndex = 59;
            // 
            // btnDirectSend
            // 
            this.btnDirectSend.Location = new System.Drawing.Point(417, 31);
            this.btnDirectSend.Name = "btnDirectSend";
            this.btnDirectSend.Size = new System.Drawing.Size(77, 20);
            this.btnDirectSend.TabIndex = 57;
            this.btnDirectSend.Text = "Send";
            this.btnDirectSend.UseVisualStyleBackColor = true;
            this.btnDirectSend.Click += new System.EventHandler(this.btnDirectSend_Click);
            // 
            // label61
            // 
            this.label61.AutoSize = true;
            this.label61.Location = new System.Drawing.Point(3, 32);
            this.label61.Name = "label61";
            this.label61.Size = new System.Drawing.Size(57, 13);
            this.label61.TabIndex = 43;
            this.label61.Text = "Command:";
            // 
            // txtDirectCMD
            // 
            this.txtDirectCMD.Location = new System.Drawing.Point(81, 29);
            this.txtDirectCMD.MaxLength = 0;
            this.txtDirectCMD.Name = "txtDirectCMD";
            this.txtDirectCMD.Size = new System.Drawing.Size(330, 20);
            this.txtDirectCMD.TabIndex = 44;
            this.txtDirectCMD.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDirectCMD_KeyDown);
            // 
            // statMain
            // 
            this.statMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.prgMain,
            this.lblMainStatus});
            this.statMain.Location = new System.Drawing.Point(0, 418);
            this.statMain.Name = "statMain";
            this.statMain.Size = new System.Drawing.Size(547, 22);
            this.statMain.TabIndex = 1;
            this.statMain.Text = "statusStrip1";
            // 
            // prgMain
            // 
            this.prgMain.Name = "prgMain";
            this.prgMain.Size = new System.Drawing.Size(300, 16);
            this.prgMain.Visible = false;
            // 
            // lblMainStatus
            // 
            this.lblMainStatus.Name = "lblMainStatus";
            this.lblMainStatus.Size = new System.Drawing.Size(0, 17);
            // 
            // openFileDlg
            // 
            this.openFileDlg.Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(547, 440);
            this.Controls.Add(this.pnlMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(520, 27);
            this.Name = "MainForm";
            this.Text = "GPRS Control Application";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyDown);
            this.pnlLog.ResumeLayout(false);
            this.pnlLogControls.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.tabctlSettings.ResumeLayout(false);
            this.tabConnection.ResumeLayout(false);
            this.tabConnection.PerformLayout();
            this.tabGPRS.ResumeLayout(false);
            this.tabGPRS.PerformLayout();
            this.tabHTTP.ResumeLayout(false);
            this.tabHTTP.PerformLayout();
            this.tabLock.ResumeLayout(false);
            this.tabLock.PerformLayout();
            this.tabDirect.ResumeLayout(false);
            this.pnlDirectBtns2.ResumeLayout(false);
            this.pnlDirectBtns2.PerformLayout();
            this.pnlDirectTop.ResumeLayout(false);
            this.pnlDirectTop.PerformLayout();
            this.statMain.ResumeLayout(false);
            this.statMain.PerformLayout();
            this.ResumeLayout(false);


        }
        #endregion

        /// <summary>
        /// The same object is handed to m_ParametersForm; UpdateSerial and btnExternal_Click set
        /// its port and speed before use.
        /// </summary>
        public NormevioSerial m_Serial;
        private Label label11;
        private Label label8;
        private TextBox tIP2;
        private Label label13;
        private TextBox tIP4;
        private Label label12;
        private TextBox tIP3;
        private TextBox txtHTTPAddress;
        private Button btnGPRSSave;

        /// <summary>
        /// Toggled by Ctrl+Alt+Shift+A, which shows or hides the Direct IO page and enables or
        /// disables the GPRS page.
        /// </summary>
        bool m_Advanced = false;
        /// <summary>
        /// True only between LongWaitStart and LongWaitEnd; only then does SendCommand advance
        /// progressMain.
        /// </summary>
        bool m_Waiting = false;
        /// <summary>
        /// Set once DetectExternalGPRS has run; ResetDevice clears it, so the next UpdateSerial
        /// probes again.
        /// </summary>
        bool m_ExtGPRSDetect = false;
        /// <summary>
        /// Decides whether SendSaveCommand sends its save key and whether btnExternal is enabled
        /// when a wait ends.
        /// </summary>
        bool m_ExtGPRS = false;
        /// <summary>
        /// Set false in the constructor; while it is false the Ctrl+Alt+Shift shortcuts in
        /// MainForm_KeyDown do nothing.
        /// </summary>
        bool m_EnableAdvanced;

        /// <summary>
        /// Fixed start of every HTTP address saved by SetHTTPSettings; the third and fourth octet
        /// and the remainder are appended to it.
        /// </summary>
        string m_AddrStart = "http://10.199.";
        /// <summary>
        /// Raw address text from the last successful address read, kept even when it does not
        /// parse, and checked in btnConnect_Click.
        /// </summary>
        string m_Address = "";

        /// <summary>
        /// Holds 0 or 1 after ReadSettings; only 0 turns off NormevioProtocol.m_Encrypt.
        /// </summary>
        int m_Encryption = 1;

        /// <summary>
        /// Reply to the latest command. Each send overwrites it, so callers parse it before sending
        /// again.
        /// </summary>
        public byte[] m_Response;
        /// <summary>
        /// Filled by LoadPresets. Each /presets/preset element names its combo box and entry, and
        /// its child elements are named after the controls they fill.
        /// </summary>
        XmlDocument m_Presets = new XmlDocument();

        IniFile m_ini = new IniFile();
        /// <summary>
        /// Created with the form; the constructor moves its tabSignal page into this window's tabs.
        /// </summary>
        ParametersForm m_ParametersForm = new ParametersForm();

        public Normevio.NormevioProtocol m_Proto = new NormevioProtocol();

        public MainForm()
        {
            InitializeComponent();

            m_Serial = new NormevioSerial();

            // Starts at the Connection page's height; later heights come from
            // tabctlSettings_SelectedIndexChanged.
            tabctlSettings.Height = m_TabHeights[0];

            // Parked pages stay out of view until Ctrl+Alt+Shift+A loads them back; SaveTabPage
            // skips a name that tabctlSettings does not hold.
            SaveTabPage("tabProtocol");
            SaveTabPage("tabDirect");

            // If reading the startup path throws, the INI path becomes "\GprsControl.ini", the
            // root of the current drive.
            string StartupPath = "";
            try
            {
                StartupPath = Application.StartupPath;
            }
            catch { }
            m_ini.SetPath(StartupPath + "\\GprsControl.ini");

            GetPortNames();

            m_EnableAdvanced = false;
            // RemoveTabPage discards the page instead of parking it, so LoadTabPage cannot bring
            // the HTTP page back.
            RemoveTabPage("tabHTTP");
            this.Text = "GPRS Test";
            tabLock.Text = "3. Locks";
            TabPage page = m_ParametersForm.tabMain.TabPages["tabSignal"];
            if (page != null)
            {
                page.Text = "4. Status";
                Button btn = page.Controls["btnRefreshStatus"] as Button;
                if (btn != null)
                {
                    btn.Visible = true;
                }
                // Adding the page here takes it out of m_ParametersForm.tabMain, so the status
                // page now lives only in this window.
                tabctlSettings.TabPages.Add(page);
                m_ParametersForm.m_Serial = m_Serial;
                m_ParametersForm.m_Parent = this;
            }
        }

        /// <summary>
        /// SuspendLayout and ResumeLayout nest, so each StopRedraw needs a later StartRedraw before
        /// layout runs again; they pause layout, not painting.
        /// </summary>
        private void StopRedraw()
        {
            this.SuspendLayout();
        }

        private void StartRedraw()
        {
            this.ResumeLayout();
        }

        /// <summary>
        /// Only the page's direct children are touched. A child that is already disabled gets Tag
        /// 4536 so EnableControls leaves it off; the tag is never removed, so that child stays
        /// excluded on every later enable.
        /// </summary>
        public void DisableControls(TabPage page)
        {
            int count = page.Controls.Count;
            for (int i = 0; i < count; i++)
            {
                Control ctl = page.Controls[i];
                if (!ctl.Enabled)
                {
                    ctl.Tag = 4536;
                }
                else
                {
                    ctl.Enabled = false;
                }
            }
        }

        public void EnableControls(TabPage page)
        {
            int count = page.Controls.Count;
            for (int i = 0; i < count; i++)
            {
                Control ctl = page.Controls[i];
                int tag = 0;
                try
                {
                    // For an untagged control Tag is null or not an int, so the cast throws, tag
                    // stays 0 and the control is enabled.
                    tag = (int)ctl.Tag;
                }
                catch { }

                if (tag != 4536)
                {
                    ctl.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Both wait pairs act on the page selected at the moment of the call, so the same page
        /// must still be selected at the End call for its controls to come back.
        /// </summary>
        public void ShortWaitStart(System.Windows.Forms.TabControl ctl)
        {
            // Show wait state
            TabPage page = ctl.TabPages[ctl.SelectedIndex];
            DisableControls(page);
            Cursor = Cursors.WaitCursor;
        }

        public void ShortWaitEnd(System.Windows.Forms.TabControl ctl)
        {
            // Reset to normal
            TabPage page = ctl.TabPages[ctl.SelectedIndex];
            EnableControls(page);
            Cursor = Cursors.Default;
            // The Parameters button follows the detection result of the last UpdateSerial or
            // btnFind_Click.
            btnExternal.Enabled = m_ExtGPRS ? true : false;

            // The serial session begun by UpdateSerial ends here, so a handler that calls
            // ShortWaitStart has to reach ShortWaitEnd on every path.
            SerialStop();
        }

        void SerialStop()
        {
            m_Serial.EndCommunication();
        }

        public void LongWaitStart(System.Windows.Forms.TabControl ctl)
        {
            TabPage page = ctl.TabPages[ctl.SelectedIndex];
            DisableControls(page);
            Cursor = Cursors.WaitCursor;
            m_Waiting = true;
        }

        public void LongWaitEnd(System.Windows.Forms.TabControl ctl)
        {
            TabPage page = ctl.TabPages[ctl.SelectedIndex];
            EnableControls(page);
            Cursor = Cursors.Default;
            m_Waiting = false;
            btnExternal.Enabled = m_ExtGPRS ? true : false;
            SerialStop();
        }

        void RemoveTabPage(string name)
        {
            if (tabctlSettings.TabPages[name] != null)
            {
                tabctlSettings.TabPages.Remove(tabctlSettings.TabPages[name]);
            }
        }

        /// <summary>
        /// Tag 555 marks the page; tabctlSettings_Selecting cancels selection while the marked page
        /// is the selected one, and EnableTabPage clears the mark with 0.
        /// </summary>
        void DisableTabPage(string name)
        {
            if (tabctlSettings.TabPages[name] != null)
            {
                tabctlSettings.TabPages[name].ForeColor = Color.LightGray;
                tabctlSettings.TabPages[name].Tag = 555;
            }
        }

        void EnableTabPage(string name)
        {
            if (tabctlSettings.TabPages[name] != null)
            {
                tabctlSettings.TabPages[name].ForeColor = Color.Black;
                tabctlSettings.TabPages[name].Tag = 0;
            }
        }

        void SaveTabPage(string name)
        {
            if (tabctlSettings.TabPages[name] != null)
            {
                m_hiddenTabs.TabPages.Add(tabctlSettings.TabPages[name]);
            }
        }

        void LoadTabPage(string name)
        {
            if (m_hiddenTabs.TabPages[name] != null)
            {
                tabctlSettings.TabPages.Add(m_hiddenTabs.TabPages[name]);
            }
        }

        /// <summary>
        /// Ports are listed in reverse of the order m_Serial.GetPortNames gives them. ReadSettings
        /// restores a stored index against this list, so a changed set of ports can select a
        /// different port.
        /// </summary>
        void GetPortNames()
        {
            cmbPort.Items.Clear();
            string[] sList = m_Serial.GetPortNames();
            for (int i = sList.Length - 1; i >= 0; i--)
            {
                cmbPort.Items.Add(sList[i]);
            }
        }

        protected void ReadSettings()
        {
            int val = 0;
            string str = "";

            // COMPort
            str = m_ini.IniReadValue("setup", "COMPort");
            // A missing or non-numeric value leaves val at 0 and selects the first entry. An index
            // past the list throws and is ignored, keeping the current selection.
            int.TryParse(str, out val);
            try
            {
                cmbPort.SelectedIndex = val;
            }
            catch { }

            // COMSpeed
            str = m_ini.IniReadValue("setup", "COMSpeed");
            int.TryParse(str, out val);
            try
            {
                cmbSpeed.SelectedIndex = val;
            }
            catch { }

            // Encrypted
            m_Encryption = 1;	// by default its encrypted

            str = m_ini.IniReadValue("setup", "Encryption");
            if (int.TryParse(str, out val))
            {
                try
                {
                    m_Encryption = val;
                    // Values outside 0..1 become 1: 5 gives 1, -2 gives 1, and 0 stays 0.
                    if (m_Encryption > 1) { m_Encryption = 1; }
                    if (m_Encryption < 0) { m_Encryption = 1; }
                }
                catch { }
            }

            // Static flag, so it applies to every NormevioProtocol instance. Only an explicit 0 in
            // the INI turns encryption off.
            NormevioProtocol.m_Encrypt = true;
            if (m_Encryption == 0)
            {
                NormevioProtocol.m_Encrypt = false;
            }
            // Writes the indices just applied back to the INI, so a stored index that could not be
            // applied is replaced by the current selection.
            SaveSetings();
        }

        /// <summary>
        /// SelectedIndex is -1 when nothing is selected and is stored as such; reading -1 back in
        /// ReadSettings clears the selection.
        /// </summary>
        protected void SaveSetings()
        {
            m_ini.IniWriteValue("setup", "COMSpeed", cmbSpeed.SelectedIndex.ToString());
            m_ini.IniWriteValue("setup", "COMPort", cmbPort.SelectedIndex.ToString());
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            SaveSetings();
        }

        /// <summary>
        /// Items are port-name strings, so Equals compares the text exactly; with no match the
        /// selection is left as it was.
        /// </summary>
        void UpdatePort(string PortName)
        {
            for (int i = 0; i < cmbPort.Items.Count; i++)
            {
                if (cmbPort.Items[i].Equals(PortName))
                {
                    cmbPort.SelectedIndex = i;
                    return;
                }
            }
        }

        /// <summary>
        /// Sends key "A;" and reports an external GPRS unit only when the reply data contains
        /// "PONG"; a rejected reply counts as none.
        /// </summary>
        bool DetectExternalGPRS()
        {
            byte[] CMD = m_Proto.CreateCommand(NormevioProtocol.CMD_GET, "A;");
            m_Response = SendCommand(CMD, (byte)10);

            if (!AnalyzeResponse(m_Response))
            {
                return false;
            }

            string strRet = m_Proto.GetStringResponseData(m_Response);

            if (strRet.IndexOf("PONG") != -1)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Reopens the port with the current combo texts; int.Parse throws if the speed text is not
        /// a number. The probe runs once per connection, because m_ExtGPRSDetect stays true until
        /// ResetDevice.
        /// </summary>
        public void UpdateSerial()
        {
            m_Serial.Close();
            m_Serial.PortName = cmbPort.Text;
            m_Serial.BaudRate = int.Parse(cmbSpeed.Text);
            m_Serial.StartCommunication();

            if (!m_ExtGPRSDetect)
            {
                m_ExtGPRS = DetectExternalGPRS();
                m_ExtGPRSDetect = true;
            }
        }

        /// <summary>
        /// Speed items are text, so the number is compared as its decimal string, 115200 as
        /// "115200"; with no match the selection stays.
        /// </summary>
        public void UpdateSpeed(int speed)
        {
            for (int i = 0; i < cmbSpeed.Items.Count; i++)
            {
                if (cmbSpeed.Items[i].Equals(speed.ToString()))
                {
                    cmbSpeed.SelectedIndex = i;
                    return;
                }
            }
        }

        /// <summary>
        /// ResetDevice comes first, so the next UpdateSerial probes again and replaces the
        /// m_ExtGPRS value set from the search result here.
        /// </summary>
        private void btnFind_Click(object sender, EventArgs e)
        {
            ResetDevice();
            LongWaitStart(tabctlSettings);

            byte[] res = m_Serial.FindDeviceAuto(null, null);

            // A first result byte of 0 means no device was found. Codes 2 and 17 set m_ExtGPRS,
            // and the combos then move to the port and speed the search settled on.
            if (res[0] > 0)
            {
                if ((2 == res[0]) || (17 == res[0]))
                    m_ExtGPRS = true;

                UpdatePort(m_Serial.PortName);
                UpdateSpeed(m_Serial.BaudRate);
            }
            else
            {
                MessageBox.Show("Device not found.");
            }

            LongWaitEnd(tabctlSettings);
        }

        public void ReceivedHandler(object sender, SerialDataReceivedEventArgs e)
        {
        }

        /// <summary>
        /// Returns the field after the first occurrence of the key in the reply text, up to the
        /// next ';'. With key "2;1;": "2;1;net;" and "2;1;net" give "net". A ';' right after the
        /// key is skipped and the following field taken, so "2;1;;x;" gives "x" and "2;1;;" gives
        /// "". A reply without the key gives "".
        /// </summary>
        string GetResponseSetting(byte[] Response, string setting)
        {
            string ret = m_Proto.GetStringResponseData(Response);
            int pos = ret.IndexOf(setting);
            if (pos != -1)
            {
                pos = pos + setting.Length;
                if (pos > 0)
                {
                    ret = ret.Substring(pos);
                    pos = ret.IndexOf(';');
                    if (pos == 0)
                    {
                        // if we get ';' right after the setter, 
                        // we have encountered null-string
                        pos++;
                        ret = ret.Substring(pos);
                        pos = ret.IndexOf(';');
                        if (pos > -1)
                        {
                            ret = ret.Substring(0, pos);
                        }
                    }
                    else if (pos > 0)
                    {
                        ret = ret.Substring(0, pos);
                    }
                }
            }
            else
            {
                ret = "";
            }
            return ret;
        }

        void SetTextBoxString(System.Windows.Forms.TextBox box, byte[] Response, string setting)
        {
            string ret = GetResponseSetting(Response, setting);
            box.Text = ret;
        }

        /// <summary>
        /// Accepts '.' or ':' as separator and needs exactly four parts, otherwise no box changes.
        /// Each part is checked on its own, so "1.x.3.4" fills boxes 1, 3 and 4 only.
        /// </summary>
        void SetTextBoxIP(byte[] Response, string setting, System.Windows.Forms.TextBox box1, System.Windows.Forms.TextBox box2, System.Windows.Forms.TextBox box3, System.Windows.Forms.TextBox box4)
        {
            string ret = GetResponseSetting(Response, setting);
            string[] strIP = null;
            if (ret.Contains("."))
            {
                strIP = ret.Split('.');
            }
            else if (ret.Contains(":"))
            {
                strIP = ret.Split(':');
            }
            else
            {
                return;
            }

            if (strIP.Length == 4)
            {
                if (ValidateIPPart(strIP[0]))
                    box1.Text = strIP[0];
                if (ValidateIPPart(strIP[1]))
                    box2.Text = strIP[1];
                if (ValidateIPPart(strIP[2]))
                    box3.Text = strIP[2];
                if (ValidateIPPart(strIP[3]))
                    box4.Text = strIP[3];
            }
        }

        /// <summary>
        /// Any value that parses above 0 checks the box; empty, non-numeric, 0 or negative values
        /// clear it.
        /// </summary>
        void SetChkBox(System.Windows.Forms.CheckBox box, byte[] Response, string setting)
        {
            string ret = GetResponseSetting(Response, setting);
            int val = 0;
            int.TryParse(ret, out val);
            if (val > 0)
            {
                box.Checked = true;
            }
            else
            {
                box.Checked = false;
            }
        }

        /// <summary>
        /// The value is reformatted through int, so "007" shows as "7" and an empty or non-numeric
        /// value as "0".
        /// </summary>
        void SetTextBoxInt(System.Windows.Forms.TextBox box, byte[] Response, string setting)
        {
            string ret = GetResponseSetting(Response, setting);
            int val = 0;
            int.TryParse(ret, out val);
            ret = val.ToString();
            box.Text = ret;
        }

        /// <summary>
        /// Indexed in ShowResponseError by the first status byte minus '0'; position 0 means no
        /// error and is never shown.
        /// </summary>
        public static string[] Status1 = new String[]
        {
	        "OK",
	        "Paper missing",
	        "Overflow common registers",
	        "Clock error",
	        "Open fiscal receipt",
	        "Payment reqiored",
	        "Open non-fiscal receipt",
	        "Open receipt payment made",
	        "FM Error",
	        "Incorrect password",
	        "Display missing",
	        "24 hours block",
	        "Printer overheat",
	        "Power down",
	        "EJ overflow",
	        "Not enough conditions"
        };

        /// <summary>
        /// Indexed by the second status byte minus '0'; an empty text still adds a bare "- " line
        /// when its index comes up.
        /// </summary>
        public static string[] Status2 = new String[]
        {
            "OK",
            "Invalid command",
	        "Command not allowed",
	        "Nonzero report",
	        "Syntax error",
	        "Input register overflow",
	        "Zero input register",
	        "Void not found",
	        "Insufficient funds",
	        "",
	        "Tax group conflict",
	        "",
	        "",
	        "",
	        "",
	        ""
        };

        /// <summary>
        /// Reads the status bytes at positions 2 and 3; a reply under four bytes, or with both
        /// equal to '0', shows nothing. Each byte minus 0x30 selects a text, so 0x31 and 0x34 give
        /// "Paper missing" and "Syntax error". Results outside 0..15 count as 0 and are left out,
        /// so the dialog may show only its heading.
        /// </summary>
        public void ShowResponseError(byte[] Response)
        {
            if (4 > Response.Length)
            {
                return;
            }

            if ((Response[2] == (byte)0x30) && (Response[3] == (byte)0x30))
            {
                return;
            }

            int Status_01_byte = (int)(Response[2] - (byte)0x30);
            if (Status_01_byte < 0 || Status_01_byte > 15) { Status_01_byte = 0; }
            int Status_02_byte = (int)(Response[3] - (byte)0x30);
            if (Status_02_byte < 0 || Status_02_byte > 15) { Status_02_byte = 0; }

            string msg = "Error has occured:";
            if (Status_01_byte > 0)
            {
                msg += "\n - " + Status1[Status_01_byte];
            }
            if (Status_02_byte > 0)
            {
                msg += "\n - " + Status2[Status_02_byte];
            }

            MessageBox.Show(msg);
        }

        /// <summary>
        /// An empty reply fails. A reply starting with 0x06 passes only at length 7 with both
        /// status bytes '0', and every other non-empty reply, data replies included, passes.
        /// </summary>
        public bool AnalyzeResponse(byte[] Response)
        {
            if (Response.Length == 0)
            {
                return false;
            }

            if (Response[0] == (byte)0x06)  //ACK_character)
            {
                // Check for answer type, 7 bytes preamble
                if (Response.Length != 7)
                {
                    return false;
                }

                if ((Response[2] != (byte)0x30) || (Response[3] != (byte)0x30))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// All settings traffic passes through here with the third argument true, while
        /// SendDirectCmd calls m_Serial directly with false. During long waits progressMain
        /// advances one step per command, and PerformStep stops at Maximum.
        /// </summary>
        public byte[] SendCommand(byte[] CMD, byte end_byte)
        {
            byte[] Response = m_Serial.SendCommand(CMD, end_byte, true);
            if (m_Waiting)
            {
                progressMain.PerformStep();
            }
            return Response;
        }

        /// <summary>
        /// A missing ';' is appended to the key before the value, so key "2;1" and value "apn" send
        /// "2;1;apn;". An empty key gets no ';'.
        /// </summary>
        public bool SetStringSetting(string setting, string value)
        {
            if ((setting.Length > 0) && (setting[setting.Length - 1] != ';'))
            {
                setting += ';';
            }
            byte[] CMD = m_Proto.CreateCommand(NormevioProtocol.CMD_SET, setting + value + ';');
            m_Response = SendCommand(CMD, (byte)10);
            return AnalyzeResponse(m_Response);
        }

        bool SetStringSetting(string setting, System.Windows.Forms.TextBox box)
        {
            return (SetStringSetting(setting, box.Text));
        }

        /// <summary>
        /// The four boxes are joined with '.'. If any part is empty, non-numeric or above 255, the
        /// whole value is sent empty, as in "2;4;;".
        /// </summary>
        bool SetIPSetting(string setting, System.Windows.Forms.TextBox box1, System.Windows.Forms.TextBox box2, System.Windows.Forms.TextBox box3, System.Windows.Forms.TextBox box4)
        {
            string ip = box1.Text + '.' + box2.Text + '.' + box3.Text + '.' + box4.Text;
            if (!ValidateIP(ip))
            {
                ip = "";
            }
            return (SetStringSetting(setting, ip));
        }

        bool SetStringSetting(string setting, System.Windows.Forms.ComboBox box)
        {
            return (SetStringSetting(setting, box.Text));
        }

        /// <summary>
        /// Unlike SetStringSetting, the key is used as given, so it must already end with ';'.
        /// </summary>
        bool SetChkIntSetting(string setting, System.Windows.Forms.CheckBox box)
        {
            string num = box.Checked ? "1" : "0";
            byte[] CMD = m_Proto.CreateCommand(NormevioProtocol.CMD_SET, setting + num + ';');
            m_Response = SendCommand(CMD, (byte)10);
            return AnalyzeResponse(m_Response);
        }

        /// <summary>
        /// Non-numeric text is sent as 0, and the number is reformatted, so "08" goes out as 8.
        /// </summary>
        bool SetIntSetting(string setting, System.Windows.Forms.TextBox box)
        {
            int num = 0;
            int.TryParse(box.Text, out num);
            byte[] CMD = m_Proto.CreateCommand(NormevioProtocol.CMD_SET, setting + num.ToString() + ';');
            m_Response = SendCommand(CMD, (byte)10);
            return AnalyzeResponse(m_Response);
        }

        /// <summary>
        /// Without a detected external GPRS unit nothing is sent and true is returned, so in that
        /// case the save step cannot fail.
        /// </summary>
        bool SendSaveCommand(string save_str)
        {
            if (m_ExtGPRS)
            {
                byte[] CMD = m_Proto.CreateCommand(NormevioProtocol.CMD_SET, save_str);
                m_Response = SendCommand(CMD, (byte)10);
                if (!AnalyzeResponse(m_Response))
                {
                    return false;
                }
                return true;
            }
            return true;
        }

        void ClrMsg()
        {
            lblMainStatus.Text = "";
        }

        /// <summary>
        /// GPRS settings load first and gate the rest. PIN, HTTP and log results are not checked,
        /// so "LOADED" appears even when one of them fails.
        /// </summary>
        void LoadAllFromDevice()
        {
            ClrMsg();

            lstLog.Items.Clear();

            UpdateSerial();
            if (!GetGPRSSettings())
            {
                ShowError("LOAD ERROR");
            }
            else
            {
                GetPin();

                GetAllHTTPSettings();

                GetLog();

                ShowMessage("LOADED");
            }
        }

        /// <summary>
        /// Makes the next UpdateSerial probe for an external GPRS unit again.
        /// </summary>
        void ResetDevice()
        {
            m_ExtGPRS = false;
            m_ExtGPRSDetect = false;
        }

        private void btnConnect_Click(object sender, EventArgs e)
        {
            ResetDevice();
            LongWaitStart(tabctlSettings);
            // The bar runs from 0 to 50 in steps of 1 and is advanced by SendCommand for each
            // command sent while m_Waiting is true.
            m_Proto.m_CmdCreatedCount = 0;
            progressMain.Maximum = 50;
            progressMain.Value = 0;
            progressMain.Step = 1;
            progressMain.Visible = true;
            LoadAllFromDevice();
            if (m_ParametersForm != null)
            {
                // The status page moved in by the constructor is refreshed after loading, inside
                // the same long wait.
                m_ParametersForm.btnRefreshStatus_Click(sender, e);
            }
            // The address read from the device is only checked against the fixed values in
            // ValidNAPAddress. A mismatch, or a text that is no address, shows a warning and
            // changes nothing; with no address read, as when nothing answers, there is nothing to
            // check.
            Uri ur;
            if (m_Address.Length > 0 && (!Uri.TryCreate(m_Address, UriKind.Absolute, out ur) || !ValidNAPAddress(ur)))
            {
                MessageBox.Show("Invalid NAP address!", "Error");
            }
            progressMain.Visible = false;
            LongWaitEnd(tabctlSettings);
        }

        void ShowMessage(string Message)
        {
            lblMainStatus.ForeColor = Color.Black;
            lblMainStatus.Text = Message;
        }

        void ShowError(string Error)
        {
            lblMainStatus.ForeColor = Color.Red;
            lblMainStatus.Text = Error;
        }

        private void btnGPRSLoad_Click(object sender, EventArgs e)
        {
            ShortWaitStart(tabctlSettings);
            ClrMsg();

            UpdateSerial();
            if (!GetGPRSSettings())
            {
                ShowError("GPRS Settings load failed!");
                ShortWaitEnd(tabctlSettings);
                return;
            }

            ShowMessage("GPRS Settings loaded successfully.");

            ShortWaitEnd(tabctlSettings);
        }

        private void btnLogRefresh_Click(object sender, EventArgs e)
        {
            ShortWaitStart(tabctlSettings);
            ClrMsg();

            UpdateSerial();
            GetLog();

            ShortWaitEnd(tabctlSettings);
        }

        /// <summary>
        /// Acts on the page at position 1, which is the GPRS page in designer order. btnGPRSLoad
        /// stays usable either way, while Save is shown only when show is true.
        /// </summary>
        public void EnableGPRS(bool show)
        {
            TabPage page = tabctlSettings.TabPages[1];

            if (show)
            {
                EnableControls(page);
            }
            else
            {
                DisableControls(page);
            }

            btnGPRSLoad.Enabled = true;
            btnGPRSSave.Visible = show;
        }

        /// <summary>
        /// KeyPreview is set in the designer, so these shortcuts see keys before the focused
        /// control does.
        /// </summary>
        private void MainForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (m_EnableAdvanced)
            {
                if (e.Alt && e.Control && e.Shift)
                {
                    if (e.KeyValue == 72) // H
                    {
                        btnHack.Visible = !btnHack.Visible;
                        return;
                    }
                    if (e.KeyValue == 65) // A
                    {
                        m_Advanced = !m_Advanced;
                        if (m_Advanced)
                        {
                            LoadTabPage("tabProtocol");
                            LoadTabPage("tabDirect");
                            EnableGPRS(true);
                        }
                        else
                        {
                            SaveTabPage("tabProtocol");
                            SaveTabPage("tabDirect");
                            EnableGPRS(false);
                        }
                        return;
                    }
                }
            }
            if (e.Alt)
            {
                // 49 is the key code of '1', so Alt+1 selects the first tab, Alt+2 the second, and
                // so on. KeyCode, as Mono's KeyValue also holds the modifier keys.
                int numtab = (int)e.KeyCode - 49;
                // With four pages, Alt+1 to Alt+4 select them, while Alt+5 and Alt+0, which gives
                // -1, do nothing.
                if ((numtab >= 0) && (numtab < 10) && (numtab < tabctlSettings.TabPages.Count))
                {
                    tabctlSettings.SelectedIndex = numtab;
                }
            }
        }
        private void btnHack_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Empty text is allowed; non-numeric text or a value above 65535 shows a message and
        /// empties the box.
        /// </summary>
        void ValidatePort(System.Windows.Forms.TextBox box)
        {
            if (box.Text.Length == 0)
            {
                return;
            }
            int port = 0;

            if (!int.TryParse(box.Text, out port))
            {
                MessageBox.Show("Invalid port");
                box.Text = "";
                return;
            }
            if (port > 65535)
            {
                MessageBox.Show("Invalid port");
                box.Text = "";
                return;
            }
        }

        /// <summary>
        /// Empty, non-numeric or above 255 fails; any other integer passes.
        /// </summary>
        bool ValidateIPPart(string IP)
        {
            if (IP.Length == 0)
            {
                return false;
            }

            int ip = 0;

            if (!int.TryParse(IP, out ip))
            {
                return false;
            }
            if (ip > 255)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Needs exactly four '.'-separated parts that each pass ValidateIPPart, so "1.2.3" and
        /// "1.2.3.4.5" fail.
        /// </summary>
        bool ValidateIP(string IP)
        {
            if (IP.Length == 0)
            {
                return false;
            }

            string[] parts = IP.Split('.');
            if (parts.Length != 4)
            {
                return false;
            }

            if (!ValidateIPPart(parts[0]))
            {
                return false;
            }
            if (!ValidateIPPart(parts[1]))
            {
                return false;
            }
            if (!ValidateIPPart(parts[2]))
            {
                return false;
            }
            if (!ValidateIPPart(parts[3]))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Runs from txtIP_Validating. Empty is allowed, and a bad value shows a message and
        /// empties the box instead of cancelling validation, so focus still moves on.
        /// </summary>
        void ValidateIPPart(System.Windows.Forms.TextBox box)
        {
            if (box.Text.Length == 0)
            {
                return;
            }

            int ip = 0;

            if (!int.TryParse(box.Text, out ip))
            {
                MessageBox.Show("Invalid IP");
                box.Text = "";
                return;
            }
            if (ip > 255)
            {
                MessageBox.Show("Invalid IP");
                box.Text = "";
                return;
            }
        }

        private void txtIP_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ValidateIPPart((TextBox)sender);
        }

        /// <summary>
        /// Among siblings with TabStop, picks the one with the highest TabIndex below the current
        /// one, a later sibling winning a tie; with none, the current control comes back.
        /// </summary>
        Control GetPreviousControl(Control current)
        {
            int oldTabIndex = 0;
            Control next = current;
            if (current != null)
            {
                foreach (Control ctl in current.Parent.Controls)
                {
                    if (ctl.TabStop)
                    {
                        if (ctl.TabIndex < current.TabIndex)
                        {
                            if (ctl.TabIndex >= oldTabIndex)
                            {
                                next = ctl;
                                oldTabIndex = ctl.TabIndex;
                            }
                        }
                    }
                }
            }
            return next;
        }

        /// <summary>
        /// Picks the sibling with TabStop and the lowest TabIndex above the current one. On the
        /// GPRS page txtGPRSIP4 (7) leads to txtGPRSDNS11 (10), since the labels have no tab stop.
        /// </summary>
        Control GetNextControl(Control current)
        {
            int oldTabIndex = int.MaxValue;
            Control next = current;
            if (current != null)
            {
                foreach (Control ctl in current.Parent.Controls)
                {
                    if (ctl.TabStop)
                    {
                        if (ctl.TabIndex > current.TabIndex)
                        {
                            if (ctl.TabIndex <= oldTabIndex)
                            {
                                next = ctl;
                                oldTabIndex = ctl.TabIndex;
                            }
                        }
                    }
                }
            }
            return next;
        }

        /// <summary>
        /// Wired to the four GPRS IP boxes: Enter moves forward, and Ctrl with Right or Left moves
        /// forward or back through GetNextControl and GetPreviousControl.
        /// </summary>
        private void txtIP_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == 13)
            {
                Control next = GetNextControl(sender as Control);
                if (next != null)
                {
                    next.Focus();
                }
                return;
            }
            if (e.Control)
            {
                if ((int)e.KeyCode == 39) // KEY_RIGHT
                {
                    Control next = GetNextControl(sender as Control);
                    if (next != null)
                    {
                        next.Focus();
                    }
                    return;
                }
                if ((int)e.KeyCode == 37) // KEY_LEFT
                {
                    Control next = GetPreviousControl(sender as Control);
                    if (next != null)
                    {
                        next.Focus();
                    }
                    return;
                }
            }
        }

        private void IP_TextChanged(object sender, EventArgs e)
        {
            System.Windows.Forms.TextBox box = sender as System.Windows.Forms.TextBox;
            // Setting Text from code leaves the caret at the start, so loaded values do not
            // trigger the jump. Typing a third character with the caret at the end sends a Tab
            // keystroke.
            if ((box != null) && (box.Text.Length >= 3) && (box.SelectionStart >= 3))
            {
                SendKeys.Send("{TAB}");
            }
        }

        /// <summary>
        /// UpdateSerial runs before the wait starts; the GetPin that closes PinLock resets the
        /// check box to the device's value.
        /// </summary>
        private void chkLOCKSim_Click(object sender, EventArgs e)
        {
            UpdateSerial();

            ShortWaitStart(tabctlSettings);
            PinLock();
            ShortWaitEnd(tabctlSettings);
        }

        private void btnLOCKLoad_Click(object sender, EventArgs e)
        {
            UpdateSerial();

            LongWaitStart(tabctlSettings);
            EnterPin();
            LongWaitEnd(tabctlSettings);
        }

        private void btnLOCKSave_Click(object sender, EventArgs e)
        {
            UpdateSerial();

            LongWaitStart(tabctlSettings);
            ChangePin();
            LongWaitEnd(tabctlSettings);
        }

        /// <summary>
        /// Scrolls so the line just added is visible.
        /// </summary>
        void AddLog(string txt)
        {
            lstDirectLog.Items.Add(txt);

            if (lstDirectLog.Items.Count > 0)
            {
                lstDirectLog.TopIndex = lstDirectLog.Items.Count - 1;
            }
        }

        /// <summary>
        /// Sends the text under key "4;0;" with the long timeout, then keeps reading buffers while
        /// replies pass AnalyzeResponse, logging each string of each reply. A string starting with
        /// '@' stops logging the rest of that reply but not the reading. The loop ends on an empty
        /// or rejected reply, after which the port is closed.
        /// </summary>
        bool SendDirectCmd(string cmd)
        {
            AddLog(cmd);
            byte[] CMD = m_Proto.CreateCommand(NormevioProtocol.CMD_GET, "4;0;" + cmd);

            m_Serial.Timeout = NormevioSerial.SERIAL_LONG_TIMEOUT;
            m_Response = m_Serial.SendCommand(CMD, (byte)10, false);
            m_Serial.Timeout = NormevioSerial.SERIAL_TIMEOUT;

            int cnt = 0;
            while (AnalyzeResponse(m_Response))
            {
                cnt++;
                string[] strs = m_Proto.GetStringsResponseData(m_Response);
                for (int i = 0; i < strs.Length; i++)
                {
                    char res = ' ';
                    if ((strs.Length > i) && (strs[i].Length > 0))
                    {
                        res = strs[i][0];
                    }
                    if ('@' == res)
                    {
                        break;
                    }
                    AddLog(strs[i]);
                }
                m_Response = m_Serial.ReadBuffer((byte)10);
            }

            m_Serial.ClosePort();

            // Reached when no reply was accepted at all: an empty reply gets its own message,
            // ShowResponseError reports the status bytes of a longer one, and false stops a file
            // send.
            if (cnt == 0)
            {
                if (m_Response.Length == 0)
                {
                    string msg = "Error has occured:\n\tNo response from the printer.";
                    MessageBox.Show(msg);
                }
                ShowResponseError(m_Response);
                return false;
            }

            return true;
        }

        void SwitchDirectControls(bool on_off)
        {
            txtDirectCMD.Enabled = on_off;
            txtDirectFile.Enabled = on_off;
            btnDirectBrowseFile.Enabled = on_off;
            btnDirectSend.Enabled = on_off;
            btnDirectSendFile.Enabled = on_off;
        }

        /// <summary>
        /// The box is emptied before sending; empty input sends nothing.
        /// </summary>
        void SendDirectCommand()
        {
            string cmd = txtDirectCMD.Text;
            txtDirectCMD.Text = "";
            if (cmd.Length > 0)
            {
                Invalidate();
                SendDirectCmd(cmd);
            }
        }

        private void txtDirectCMD_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == 13) // ENTER
            {
                // The direct controls stay off while the command runs, and the serial session ends
                // before they come back.
                SwitchDirectControls(false);
                UpdateSerial();
                SendDirectCommand();
                SerialStop();
                SwitchDirectControls(true);
                txtDirectCMD.Focus();
            }
        }

        private void btnDirectSend_Click(object sender, EventArgs e)
        {
            SwitchDirectControls(false);
            UpdateSerial();
            SendDirectCommand();
            SerialStop();
            SwitchDirectControls(true);
            txtDirectCMD.Focus();
        }

        private void btnDirectClear_Click(object sender, EventArgs e)
        {
            lstDirectLog.Items.Clear();
        }

        private void btnDirectBrowseFile_Click(object sender, EventArgs e)
        {
            DialogResult res = openFileDlg.ShowDialog();
            if (res == System.Windows.Forms.DialogResult.OK)
            {
                txtDirectFile.Text = openFileDlg.FileName;
            }
        }

        /// <summary>
        /// Each non-empty line is sent as one direct command, and the first failed one stops the
        /// rest. The finally block closes the file and re-enables the controls even if sending
        /// throws.
        /// </summary>
        private void btnDirectSendFile_Click(object sender, EventArgs e)
        {
            UpdateSerial();

            if (File.Exists(txtDirectFile.Text))
            {
                StreamReader sr = new StreamReader(txtDirectFile.Text);
                SwitchDirectControls(false);

                try
                {
                    string line = sr.ReadLine();
                    while (line != null)
                    {
                        if (line.Length > 0)
                        {
                            // STOP if command failed
                            if (!SendDirectCmd(line)) { break; }
                        }
                        line = sr.ReadLine();
                    }
                }
                finally
                {
                    sr.Close();
                    SwitchDirectControls(true);
                }
            }
            else
            {
                MessageBox.Show("File does not exist.");
            }
            SerialStop();
        }

        private void lstDirectLog_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control)
            {
                if ((e.KeyValue == 67) || (e.KeyValue == 99)) // C or c
                {
                    // Copy
                    string line = "";
                    // Each selected line is followed by CR LF, including the last one.
                    foreach (string s in lstDirectLog.SelectedItems)
                    {
                        if (s != null)
                        {
                            line += s + "\r\n";
                        }
                    }
                    Clipboard.SetDataObject(line);
                }
            }
        }

        private void tabctlSettings_SelectedIndexChanged(object sender, EventArgs e)
        {
            System.Windows.Forms.TabControl ctl = sender as System.Windows.Forms.TabControl;
            // Position 0 gives 83 and position 1 gives 212. The height changes the tab area and
            // with it the log panel that fills the rest of the window.
            if ((ctl != null) && m_TabHeights.Length >= ctl.SelectedIndex)
            {
                ctl.Height = m_TabHeights[ctl.SelectedIndex];
            }
        }

        private void tabctlSettings_Selecting(object sender, TabControlCancelEventArgs e)
        {
            TabControl ctl = sender as TabControl;
            if (ctl != null)
            {
                TabPage page = ctl.TabPages[ctl.SelectedIndex];
                if (page != null)
                {
                    // Selection is refused while the page at SelectedIndex carries the 555 mark
                    // from DisableTabPage.
                    if ((page.Tag != null) && (555 == (int)page.Tag))
                    {
                        e.Cancel = true;
                    }
                }
            }
        }

        private void btnHTTPLoad_Click(object sender, EventArgs e)
        {
            ShortWaitStart(tabctlSettings);
            ClrMsg();

            UpdateSerial();
            if (!GetAllHTTPSettings())
            {
                ShowError("HTTP Settings load failed!");
                ShortWaitEnd(tabctlSettings);
                return;
            }

            ShowMessage("HTTP Settings loaded successfully.");

            ShortWaitEnd(tabctlSettings);
        }

        private void btnHTTPSave_Click(object sender, EventArgs e)
        {
            ShortWaitStart(tabctlSettings);

            ClrMsg();

            UpdateSerial();
            if (!SetAllHTTPSettings())
            {
                ShowError("HTTP Settings save failed!");
                ShortWaitEnd(tabctlSettings);
                return;
            }

            // Reloads after saving so the boxes show what the device now reports; the result of
            // the load is not checked.
            GetAllHTTPSettings();
            ShowMessage("HTTP Settings saved successfully.");

            ShortWaitEnd(tabctlSettings);
        }

        public string GetAttribute(XmlNode node, string attr_name)
        {
            string ret = "";

            if (node != null)
            {
                XmlAttribute attr = node.Attributes[attr_name];
                if (attr != null)
                {
                    ret = attr.Value;
                }
            }
            return ret;
        }

        /// <summary>
        /// Searches all nested controls of this form by Name, including the page moved in from
        /// m_ParametersForm, and returns the first match or null.
        /// </summary>
        Control FindControl(string name)
        {
            Control ret = null;
            Control[] ctls = this.Controls.Find(name, true);
            if (ctls.Length > 0)
            {
                ret = ctls[0];
            }

            return ret;
        }

        /// <summary>
        /// The relative file name is resolved against the current directory. Each preset adds its
        /// name attribute to the combo box named by its combo attribute, and presets naming no
        /// existing control are skipped.
        /// </summary>
        void LoadPresets(string FileName)
        {
            if (System.IO.File.Exists(FileName))
            {
                m_Presets.Load(FileName);
                if (m_Presets != null)
                {
                    XmlNodeList presets = m_Presets.SelectNodes("/presets/preset");

                    foreach (XmlNode node in presets)
                    {
                        string text = GetAttribute(node, "name");
                        string ctl_name = GetAttribute(node, "combo");

                        Control ctl = FindControl(ctl_name);
                        if (ctl != null)
                        {
                            ComboBox cmb = ctl as ComboBox;
                            cmb.Items.Add(text);
                        }
                    }
                }
            }
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            LoadPresets("Presets.xml");
            // Presets load before ReadSettings, which ends by writing the INI back.
            ReadSettings();
        }

        /// <summary>
        /// Selects value when an item's text equals it; with no match, or a null combo, the
        /// selection is unchanged.
        /// </summary>
        public void ComboSelect(ComboBox cmb, string value)
        {
            if (cmb != null)
            {
                string item_str = "";
                foreach (object item in cmb.Items)
                {
                    item_str = item.ToString();
                    if (item_str.Equals(value))
                    {
                        cmb.SelectedItem = value;
                    }
                }
            }
        }

        void DoPreset(ComboBox combo)
        {
            if (combo != null)
            {
                string value = combo.SelectedItem as string;
                string name = combo.Name;

                if (m_Presets != null)
                {
                    // A value containing an apostrophe is quoted with double quotes so that the
                    // XPath literal stays closed, so A'B becomes @name="A'B".
                    string quote = (value != null && value.IndexOf('\'') >= 0) ? "\"" : "'";
                    XmlNode presets = m_Presets.SelectSingleNode("/presets/preset[@combo='" + name + "' and @name=" + quote + value + quote + "]");
                    if (presets != null)
                    {
                        // Each child element is named after a target control. With a drop
                        // attribute it selects that item in a combo box; otherwise a text box
                        // receives the text attribute, or "" when it is missing.
                        foreach (XmlNode node in presets.ChildNodes)
                        {
                            string ctl_name = node.Name;
                            Control ctl = FindControl(ctl_name);
                            ComboBox ctl_combo = ctl as ComboBox;
                            TextBox ctl_text = ctl as TextBox;

                            string text = GetAttribute(node, "text");
                            string cmbvalue = GetAttribute(node, "drop");

                            if (node.Attributes["drop"] != null)
                            {
                                ComboSelect(ctl_combo, cmbvalue);
                            }
                            else if (ctl_text != null)
                            {
                                ctl_text.Text = text;
                            }
                        }
                    }
                }
            }
        }

        private void cmbFTPPresets_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox cmb = sender as ComboBox;
            DoPreset(cmb);
        }

        private void cmbGPRSPresets_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox cmb = sender as ComboBox;
            DoPreset(cmb);
        }

        /// <summary>
        /// The port is configured here but not opened. If Show throws, as it does for a window that
        /// was closed and disposed, a new ParametersForm is built and its own tabSignal page
        /// removed, leaving only the status page already moved into this window.
        /// </summary>
        private void btnExternal_Click(object sender, EventArgs e)
        {
            m_Serial.Close();
            m_Serial.PortName = cmbPort.Text;
            m_Serial.BaudRate = int.Parse(cmbSpeed.Text);
            if (!m_ParametersForm.Visible)
            {
                try
                {
                    m_ParametersForm.m_Serial = m_Serial;
                    m_ParametersForm.m_Parent = this;
                    m_ParametersForm.Show(this);
                }
                catch
                {
                    m_ParametersForm = new ParametersForm();
                    m_ParametersForm.m_Serial = m_Serial;
                    m_ParametersForm.m_Parent = this;
                    TabPage page = m_ParametersForm.tabMain.TabPages["tabSignal"];
                    if (page != null)
                    {
                        m_ParametersForm.tabMain.TabPages.Remove(page);
                    }
                    m_ParametersForm.Show(this);
                }
            }
            else
            {
                m_ParametersForm.WindowState = FormWindowState.Normal;
                m_ParametersForm.BringToFront();
            }
        }

        private void btnLOCKRefresh_Click(object sender, EventArgs e)
        {
            bool ok = false;

            UpdateSerial();

            // The result is reported only after the wait ends and the controls are enabled again.
            LongWaitStart(tabctlSettings);
            ok = GetPin();
            LongWaitEnd(tabctlSettings);

            if (ok)
            {
                ShowMessage("PIN refreshed.");
            }
            else
            {
                ShowError("PIN refresh failed.");
            }
        }

        private void cmbHTTPPresets_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox cmb = sender as ComboBox;
            DoPreset(cmb);
        }

        /// <summary>
        /// Requests the buffer numbered in txtDirectBuffNo under key "4;D;", reads it with Timeout
        /// 2000 and writes non-empty data to dump.bin in the current directory; the session is then
        /// ended and the port closed.
        /// </summary>
        private void btnDirectGetBuffer_Click(object sender, EventArgs e)
        {
            byte[] CMD = m_Proto.CreateCommand(NormevioProtocol.CMD_GET, "4;D;" + txtDirectBuffNo.Text + ";");
            UpdateSerial();
            if (m_Serial.SendCommand(CMD))
            {
                m_Serial.Timeout = 2000;
                byte[] res = m_Serial.ReadBuffer();
                m_Serial.Timeout = NormevioSerial.SERIAL_TIMEOUT;
                if (res.Length > 0)
                {
                    File.WriteAllBytes("dump.bin", res);
                    MessageBox.Show("dump.bin written");
                }
            }

            m_Serial.EndCommunication();
            m_Serial.ClosePort();
        }

        private void btnCMDTmp_Click(object sender, EventArgs e)
        {
            byte[] CMD = m_Proto.CreateCommand(NormevioProtocol.CMD_GET, "9;");
            UpdateSerial();
            StartRedraw();
            m_Response = SendCommand(CMD, (byte)10);
            StartRedraw();
        }

        /// <summary>
        /// Sends key "4;I;" and reports either outcome in a dialog.
        /// </summary>
        private void btnInteractive_Click(object sender, EventArgs e)
        {
            ShortWaitStart(tabctlSettings);
            UpdateSerial();
            byte[] CMD = m_Proto.CreateCommand(NormevioProtocol.CMD_GET, "4;I;");
            m_Response = SendCommand(CMD, (byte)10);
            if (!AnalyzeResponse(m_Response))
            {
                MessageBox.Show("Error entering interactive mode");
            }
            else
            {
                MessageBox.Show("Successfully entered interactive mode");
            }
            ShortWaitEnd(tabctlSettings);
        }

        /// <summary>
        /// Sends key "4;3;"; only a rejected reply is reported.
        /// </summary>
        private void btnSend_Click(object sender, EventArgs e)
        {
            ShortWaitStart(tabctlSettings);
            UpdateSerial();
            byte[] CMD = m_Proto.CreateCommand(NormevioProtocol.CMD_GET, "4;3;");
            m_Response = SendCommand(CMD, (byte)10);
            if (!AnalyzeResponse(m_Response))
            {
                MessageBox.Show("Error sending");
            }
            ShortWaitEnd(tabctlSettings);
        }

        /// <summary>
        /// Only digits 0-9 and control characters such as Backspace reach the box. A digit typed
        /// while the box already holds two or more characters moves focus to the next tab stop,
        /// wrapping through the container tree.
        /// </summary>
        private void IP_KeyPress(object sender, KeyPressEventArgs e)
        {
            System.Windows.Forms.TextBox box = sender as System.Windows.Forms.TextBox;

            int key = e.KeyChar;
            bool ok = false;
            if ((key >= 48) && (key <= 57))
            {
                ok = true;
            }

            e.Handled = !ok;
            if (key < 32)
            {
                e.Handled = false;
            }

            if (ok && (box != null) && (box.Text.Length >= 2))
            {
                SelectNextControl(box, true, true, true, true);
            }
        }

        /// <summary>
        /// Left and Right move focus whatever the caret position.
        /// </summary>
        private void IP_KeyDown(object sender, KeyEventArgs e)
        {
            TextBox txtBox = sender as TextBox;
            if (e.KeyValue == 39) // KEY_RIGHT
            {
                SelectNextControl(txtBox, true, true, true, true);
            }
            if (e.KeyValue == 37) // KEY_LEFT
            {
                SelectNextControl(txtBox, false, true, true, true);
            }
        }

        /// <summary>
        /// The Save button is visible only after EnableGPRS(true).
        /// </summary>
        private void btnGPRSSave_Click(object sender, EventArgs e)
        {
            ShortWaitStart(tabctlSettings);
            ClrMsg();

            UpdateSerial();
            if (!SetGPRSSettings())
            {
                ShowError("GPRS Settings save failed!");
                ShortWaitEnd(tabctlSettings);
                return;
            }

            ShowMessage("GPRS Settings saved successfully.");

            ShortWaitEnd(tabctlSettings);
        }
    }
}
