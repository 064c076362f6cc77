namespace WelnoRa
{
    partial class SettingsForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsForm));
            this.BtnSave = new System.Windows.Forms.Button();
            this.LabelLauncherVersion = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.GrpSecondaryCredentials = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.TxtSecondaryPass = new System.Windows.Forms.TextBox();
            this.TxtSecondaryUsername = new System.Windows.Forms.TextBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.ChkRfid = new System.Windows.Forms.CheckBox();
            this.ChkFingerprint = new System.Windows.Forms.CheckBox();
            this.grpCredentials1 = new System.Windows.Forms.GroupBox();
            this.Label2 = new System.Windows.Forms.Label();
            this.Label1 = new System.Windows.Forms.Label();
            this.TxtPass = new System.Windows.Forms.TextBox();
            this.TxtUsername = new System.Windows.Forms.TextBox();
            this.GroupBox1 = new System.Windows.Forms.GroupBox();
            this.ChkCombiAccount = new System.Windows.Forms.CheckBox();
            this.ChkPrinterWorkaround = new System.Windows.Forms.CheckBox();
            this.ChkAutoCalibrate = new System.Windows.Forms.CheckBox();
            this.ChkMultiInstance = new System.Windows.Forms.CheckBox();
            this.TxtAlternativeUrl = new System.Windows.Forms.TextBox();
            this.ChkAlternativeUrl = new System.Windows.Forms.CheckBox();
            this.ChkNewProfile = new System.Windows.Forms.CheckBox();
            this.ChkKiosk = new System.Windows.Forms.CheckBox();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.BtnSwitchPrinters = new System.Windows.Forms.Button();
            this.BtnConfigurePrinter = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.LabelNextCalibration = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.BtnCalibrate = new System.Windows.Forms.Button();
            this.LabelLastCalibration = new System.Windows.Forms.Label();
            this.lblLastCalibration = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.BtnCleanup = new System.Windows.Forms.Button();
            this.LabelFreeDiskSpace = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.GrpSecondaryCredentials.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.grpCredentials1.SuspendLayout();
            this.GroupBox1.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // BtnSave
            // 
            this.BtnSave.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BtnSave.Location = new System.Drawing.Point(783, 388);
            this.BtnSave.Name = "BtnSave";
            this.BtnSave.Size = new System.Drawing.Size(144, 34);
            this.BtnSave.TabIndex = 15;
            this.BtnSave.Text = "Save && close";
            this.BtnSave.UseVisualStyleBackColor = true;
            this.BtnSave.Click += new System.EventHandler(this.BtnSave_Click);
            // 
            // LabelLauncherVersion
            // 
            this.LabelLauncherVersion.AutoSize = true;
            this.LabelLauncherVersion.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelLauncherVersion.Location = new System.Drawing.Point(158, 398);
            this.LabelLauncherVersion.Name = "LabelLauncherVersion";
            this.LabelLauncherVersion.Size = new System.Drawing.Size(83, 16);
            this.LabelLauncherVersion.TabIndex = 23;
            this.LabelLauncherVersion.Text = "<unknown>";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(26, 398);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(125, 16);
            this.label6.TabIndex = 22;
            this.label6.Text = "Launcher version:";
            // 
            // GrpSecondaryCredentials
            // 
            this.GrpSecondaryCredentials.Controls.Add(this.label4);
            this.GrpSecondaryCredentials.Controls.Add(this.label7);
            this.GrpSecondaryCredentials.Controls.Add(this.TxtSecondaryPass);
            this.GrpSecondaryCredentials.Controls.Add(this.TxtSecondaryUsername);
            this.GrpSecondaryCredentials.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.GrpSecondaryCredentials.Location = new System.Drawing.Point(16, 271);
            this.GrpSecondaryCredentials.Name = "GrpSecondaryCredentials";
            this.GrpSecondaryCredentials.Size = new System.Drawing.Size(379, 84);
            this.GrpSecondaryCredentials.TabIndex = 26;
            this.GrpSecondaryCredentials.TabStop = false;
            this.GrpSecondaryCredentials.Text = "Secondary credentials";
            this.GrpSecondaryCredentials.Visible = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Verdana", 10F);
            this.label4.Location = new System.Drawing.Point(10, 49);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(75, 17);
            this.label4.TabIndex = 21;
            this.label4.Text = "Password";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Verdana", 10F);
            this.label7.Location = new System.Drawing.Point(7, 23);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(84, 17);
            this.label7.TabIndex = 20;
            this.label7.Text = "Username:";
            // 
            // TxtSecondaryPass
            // 
            this.TxtSecondaryPass.Font = new System.Drawing.Font("Verdana", 10F);
            this.TxtSecondaryPass.Location = new System.Drawing.Point(91, 50);
            this.TxtSecondaryPass.Name = "TxtSecondaryPass";
            this.TxtSecondaryPass.PasswordChar = '*';
            this.TxtSecondaryPass.Size = new System.Drawing.Size(282, 24);
            this.TxtSecondaryPass.TabIndex = 19;
            // 
            // TxtSecondaryUsername
            // 
            this.TxtSecondaryUsername.Font = new System.Drawing.Font("Verdana", 10F);
            this.TxtSecondaryUsername.Location = new System.Drawing.Point(91, 20);
            this.TxtSecondaryUsername.Name = "TxtSecondaryUsername";
            this.TxtSecondaryUsername.Size = new System.Drawing.Size(282, 24);
            this.TxtSecondaryUsername.TabIndex = 18;
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.groupBox5);
            this.groupBox7.Controls.Add(this.grpCredentials1);
            this.groupBox7.Controls.Add(this.GroupBox1);
            this.groupBox7.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox7.Location = new System.Drawing.Point(12, 12);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(495, 370);
            this.groupBox7.TabIndex = 27;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Configuration";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.ChkRfid);
            this.groupBox5.Controls.Add(this.ChkFingerprint);
            this.groupBox5.Font = new System.Drawing.Font("Verdana", 11F);
            this.groupBox5.Location = new System.Drawing.Point(17, 116);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(458, 59);
            this.groupBox5.TabIndex = 27;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Services";
            // 
            // ChkRfid
            // 
            this.ChkRfid.AutoSize = true;
            this.ChkRfid.Font = new System.Drawing.Font("Verdana", 10F);
            this.ChkRfid.Location = new System.Drawing.Point(158, 26);
            this.ChkRfid.Name = "ChkRfid";
            this.ChkRfid.CheckedChanged += new System.EventHandler(this.ChkRfid_CheckedChanged);
            this.ChkRfid.Size = new System.Drawing.Size(94, 21);
            this.ChkRfid.TabIndex = 25;
            this.ChkRfid.Text = "Run RFID";
            this.ChkRfid.UseVisualStyleBackColor = true;
            // 
            // ChkFingerprint
            // 
            this.ChkFingerprint.AutoSize = true;
            this.ChkFingerprint.Font = new System.Drawing.Font("Verdana", 10F);
            this.ChkFingerprint.Location = new System.Drawing.Point(17, 26);
            this.ChkFingerprint.Name = "ChkFingerprint";
            this.ChkFingerprint.CheckedChanged += new System.EventHandler(this.ChkFingerprint_CheckedChanged);
            this.ChkFingerprint.Size = new System.Drawing.Size(133, 21);
            this.ChkFingerprint.TabIndex = 24;
            this.ChkFingerprint.Text = "Run fingerprint";
            this.ChkFingerprint.UseVisualStyleBackColor = true;
            // 
            // grpCredentials1
            // 
            this.grpCredentials1.Controls.Add(this.Label2);
            this.grpCredentials1.Controls.Add(this.Label1);
            this.grpCredentials1.Controls.Add(this.TxtPass);
            this.grpCredentials1.Controls.Add(this.TxtUsername);
            this.grpCredentials1.Font = new System.Drawing.Font("Verdana", 11F);
            this.grpCredentials1.Location = new System.Drawing.Point(17, 29);
            this.grpCredentials1.Name = "grpCredentials1";
            this.grpCredentials1.Size = new System.Drawing.Size(458, 84);
            this.grpCredentials1.TabIndex = 26;
            this.grpCredentials1.TabStop = false;
            this.grpCredentials1.Text = "Credentials";
            // 
            // Label2
            // 
            this.Label2.AutoSize = true;
            this.Label2.Font = new System.Drawing.Font("Verdana", 10F);
            this.Label2.Location = new System.Drawing.Point(10, 49);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(75, 17);
            this.Label2.TabIndex = 21;
            this.Label2.Text = "Password";
            // 
            // Label1
            // 
            this.Label1.AutoSize = true;
            this.Label1.Font = new System.Drawing.Font("Verdana", 10F);
            this.Label1.Location = new System.Drawing.Point(7, 23);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(84, 17);
            this.Label1.TabIndex = 20;
            this.Label1.Text = "Username:";
            // 
            // TxtPass
            // 
            this.TxtPass.Font = new System.Drawing.Font("Verdana", 10F);
            this.TxtPass.Location = new System.Drawing.Point(91, 50);
            this.TxtPass.Name = "TxtPass";
            this.TxtPass.PasswordChar = '*';
            this.TxtPass.Size = new System.Drawing.Size(361, 24);
            this.TxtPass.TabIndex = 19;
            // 
            // TxtUsername
            // 
            this.TxtUsername.Font = new System.Drawing.Font("Verdana", 10F);
            this.TxtUsername.Location = new System.Drawing.Point(91, 20);
            this.TxtUsername.Name = "TxtUsername";
            this.TxtUsername.Size = new System.Drawing.Size(361, 24);
            this.TxtUsername.TabIndex = 18;
            // 
            // GroupBox1
            // 
            this.GroupBox1.Controls.Add(this.ChkCombiAccount);
            this.GroupBox1.Controls.Add(this.ChkPrinterWorkaround);
            this.GroupBox1.Controls.Add(this.ChkAutoCalibrate);
            this.GroupBox1.Controls.Add(this.ChkMultiInstance);
            this.GroupBox1.Controls.Add(this.TxtAlternativeUrl);
            this.GroupBox1.Controls.Add(this.ChkAlternativeUrl);
            this.GroupBox1.Controls.Add(this.ChkNewProfile);
            this.GroupBox1.Controls.Add(this.ChkKiosk);
            this.GroupBox1.Font = new System.Drawing.Font("Verdana", 11F);
            this.GroupBox1.Location = new System.Drawing.Point(17, 177);
            this.GroupBox1.Name = "GroupBox1";
            this.GroupBox1.Size = new System.Drawing.Size(458, 143);
            this.GroupBox1.TabIndex = 25;
            this.GroupBox1.TabStop = false;
            this.GroupBox1.Text = "Settings";
            // 
            // ChkCombiAccount
            // 
            this.ChkCombiAccount.AutoSize = true;
            this.ChkCombiAccount.Font = new System.Drawing.Font("Verdana", 10F);
            this.ChkCombiAccount.Location = new System.Drawing.Point(252, 80);
            this.ChkCombiAccount.Name = "ChkCombiAccount";
            this.ChkCombiAccount.Size = new System.Drawing.Size(131, 21);
            this.ChkCombiAccount.TabIndex = 24;
            this.ChkCombiAccount.Text = "Combi account";
            this.ChkCombiAccount.UseVisualStyleBackColor = true;
            this.ChkCombiAccount.CheckedChanged += new System.EventHandler(this.ChkCombiAccount_CheckedChanged);
            // 
            // ChkPrinterWorkaround
            // 
            this.ChkPrinterWorkaround.AutoSize = true;
            this.ChkPrinterWorkaround.Font = new System.Drawing.Font("Verdana", 10F);
            this.ChkPrinterWorkaround.Location = new System.Drawing.Point(17, 80);
            this.ChkPrinterWorkaround.Name = "ChkPrinterWorkaround";
            this.ChkPrinterWorkaround.Size = new System.Drawing.Size(157, 21);
            this.ChkPrinterWorkaround.TabIndex = 23;
            this.ChkPrinterWorkaround.Text = "Dymo workaround";
            this.ChkPrinterWorkaround.UseVisualStyleBackColor = true;
            // 
            // ChkAutoCalibrate
            // 
            this.ChkAutoCalibrate.AutoSize = true;
            this.ChkAutoCalibrate.Font = new System.Drawing.Font("Verdana", 10F);
            this.ChkAutoCalibrate.Location = new System.Drawing.Point(252, 53);
            this.ChkAutoCalibrate.Name = "ChkAutoCalibrate";
            this.ChkAutoCalibrate.Size = new System.Drawing.Size(124, 21);
            this.ChkAutoCalibrate.TabIndex = 22;
            this.ChkAutoCalibrate.Text = "Auto calibrate";
            this.ChkAutoCalibrate.UseVisualStyleBackColor = true;
            // 
            // ChkMultiInstance
            // 
            this.ChkMultiInstance.AutoSize = true;
            this.ChkMultiInstance.Font = new System.Drawing.Font("Verdana", 10F);
            this.ChkMultiInstance.Location = new System.Drawing.Point(252, 26);
            this.ChkMultiInstance.Name = "ChkMultiInstance";
            this.ChkMultiInstance.Size = new System.Drawing.Size(193, 21);
            this.ChkMultiInstance.TabIndex = 21;
            this.ChkMultiInstance.Text = "Allow multiple instances";
            this.ChkMultiInstance.UseVisualStyleBackColor = true;
            // 
            // TxtAlternativeUrl
            // 
            this.TxtAlternativeUrl.Enabled = false;
            this.TxtAlternativeUrl.Font = new System.Drawing.Font("Verdana", 10F);
            this.TxtAlternativeUrl.Location = new System.Drawing.Point(151, 110);
            this.TxtAlternativeUrl.Name = "TxtAlternativeUrl";
            this.TxtAlternativeUrl.Size = new System.Drawing.Size(301, 24);
            this.TxtAlternativeUrl.TabIndex = 20;
            // 
            // ChkAlternativeUrl
            // 
            this.ChkAlternativeUrl.AutoSize = true;
            this.ChkAlternativeUrl.Font = new System.Drawing.Font("Verdana", 10F);
            this.ChkAlternativeUrl.Location = new System.Drawing.Point(17, 112);
            this.ChkAlternativeUrl.Name = "ChkAlternativeUrl";
            this.ChkAlternativeUrl.Size = new System.Drawing.Size(141, 21);
            this.ChkAlternativeUrl.TabIndex = 17;
            this.ChkAlternativeUrl.Text = "Alternative URL:";
            this.ChkAlternativeUrl.UseVisualStyleBackColor = true;
            this.ChkAlternativeUrl.CheckedChanged += new System.EventHandler(this.ChkAlternativeUrl_CheckedChanged);
            // 
            // ChkNewProfile
            // 
            this.ChkNewProfile.AutoSize = true;
            this.ChkNewProfile.Font = new System.Drawing.Font("Verdana", 10F);
            this.ChkNewProfile.Location = new System.Drawing.Point(17, 53);
            this.ChkNewProfile.Name = "ChkNewProfile";
            this.ChkNewProfile.Size = new System.Drawing.Size(154, 21);
            this.ChkNewProfile.TabIndex = 14;
            this.ChkNewProfile.Text = "Create new profile";
            this.ChkNewProfile.UseVisualStyleBackColor = true;
            // 
            // ChkKiosk
            // 
            this.ChkKiosk.AutoSize = true;
            this.ChkKiosk.Font = new System.Drawing.Font("Verdana", 10F);
            this.ChkKiosk.Location = new System.Drawing.Point(17, 26);
            this.ChkKiosk.Name = "ChkKiosk";
            this.ChkKiosk.Size = new System.Drawing.Size(140, 21);
            this.ChkKiosk.TabIndex = 12;
            this.ChkKiosk.Text = "Fullscreen mode";
            this.ChkKiosk.UseVisualStyleBackColor = true;
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.groupBox6);
            this.groupBox8.Controls.Add(this.groupBox4);
            this.groupBox8.Controls.Add(this.GrpSecondaryCredentials);
            this.groupBox8.Controls.Add(this.groupBox3);
            this.groupBox8.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox8.Location = new System.Drawing.Point(513, 12);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(414, 370);
            this.groupBox8.TabIndex = 28;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Maintenance";
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.BtnSwitchPrinters);
            this.groupBox6.Controls.Add(this.BtnConfigurePrinter);
            this.groupBox6.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox6.Location = new System.Drawing.Point(16, 198);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(379, 67);
            this.groupBox6.TabIndex = 28;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Printer configuration";
            // 
            // BtnSwitchPrinters
            // 
            this.BtnSwitchPrinters.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BtnSwitchPrinters.Location = new System.Drawing.Point(189, 25);
            this.BtnSwitchPrinters.Name = "BtnSwitchPrinters";
            this.BtnSwitchPrinters.Size = new System.Drawing.Size(173, 31);
            this.BtnSwitchPrinters.TabIndex = 23;
            this.BtnSwitchPrinters.Text = "Switch printers";
            this.BtnSwitchPrinters.UseVisualStyleBackColor = true;
            this.BtnSwitchPrinters.Click += new System.EventHandler(this.BtnSwitchPrinters_Click);
            // 
            // BtnConfigurePrinter
            // 
            this.BtnConfigurePrinter.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BtnConfigurePrinter.Location = new System.Drawing.Point(10, 25);
            this.BtnConfigurePrinter.Name = "BtnConfigurePrinter";
            this.BtnConfigurePrinter.Size = new System.Drawing.Size(173, 31);
            this.BtnConfigurePrinter.TabIndex = 22;
            this.BtnConfigurePrinter.Text = "Configure printer";
            this.BtnConfigurePrinter.UseVisualStyleBackColor = true;
            this.BtnConfigurePrinter.Click += new System.EventHandler(this.BtnConfigurePrinter_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.LabelNextCalibration);
            this.groupBox4.Controls.Add(this.label5);
            this.groupBox4.Controls.Add(this.BtnCalibrate);
            this.groupBox4.Controls.Add(this.LabelLastCalibration);
            this.groupBox4.Controls.Add(this.lblLastCalibration);
            this.groupBox4.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox4.Location = new System.Drawing.Point(16, 85);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(379, 107);
            this.groupBox4.TabIndex = 27;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Touch calibration";
            // 
            // LabelNextCalibration
            // 
            this.LabelNextCalibration.AutoSize = true;
            this.LabelNextCalibration.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelNextCalibration.Location = new System.Drawing.Point(133, 49);
            this.LabelNextCalibration.Name = "LabelNextCalibration";
            this.LabelNextCalibration.Size = new System.Drawing.Size(62, 16);
            this.LabelNextCalibration.TabIndex = 24;
            this.LabelNextCalibration.Text = "<never>";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(14, 49);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(116, 16);
            this.label5.TabIndex = 23;
            this.label5.Text = "Next calibration:";
            // 
            // BtnCalibrate
            // 
            this.BtnCalibrate.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BtnCalibrate.Location = new System.Drawing.Point(237, 65);
            this.BtnCalibrate.Name = "BtnCalibrate";
            this.BtnCalibrate.Size = new System.Drawing.Size(128, 31);
            this.BtnCalibrate.TabIndex = 22;
            this.BtnCalibrate.Text = "Calibrate now";
            this.BtnCalibrate.UseVisualStyleBackColor = true;
            this.BtnCalibrate.Click += new System.EventHandler(this.BtnCalibrate_Click);
            // 
            // LabelLastCalibration
            // 
            this.LabelLastCalibration.AutoSize = true;
            this.LabelLastCalibration.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelLastCalibration.Location = new System.Drawing.Point(133, 23);
            this.LabelLastCalibration.Name = "LabelLastCalibration";
            this.LabelLastCalibration.Size = new System.Drawing.Size(62, 16);
            this.LabelLastCalibration.TabIndex = 3;
            this.LabelLastCalibration.Text = "<never>";
            // 
            // lblLastCalibration
            // 
            this.lblLastCalibration.AutoSize = true;
            this.lblLastCalibration.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLastCalibration.Location = new System.Drawing.Point(14, 23);
            this.lblLastCalibration.Name = "lblLastCalibration";
            this.lblLastCalibration.Size = new System.Drawing.Size(114, 16);
            this.lblLastCalibration.TabIndex = 2;
            this.lblLastCalibration.Text = "Last calibration:";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.BtnCleanup);
            this.groupBox3.Controls.Add(this.LabelFreeDiskSpace);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox3.Location = new System.Drawing.Point(16, 26);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(379, 53);
            this.groupBox3.TabIndex = 26;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Statistics";
            // 
            // BtnCleanup
            // 
            this.BtnCleanup.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BtnCleanup.Location = new System.Drawing.Point(226, 16);
            this.BtnCleanup.Name = "BtnCleanup";
            this.BtnCleanup.Size = new System.Drawing.Size(128, 31);
            this.BtnCleanup.TabIndex = 23;
            this.BtnCleanup.Text = "Clean up now";
            this.BtnCleanup.UseVisualStyleBackColor = true;
            this.BtnCleanup.Click += new System.EventHandler(this.BtnCleanup_Click);
            // 
            // LabelFreeDiskSpace
            // 
            this.LabelFreeDiskSpace.AutoSize = true;
            this.LabelFreeDiskSpace.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelFreeDiskSpace.Location = new System.Drawing.Point(133, 23);
            this.LabelFreeDiskSpace.Name = "LabelFreeDiskSpace";
            this.LabelFreeDiskSpace.Size = new System.Drawing.Size(37, 16);
            this.LabelFreeDiskSpace.TabIndex = 1;
            this.LabelFreeDiskSpace.Text = "1 GB";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(14, 23);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(116, 16);
            this.label3.TabIndex = 0;
            this.label3.Text = "Free disk space:";
            // 
            // SettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(939, 436);
            this.Controls.Add(this.groupBox8);
            this.Controls.Add(this.groupBox7);
            this.Controls.Add(this.LabelLauncherVersion);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.BtnSave);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "WelnoRa";
            this.GrpSecondaryCredentials.ResumeLayout(false);
            this.GrpSecondaryCredentials.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.grpCredentials1.ResumeLayout(false);
            this.grpCredentials1.PerformLayout();
            this.GroupBox1.ResumeLayout(false);
            this.GroupBox1.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        internal System.Windows.Forms.Button BtnSave;
        private System.Windows.Forms.Label LabelLauncherVersion;
        private System.Windows.Forms.Label label6;
        internal System.Windows.Forms.GroupBox GrpSecondaryCredentials;
        internal System.Windows.Forms.Label label4;
        internal System.Windows.Forms.Label label7;
        internal System.Windows.Forms.TextBox TxtSecondaryPass;
        internal System.Windows.Forms.TextBox TxtSecondaryUsername;
        internal System.Windows.Forms.GroupBox groupBox7;
        internal System.Windows.Forms.GroupBox groupBox5;
        internal System.Windows.Forms.CheckBox ChkRfid;
        internal System.Windows.Forms.CheckBox ChkFingerprint;
        internal System.Windows.Forms.GroupBox grpCredentials1;
        internal System.Windows.Forms.Label Label2;
        internal System.Windows.Forms.Label Label1;
        internal System.Windows.Forms.TextBox TxtPass;
        internal System.Windows.Forms.TextBox TxtUsername;
        internal System.Windows.Forms.GroupBox GroupBox1;
        internal System.Windows.Forms.CheckBox ChkCombiAccount;
        internal System.Windows.Forms.CheckBox ChkPrinterWorkaround;
        internal System.Windows.Forms.CheckBox ChkAutoCalibrate;
        internal System.Windows.Forms.CheckBox ChkMultiInstance;
        internal System.Windows.Forms.TextBox TxtAlternativeUrl;
        internal System.Windows.Forms.CheckBox ChkAlternativeUrl;
        internal System.Windows.Forms.CheckBox ChkNewProfile;
        internal System.Windows.Forms.CheckBox ChkKiosk;
        internal System.Windows.Forms.GroupBox groupBox8;
        internal System.Windows.Forms.GroupBox groupBox6;
        internal System.Windows.Forms.Button BtnSwitchPrinters;
        internal System.Windows.Forms.Button BtnConfigurePrinter;
        internal System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label LabelNextCalibration;
        private System.Windows.Forms.Label label5;
        internal System.Windows.Forms.Button BtnCalibrate;
        private System.Windows.Forms.Label LabelLastCalibration;
        private System.Windows.Forms.Label lblLastCalibration;
        internal System.Windows.Forms.GroupBox groupBox3;
        internal System.Windows.Forms.Button BtnCleanup;
        private System.Windows.Forms.Label LabelFreeDiskSpace;
        private System.Windows.Forms.Label label3;
    }
}
