namespace GPRSControl
{
    partial class ParametersForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tabMain = new System.Windows.Forms.TabControl();
            this.tabDateTime = new System.Windows.Forms.TabPage();
            this.txtSS = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtMIN = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtHH = new System.Windows.Forms.TextBox();
            this.txtYYYY = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtMM = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtDD = new System.Windows.Forms.TextBox();
            this.btnDTPC = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tabComSpeed = new System.Windows.Forms.TabPage();
            this.cmbECRSpeed = new System.Windows.Forms.ComboBox();
            this.cmbPCSpeed = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.tabSoftReset = new System.Windows.Forms.TabPage();
            this.btnSoftReset = new System.Windows.Forms.Button();
            this.txtSoftResetPwd = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.tabSignal = new System.Windows.Forms.TabPage();
            this.btnRefreshStatus = new System.Windows.Forms.Button();
            this.lblTaskID = new System.Windows.Forms.Label();
            this.lblFMNo = new System.Windows.Forms.Label();
            this.lblSN = new System.Windows.Forms.Label();
            this.lblRegNo = new System.Windows.Forms.Label();
            this.lblLastErr = new System.Windows.Forms.Label();
            this.lblConn = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.lblStatusText = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.lblSignalStrength = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.tabTasks = new System.Windows.Forms.TabPage();
            this.txtTasks = new System.Windows.Forms.TextBox();
            this.lblTaskZ = new System.Windows.Forms.Label();
            this.lblTaskX = new System.Windows.Forms.Label();
            this.tabSim = new System.Windows.Forms.TabPage();
            this.lblMSIDN = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.lblIMSI = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.btnRemoteLoad = new System.Windows.Forms.Button();
            this.btnRemoteSave = new System.Windows.Forms.Button();
            this.tabMain.SuspendLayout();
            this.tabDateTime.SuspendLayout();
            this.tabComSpeed.SuspendLayout();
            this.tabSoftReset.SuspendLayout();
            this.tabSignal.SuspendLayout();
            this.tabTasks.SuspendLayout();
            this.tabSim.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabMain
            // 
            this.tabMain.Controls.Add(this.tabDateTime);
            this.tabMain.Controls.Add(this.tabComSpeed);
            this.tabMain.Controls.Add(this.tabSoftReset);
            this.tabMain.Controls.Add(this.tabSignal);
            this.tabMain.Controls.Add(this.tabTasks);
            this.tabMain.Controls.Add(this.tabSim);
            this.tabMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabMain.Location = new System.Drawing.Point(0, 0);
            this.tabMain.Name = "tabMain";
            this.tabMain.SelectedIndex = 0;
            this.tabMain.Size = new System.Drawing.Size(413, 129);
            this.tabMain.TabIndex = 0;
            // 
            // tabDateTime
            // 
            this.tabDateTime.Controls.Add(this.txtSS);
            this.tabDateTime.Controls.Add(this.label5);
            this.tabDateTime.Controls.Add(this.txtMIN);
            this.tabDateTime.Controls.Add(this.label6);
            this.tabDateTime.Controls.Add(this.txtHH);
            this.tabDateTime.Controls.Add(this.txtYYYY);
            this.tabDateTime.Controls.Add(this.label4);
            this.tabDateTime.Controls.Add(this.txtMM);
            this.tabDateTime.Controls.Add(this.label3);
            this.tabDateTime.Controls.Add(this.txtDD);
            this.tabDateTime.Controls.Add(this.btnDTPC);
            this.tabDateTime.Controls.Add(this.label2);
            this.tabDateTime.Controls.Add(this.label1);
            this.tabDateTime.Location = new System.Drawing.Point(4, 22);
            this.tabDateTime.Name = "tabDateTime";
            this.tabDateTime.Padding = new System.Windows.Forms.Padding(3);
            this.tabDateTime.Size = new System.Drawing.Size(405, 103);
            this.tabDateTime.TabIndex = 0;
            this.tabDateTime.Text = "1. Date/Time";
            this.tabDateTime.UseVisualStyleBackColor = true;
            // 
            // txtSS
            // 
            this.txtSS.Location = new System.Drawing.Point(200, 27);
            this.txtSS.Name = "txtSS";
            this.txtSS.Size = new System.Drawing.Size(28, 20);
            this.txtSS.TabIndex = 63;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(186, 31);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(10, 13);
            this.label5.TabIndex = 62;
            this.label5.Text = ":";
            // 
            // txtMIN
            // 
            this.txtMIN.Location = new System.Drawing.Point(153, 27);
            this.txtMIN.Name = "txtMIN";
            this.txtMIN.Size = new System.Drawing.Size(28, 20);
            this.txtMIN.TabIndex = 61;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(138, 31);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(10, 13);
            this.label6.TabIndex = 60;
            this.label6.Text = ":";
            // 
            // txtHH
            // 
            this.txtHH.Location = new System.Drawing.Point(106, 27);
            this.txtHH.Name = "txtHH";
            this.txtHH.Size = new System.Drawing.Size(28, 20);
            this.txtHH.TabIndex = 59;
            // 
            // txtYYYY
            // 
            this.txtYYYY.Location = new System.Drawing.Point(200, 3);
            this.txtYYYY.Name = "txtYYYY";
            this.txtYYYY.Size = new System.Drawing.Size(57, 20);
            this.txtYYYY.TabIndex = 58;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(185, 7);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(12, 13);
            this.label4.TabIndex = 57;
            this.label4.Text = "/";
            // 
            // txtMM
            // 
            this.txtMM.Location = new System.Drawing.Point(153, 3);
            this.txtMM.Name = "txtMM";
            this.txtMM.Size = new System.Drawing.Size(28, 20);
            this.txtMM.TabIndex = 56;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(137, 7);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(12, 13);
            this.label3.TabIndex = 55;
            this.label3.Text = "/";
            // 
            // txtDD
            // 
            this.txtDD.Location = new System.Drawing.Point(106, 3);
            this.txtDD.Name = "txtDD";
            this.txtDD.Size = new System.Drawing.Size(28, 20);
            this.txtDD.TabIndex = 53;
            // 
            // btnDTPC
            // 
            this.btnDTPC.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDTPC.Location = new System.Drawing.Point(293, 83);
            this.btnDTPC.Name = "btnDTPC";
            this.btnDTPC.Size = new System.Drawing.Size(112, 20);
            this.btnDTPC.TabIndex = 52;
            this.btnDTPC.Text = "Date/Time from PC";
            this.btnDTPC.UseVisualStyleBackColor = true;
            this.btnDTPC.Click += new System.EventHandler(this.btnDTPC_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(1, 30);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(89, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Time (hh:mm:ss): ";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(1, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Date (dd/mm/yyyy):";
            // 
            // tabComSpeed
            // 
            this.tabComSpeed.Controls.Add(this.cmbECRSpeed);
            this.tabComSpeed.Controls.Add(this.cmbPCSpeed);
            this.tabComSpeed.Controls.Add(this.label7);
            this.tabComSpeed.Controls.Add(this.label8);
            this.tabComSpeed.Location = new System.Drawing.Point(4, 22);
            this.tabComSpeed.Name = "tabComSpeed";
            this.tabComSpeed.Padding = new System.Windows.Forms.Padding(3);
            this.tabComSpeed.Size = new System.Drawing.Size(405, 103);
            this.tabComSpeed.TabIndex = 1;
            this.tabComSpeed.Text = "2. COM Speed";
            this.tabComSpeed.UseVisualStyleBackColor = true;
            // 
            // cmbECRSpeed
            // 
            this.cmbECRSpeed.FormattingEnabled = true;
            this.cmbECRSpeed.Items.AddRange(new object[] {
            "",
            "9600",
            "19200",
            "38400",
            "57600",
            "115200"});
            this.cmbECRSpeed.Location = new System.Drawing.Point(110, 27);
            this.cmbECRSpeed.Name = "cmbECRSpeed";
            this.cmbECRSpeed.Size = new System.Drawing.Size(108, 21);
            this.cmbECRSpeed.TabIndex = 65;
            // 
            // cmbPCSpeed
            // 
            this.cmbPCSpeed.FormattingEnabled = true;
            this.cmbPCSpeed.Items.AddRange(new object[] {
            "",
            "9600",
            "19200",
            "38400",
            "57600",
            "115200"});
            this.cmbPCSpeed.Location = new System.Drawing.Point(110, 3);
            this.cmbPCSpeed.Name = "cmbPCSpeed";
            this.cmbPCSpeed.Size = new System.Drawing.Size(108, 21);
            this.cmbPCSpeed.TabIndex = 64;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(1, 30);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(111, 13);
            this.label7.TabIndex = 61;
            this.label7.Text = "ECR interface speed: ";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(1, 6);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(100, 13);
            this.label8.TabIndex = 60;
            this.label8.Text = "PC interface speed:";
            // 
            // tabSoftReset
            // 
            this.tabSoftReset.Controls.Add(this.btnSoftReset);
            this.tabSoftReset.Controls.Add(this.txtSoftResetPwd);
            this.tabSoftReset.Controls.Add(this.label9);
            this.tabSoftReset.Location = new System.Drawing.Point(4, 22);
            this.tabSoftReset.Name = "tabSoftReset";
            this.tabSoftReset.Size = new System.Drawing.Size(405, 103);
            this.tabSoftReset.TabIndex = 2;
            this.tabSoftReset.Text = "3. Software Reset";
            this.tabSoftReset.UseVisualStyleBackColor = true;
            // 
            // btnSoftReset
            // 
            this.btnSoftReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSoftReset.Location = new System.Drawing.Point(351, 83);
            this.btnSoftReset.Name = "btnSoftReset";
            this.btnSoftReset.Size = new System.Drawing.Size(54, 20);
            this.btnSoftReset.TabIndex = 56;
            this.btnSoftReset.Text = "Reset";
            this.btnSoftReset.UseVisualStyleBackColor = true;
            this.btnSoftReset.Click += new System.EventHandler(this.btnSoftReset_Click);
            // 
            // txtSoftResetPwd
            // 
            this.txtSoftResetPwd.Location = new System.Drawing.Point(59, 3);
            this.txtSoftResetPwd.Name = "txtSoftResetPwd";
            this.txtSoftResetPwd.PasswordChar = '*';
            this.txtSoftResetPwd.Size = new System.Drawing.Size(78, 20);
            this.txtSoftResetPwd.TabIndex = 55;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(1, 6);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(56, 13);
            this.label9.TabIndex = 54;
            this.label9.Text = "Password:";
            // 
            // tabSignal
            // 
            this.tabSignal.Controls.Add(this.btnRefreshStatus);
            this.tabSignal.Controls.Add(this.lblTaskID);
            this.tabSignal.Controls.Add(this.lblFMNo);
            this.tabSignal.Controls.Add(this.lblSN);
            this.tabSignal.Controls.Add(this.lblRegNo);
            this.tabSignal.Controls.Add(this.lblLastErr);
            this.tabSignal.Controls.Add(this.lblConn);
            this.tabSignal.Controls.Add(this.label17);
            this.tabSignal.Controls.Add(this.label14);
            this.tabSignal.Controls.Add(this.label15);
            this.tabSignal.Controls.Add(this.label16);
            this.tabSignal.Controls.Add(this.label13);
            this.tabSignal.Controls.Add(this.label12);
            this.tabSignal.Controls.Add(this.lblStatusText);
            this.tabSignal.Controls.Add(this.label11);
            this.tabSignal.Controls.Add(this.lblSignalStrength);
            this.tabSignal.Controls.Add(this.label10);
            this.tabSignal.Location = new System.Drawing.Point(4, 22);
            this.tabSignal.Name = "tabSignal";
            this.tabSignal.Size = new System.Drawing.Size(405, 103);
            this.tabSignal.TabIndex = 3;
            this.tabSignal.Text = "4. Status";
            this.tabSignal.UseVisualStyleBackColor = true;
            // 
            // btnRefreshStatus
            // 
            this.btnRefreshStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRefreshStatus.Location = new System.Drawing.Point(329, 69);
            this.btnRefreshStatus.Name = "btnRefreshStatus";
            this.btnRefreshStatus.Size = new System.Drawing.Size(77, 20);
            this.btnRefreshStatus.TabIndex = 77;
            this.btnRefreshStatus.Text = "Refresh";
            this.btnRefreshStatus.UseVisualStyleBackColor = true;
            this.btnRefreshStatus.Visible = false;
            this.btnRefreshStatus.Click += new System.EventHandler(this.btnRefreshStatus_Click);
            // 
            // lblTaskID
            // 
            this.lblTaskID.AutoSize = true;
            this.lblTaskID.Location = new System.Drawing.Point(260, 73);
            this.lblTaskID.Name = "lblTaskID";
            this.lblTaskID.Size = new System.Drawing.Size(40, 13);
            this.lblTaskID.TabIndex = 76;
            this.lblTaskID.Text = "           ";
            // 
            // lblFMNo
            // 
            this.lblFMNo.AutoSize = true;
            this.lblFMNo.Location = new System.Drawing.Point(260, 50);
            this.lblFMNo.Name = "lblFMNo";
            this.lblFMNo.Size = new System.Drawing.Size(40, 13);
            this.lblFMNo.TabIndex = 75;
            this.lblFMNo.Text = "           ";
            // 
            // lblSN
            // 
            this.lblSN.AutoSize = true;
            this.lblSN.Location = new System.Drawing.Point(260, 27);
            this.lblSN.Name = "lblSN";
            this.lblSN.Size = new System.Drawing.Size(40, 13);
            this.lblSN.TabIndex = 74;
            this.lblSN.Text = "           ";
            // 
            // lblRegNo
            // 
            this.lblRegNo.AutoSize = true;
            this.lblRegNo.Location = new System.Drawing.Point(260, 6);
            this.lblRegNo.Name = "lblRegNo";
            this.lblRegNo.Size = new System.Drawing.Size(40, 13);
            this.lblRegNo.TabIndex = 73;
            this.lblRegNo.Text = "           ";
            // 
            // lblLastErr
            // 
            this.lblLastErr.AutoSize = true;
            this.lblLastErr.Location = new System.Drawing.Point(82, 73);
            this.lblLastErr.Name = "lblLastErr";
            this.lblLastErr.Size = new System.Drawing.Size(40, 13);
            this.lblLastErr.TabIndex = 72;
            this.lblLastErr.Text = "           ";
            // 
            // lblConn
            // 
            this.lblConn.AutoSize = true;
            this.lblConn.Location = new System.Drawing.Point(82, 50);
            this.lblConn.Name = "lblConn";
            this.lblConn.Size = new System.Drawing.Size(40, 13);
            this.lblConn.TabIndex = 71;
            this.lblConn.Text = "           ";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(212, 73);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(48, 13);
            this.label17.TabIndex = 70;
            this.label17.Text = "Task ID:";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(212, 50);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(42, 13);
            this.label14.TabIndex = 69;
            this.label14.Text = "FM No:";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(212, 27);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(25, 13);
            this.label15.TabIndex = 68;
            this.label15.Text = "SN:";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(212, 5);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(47, 13);
            this.label16.TabIndex = 67;
            this.label16.Text = "Reg No:";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(3, 73);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(54, 13);
            this.label13.TabIndex = 66;
            this.label13.Text = "Last error:";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(3, 50);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(64, 13);
            this.label12.TabIndex = 65;
            this.label12.Text = "Connection:";
            // 
            // lblStatusText
            // 
            this.lblStatusText.AutoSize = true;
            this.lblStatusText.Location = new System.Drawing.Point(82, 28);
            this.lblStatusText.Name = "lblStatusText";
            this.lblStatusText.Size = new System.Drawing.Size(40, 13);
            this.lblStatusText.TabIndex = 64;
            this.lblStatusText.Text = "           ";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(3, 28);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(40, 13);
            this.label11.TabIndex = 63;
            this.label11.Text = "Status:";
            // 
            // lblSignalStrength
            // 
            this.lblSignalStrength.AutoSize = true;
            this.lblSignalStrength.Location = new System.Drawing.Point(82, 6);
            this.lblSignalStrength.Name = "lblSignalStrength";
            this.lblSignalStrength.Size = new System.Drawing.Size(40, 13);
            this.lblSignalStrength.TabIndex = 62;
            this.lblSignalStrength.Text = "           ";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(3, 6);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(82, 13);
            this.label10.TabIndex = 61;
            this.label10.Text = "Signal Strength:";
            // 
            // tabTasks
            // 
            this.tabTasks.Controls.Add(this.txtTasks);
            this.tabTasks.Controls.Add(this.lblTaskZ);
            this.tabTasks.Controls.Add(this.lblTaskX);
            this.tabTasks.Location = new System.Drawing.Point(4, 22);
            this.tabTasks.Name = "tabTasks";
            this.tabTasks.Size = new System.Drawing.Size(405, 103);
            this.tabTasks.TabIndex = 4;
            this.tabTasks.Text = "5. tasks";
            this.tabTasks.UseVisualStyleBackColor = true;
            // 
            // txtTasks
            // 
            this.txtTasks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtTasks.Location = new System.Drawing.Point(0, 0);
            this.txtTasks.Multiline = true;
            this.txtTasks.Name = "txtTasks";
            this.txtTasks.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtTasks.Size = new System.Drawing.Size(405, 103);
            this.txtTasks.TabIndex = 3;
            // 
            // lblTaskZ
            // 
            this.lblTaskZ.AutoSize = true;
            this.lblTaskZ.Location = new System.Drawing.Point(333, 10);
            this.lblTaskZ.Name = "lblTaskZ";
            this.lblTaskZ.Size = new System.Drawing.Size(40, 13);
            this.lblTaskZ.TabIndex = 1;
            this.lblTaskZ.Text = "           ";
            this.lblTaskZ.Visible = false;
            // 
            // lblTaskX
            // 
            this.lblTaskX.AutoSize = true;
            this.lblTaskX.Location = new System.Drawing.Point(333, 31);
            this.lblTaskX.Name = "lblTaskX";
            this.lblTaskX.Size = new System.Drawing.Size(40, 13);
            this.lblTaskX.TabIndex = 0;
            this.lblTaskX.Text = "           ";
            this.lblTaskX.Visible = false;
            // 
            // tabSim
            // 
            this.tabSim.Controls.Add(this.lblMSIDN);
            this.tabSim.Controls.Add(this.label19);
            this.tabSim.Controls.Add(this.lblIMSI);
            this.tabSim.Controls.Add(this.label21);
            this.tabSim.Location = new System.Drawing.Point(4, 22);
            this.tabSim.Name = "tabSim";
            this.tabSim.Size = new System.Drawing.Size(405, 103);
            this.tabSim.TabIndex = 5;
            this.tabSim.Text = "6. SIM";
            this.tabSim.UseVisualStyleBackColor = true;
            // 
            // lblMSIDN
            // 
            this.lblMSIDN.AutoSize = true;
            this.lblMSIDN.Location = new System.Drawing.Point(54, 28);
            this.lblMSIDN.Name = "lblMSIDN";
            this.lblMSIDN.Size = new System.Drawing.Size(40, 13);
            this.lblMSIDN.TabIndex = 68;
            this.lblMSIDN.Text = "           ";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(3, 28);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(45, 13);
            this.label19.TabIndex = 67;
            this.label19.Text = "MSIDN:";
            // 
            // lblIMSI
            // 
            this.lblIMSI.AutoSize = true;
            this.lblIMSI.Location = new System.Drawing.Point(54, 6);
            this.lblIMSI.Name = "lblIMSI";
            this.lblIMSI.Size = new System.Drawing.Size(40, 13);
            this.lblIMSI.TabIndex = 66;
            this.lblIMSI.Text = "           ";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(3, 6);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(32, 13);
            this.label21.TabIndex = 65;
            this.label21.Text = "IMSI:";
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.btnRemoteLoad);
            this.pnlBottom.Controls.Add(this.btnRemoteSave);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 129);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(413, 36);
            this.pnlBottom.TabIndex = 1;
            // 
            // btnRemoteLoad
            // 
            this.btnRemoteLoad.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRemoteLoad.Location = new System.Drawing.Point(373, 12);
            this.btnRemoteLoad.Name = "btnRemoteLoad";
            this.btnRemoteLoad.Size = new System.Drawing.Size(40, 20);
            this.btnRemoteLoad.TabIndex = 52;
            this.btnRemoteLoad.Text = "Load";
            this.btnRemoteLoad.UseVisualStyleBackColor = true;
            this.btnRemoteLoad.Click += new System.EventHandler(this.btnRemoteLoad_Click);
            // 
            // btnRemoteSave
            // 
            this.btnRemoteSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRemoteSave.Location = new System.Drawing.Point(327, 12);
            this.btnRemoteSave.Name = "btnRemoteSave";
            this.btnRemoteSave.Size = new System.Drawing.Size(40, 20);
            this.btnRemoteSave.TabIndex = 51;
            this.btnRemoteSave.Text = "Save";
            this.btnRemoteSave.UseVisualStyleBackColor = true;
            this.btnRemoteSave.Click += new System.EventHandler(this.btnRemoteSave_Click);
            // 
            // ParametersForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(413, 165);
            this.Controls.Add(this.tabMain);
            this.Controls.Add(this.pnlBottom);
            this.Name = "ParametersForm";
            this.ShowInTaskbar = false;
            this.Text = "ParametersForm";
            this.Load += new System.EventHandler(this.ParametersForm_Load);
            this.tabMain.ResumeLayout(false);
            this.tabDateTime.ResumeLayout(false);
            this.tabDateTime.PerformLayout();
            this.tabComSpeed.ResumeLayout(false);
            this.tabComSpeed.PerformLayout();
            this.tabSoftReset.ResumeLayout(false);
            this.tabSoftReset.PerformLayout();
            this.tabSignal.ResumeLayout(false);
            this.tabSignal.PerformLayout();
            this.tabTasks.ResumeLayout(false);
            this.tabTasks.PerformLayout();
            this.tabSim.ResumeLayout(false);
            this.tabSim.PerformLayout();
            this.pnlBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TabPage tabDateTime;
        private System.Windows.Forms.TabPage tabComSpeed;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.Button btnRemoteLoad;
        private System.Windows.Forms.Button btnRemoteSave;
        private System.Windows.Forms.Button btnDTPC;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtDD;
        private System.Windows.Forms.TextBox txtSS;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtMIN;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtHH;
        private System.Windows.Forms.TextBox txtYYYY;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtMM;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox cmbECRSpeed;
        private System.Windows.Forms.ComboBox cmbPCSpeed;
        private System.Windows.Forms.TabPage tabSoftReset;
        private System.Windows.Forms.Button btnSoftReset;
        private System.Windows.Forms.TextBox txtSoftResetPwd;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TabPage tabSignal;
        private System.Windows.Forms.Label lblSignalStrength;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label lblStatusText;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label lblTaskID;
        private System.Windows.Forms.Label lblFMNo;
        private System.Windows.Forms.Label lblSN;
        private System.Windows.Forms.Label lblRegNo;
        private System.Windows.Forms.Label lblLastErr;
        private System.Windows.Forms.Label lblConn;
        private System.Windows.Forms.TabPage tabTasks;
        private System.Windows.Forms.Label lblTaskX;
        private System.Windows.Forms.Label lblTaskZ;
        private System.Windows.Forms.TextBox txtTasks;
        private System.Windows.Forms.TabPage tabSim;
        private System.Windows.Forms.Label lblMSIDN;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label lblIMSI;
        private System.Windows.Forms.Label label21;
        public System.Windows.Forms.TabControl tabMain;
        private System.Windows.Forms.Button btnRefreshStatus;
    }
}
