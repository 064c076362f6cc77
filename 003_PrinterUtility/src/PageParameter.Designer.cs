namespace Printer_Utility
{
    partial class PageParameter
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Lays out the PPLZ General and Bluetooth tabs. The fields of the other tabs are declared
        /// in PageParameter.cs but have no code that reads or writes them, so they are not created.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl_Parameter = new System.Windows.Forms.TabControl();
            this.tabPage_PPLZ_General = new System.Windows.Forms.TabPage();
            this.tabPage_Bluetooth = new System.Windows.Forms.TabPage();
            this.groupBox_PPLZ_General_Supply = new System.Windows.Forms.GroupBox();
            this.label_PPLZ_Sensor_Type = new System.Windows.Forms.Label();
            this.comboBox_PPLZ_Supply_SensorType = new System.Windows.Forms.ComboBox();
            this.label_PPLZ_Print_Method = new System.Windows.Forms.Label();
            this.comboBox_PPLZ_Supply_PrintMethod = new System.Windows.Forms.ComboBox();
            this.groupBox_PPLZ_General_Label = new System.Windows.Forms.GroupBox();
            this.label_PPLZ_Label_Unit = new System.Windows.Forms.Label();
            this.comboBox_PPLZ_Label_Unit = new System.Windows.Forms.ComboBox();
            this.label_PPLZ_Label_Width = new System.Windows.Forms.Label();
            this.numericUpDown_PPLZ_LabelWidth = new System.Windows.Forms.NumericUpDown();
            this.label_PPLZ_Label_Width_Unit = new System.Windows.Forms.Label();
            this.label_PPLZ_Label_Height = new System.Windows.Forms.Label();
            this.numericUpDown_PPLZ_LabelHeight = new System.Windows.Forms.NumericUpDown();
            this.label_PPLZ_Label_Height_Unit = new System.Windows.Forms.Label();
            this.groupBox_PPLZ_General_Position = new System.Windows.Forms.GroupBox();
            this.label_PPLZ_POS_Unit = new System.Windows.Forms.Label();
            this.comboBox_PPLZ_POS_Unit = new System.Windows.Forms.ComboBox();
            this.label_PPLZ_X_Coordinate = new System.Windows.Forms.Label();
            this.numericUpDown_PPLZ_Position_X = new System.Windows.Forms.NumericUpDown();
            this.label_PPLZ_Position_X_Unit = new System.Windows.Forms.Label();
            this.label_PPLZ_Y_Coordinate = new System.Windows.Forms.Label();
            this.numericUpDown_PPLZ_Position_Y = new System.Windows.Forms.NumericUpDown();
            this.label_PPLZ_Position_Y_Unit = new System.Windows.Forms.Label();
            this.label_PPLZ_Tear_Off = new System.Windows.Forms.Label();
            this.numericUpDown_PPLZ_TearOff = new System.Windows.Forms.NumericUpDown();
            this.label_PPLZ_TearOff_Unit = new System.Windows.Forms.Label();
            this.label_PPLZ_Cutter = new System.Windows.Forms.Label();
            this.numericUpDown_PPLZ_POS_Cutter = new System.Windows.Forms.NumericUpDown();
            this.label_PPLZ_Cutter_Unit = new System.Windows.Forms.Label();
            this.label_PPLZ_POS_NOTE = new System.Windows.Forms.Label();
            this.groupBox_PPLZ_General_Action = new System.Windows.Forms.GroupBox();
            this.label_PPLZ_Print_Darkness = new System.Windows.Forms.Label();
            this.numericUpDown_PPLZ_PrintDarkness = new System.Windows.Forms.NumericUpDown();
            this.label_PPLZ_Print_Speed = new System.Windows.Forms.Label();
            this.numericUpDown_PPLZ_PrintSpeed = new System.Windows.Forms.NumericUpDown();
            this.label_PPLZ_Action_Print_Speed_Unit = new System.Windows.Forms.Label();
            this.label_PPLZ_Cut = new System.Windows.Forms.Label();
            this.comboBox_PPLZ_Action_Cut = new System.Windows.Forms.ComboBox();
            this.label_PPLZ_Peeler = new System.Windows.Forms.Label();
            this.comboBox_PPLZ_Action_Peeler = new System.Windows.Forms.ComboBox();
            this.label_PPLZ_Backfeed = new System.Windows.Forms.Label();
            this.comboBox_PPLZ_Action_Backfeed = new System.Windows.Forms.ComboBox();
            this.groupBox_PPLZ_General_Control = new System.Windows.Forms.GroupBox();
            this.label_PPLZ_Feed_Key = new System.Windows.Forms.Label();
            this.comboBox_PPLZ_Control_FeedKey = new System.Windows.Forms.ComboBox();
            this.label_PPLZ_Auto_Head_Check = new System.Windows.Forms.Label();
            this.comboBox_PPLZ_Control_AutoHeadCheck = new System.Windows.Forms.ComboBox();
            this.label_PPLZ_Auto_Calibration = new System.Windows.Forms.Label();
            this.comboBox_PPLZ_Control_AutoCalibration = new System.Windows.Forms.ComboBox();
            this.label_PPLZ_Reprint_After_Error = new System.Windows.Forms.Label();
            this.comboBox_PPLZ_Control_ReprintAfterError = new System.Windows.Forms.ComboBox();
            this.button_PPLZ_General_Get = new System.Windows.Forms.Button();
            this.button_PPLZ_General_Send = new System.Windows.Forms.Button();
            this.label_BT_Pincode = new System.Windows.Forms.Label();
            this.textBox_BT_Pincode = new System.Windows.Forms.TextBox();
            this.label_BT_DeviceName = new System.Windows.Forms.Label();
            this.textBox_BT_DeviceName = new System.Windows.Forms.TextBox();
            this.label_BT_BD_Address = new System.Windows.Forms.Label();
            this.macAddressControl_BD_Address = new TestFlexFieldControl.MACAddressControl();
            this.label_BT_Inquiry_Control = new System.Windows.Forms.Label();
            this.comboBox_BT_Inquiry_Control = new System.Windows.Forms.ComboBox();
            this.button_BT_Get = new System.Windows.Forms.Button();
            this.button_BT_Send = new System.Windows.Forms.Button();
            this.tabControl_Parameter.SuspendLayout();
            this.tabPage_PPLZ_General.SuspendLayout();
            this.tabPage_Bluetooth.SuspendLayout();
            this.groupBox_PPLZ_General_Supply.SuspendLayout();
            this.groupBox_PPLZ_General_Label.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_PPLZ_LabelWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_PPLZ_LabelHeight)).BeginInit();
            this.groupBox_PPLZ_General_Position.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_PPLZ_Position_X)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_PPLZ_Position_Y)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_PPLZ_TearOff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_PPLZ_POS_Cutter)).BeginInit();
            this.groupBox_PPLZ_General_Action.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_PPLZ_PrintDarkness)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_PPLZ_PrintSpeed)).BeginInit();
            this.groupBox_PPLZ_General_Control.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl_Parameter
            // 
            this.tabControl_Parameter.Controls.Add(this.tabPage_PPLZ_General);
            this.tabControl_Parameter.Controls.Add(this.tabPage_Bluetooth);
            this.tabControl_Parameter.Name = "tabControl_Parameter";
            this.tabControl_Parameter.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // tabPage_PPLZ_General
            // 
            this.tabPage_PPLZ_General.Controls.Add(this.groupBox_PPLZ_General_Supply);
            this.tabPage_PPLZ_General.Controls.Add(this.groupBox_PPLZ_General_Label);
            this.tabPage_PPLZ_General.Controls.Add(this.groupBox_PPLZ_General_Position);
            this.tabPage_PPLZ_General.Controls.Add(this.groupBox_PPLZ_General_Action);
            this.tabPage_PPLZ_General.Controls.Add(this.groupBox_PPLZ_General_Control);
            this.tabPage_PPLZ_General.Controls.Add(this.button_PPLZ_General_Get);
            this.tabPage_PPLZ_General.Controls.Add(this.button_PPLZ_General_Send);
            this.tabPage_PPLZ_General.Name = "tabPage_PPLZ_General";
            this.tabPage_PPLZ_General.Text = "PPLZ General";
            this.tabPage_PPLZ_General.UseVisualStyleBackColor = true;
            // 
            // tabPage_Bluetooth
            // 
            this.tabPage_Bluetooth.Controls.Add(this.label_BT_Pincode);
            this.tabPage_Bluetooth.Controls.Add(this.textBox_BT_Pincode);
            this.tabPage_Bluetooth.Controls.Add(this.label_BT_DeviceName);
            this.tabPage_Bluetooth.Controls.Add(this.textBox_BT_DeviceName);
            this.tabPage_Bluetooth.Controls.Add(this.label_BT_BD_Address);
            this.tabPage_Bluetooth.Controls.Add(this.macAddressControl_BD_Address);
            this.tabPage_Bluetooth.Controls.Add(this.label_BT_Inquiry_Control);
            this.tabPage_Bluetooth.Controls.Add(this.comboBox_BT_Inquiry_Control);
            this.tabPage_Bluetooth.Controls.Add(this.button_BT_Get);
            this.tabPage_Bluetooth.Controls.Add(this.button_BT_Send);
            this.tabPage_Bluetooth.Name = "tabPage_Bluetooth";
            this.tabPage_Bluetooth.Text = "Bluetooth";
            this.tabPage_Bluetooth.UseVisualStyleBackColor = true;
            // 
            // groupBox_PPLZ_General_Supply
            // 
            this.groupBox_PPLZ_General_Supply.Controls.Add(this.label_PPLZ_Sensor_Type);
            this.groupBox_PPLZ_General_Supply.Controls.Add(this.comboBox_PPLZ_Supply_SensorType);
            this.groupBox_PPLZ_General_Supply.Controls.Add(this.label_PPLZ_Print_Method);
            this.groupBox_PPLZ_General_Supply.Controls.Add(this.comboBox_PPLZ_Supply_PrintMethod);
            this.groupBox_PPLZ_General_Supply.Location = new System.Drawing.Point(8, 8);
            this.groupBox_PPLZ_General_Supply.Name = "groupBox_PPLZ_General_Supply";
            this.groupBox_PPLZ_General_Supply.Size = new System.Drawing.Size(300, 80);
            this.groupBox_PPLZ_General_Supply.Text = "Supply";
            // 
            // label_PPLZ_Sensor_Type
            // 
            this.label_PPLZ_Sensor_Type.Location = new System.Drawing.Point(8, 22);
            this.label_PPLZ_Sensor_Type.Name = "label_PPLZ_Sensor_Type";
            this.label_PPLZ_Sensor_Type.Size = new System.Drawing.Size(120, 20);
            this.label_PPLZ_Sensor_Type.Text = "Sensor type";
            // 
            // comboBox_PPLZ_Supply_SensorType
            // 
            this.comboBox_PPLZ_Supply_SensorType.Location = new System.Drawing.Point(136, 20);
            this.comboBox_PPLZ_Supply_SensorType.Name = "comboBox_PPLZ_Supply_SensorType";
            this.comboBox_PPLZ_Supply_SensorType.Size = new System.Drawing.Size(150, 21);
            this.comboBox_PPLZ_Supply_SensorType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // label_PPLZ_Print_Method
            // 
            this.label_PPLZ_Print_Method.Location = new System.Drawing.Point(8, 50);
            this.label_PPLZ_Print_Method.Name = "label_PPLZ_Print_Method";
            this.label_PPLZ_Print_Method.Size = new System.Drawing.Size(120, 20);
            this.label_PPLZ_Print_Method.Text = "Print method";
            // 
            // comboBox_PPLZ_Supply_PrintMethod
            // 
            this.comboBox_PPLZ_Supply_PrintMethod.Location = new System.Drawing.Point(136, 48);
            this.comboBox_PPLZ_Supply_PrintMethod.Name = "comboBox_PPLZ_Supply_PrintMethod";
            this.comboBox_PPLZ_Supply_PrintMethod.Size = new System.Drawing.Size(150, 21);
            this.comboBox_PPLZ_Supply_PrintMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // groupBox_PPLZ_General_Label
            // 
            this.groupBox_PPLZ_General_Label.Controls.Add(this.label_PPLZ_Label_Unit);
            this.groupBox_PPLZ_General_Label.Controls.Add(this.comboBox_PPLZ_Label_Unit);
            this.groupBox_PPLZ_General_Label.Controls.Add(this.label_PPLZ_Label_Width);
            this.groupBox_PPLZ_General_Label.Controls.Add(this.numericUpDown_PPLZ_LabelWidth);
            this.groupBox_PPLZ_General_Label.Controls.Add(this.label_PPLZ_Label_Width_Unit);
            this.groupBox_PPLZ_General_Label.Controls.Add(this.label_PPLZ_Label_Height);
            this.groupBox_PPLZ_General_Label.Controls.Add(this.numericUpDown_PPLZ_LabelHeight);
            this.groupBox_PPLZ_General_Label.Controls.Add(this.label_PPLZ_Label_Height_Unit);
            this.groupBox_PPLZ_General_Label.Location = new System.Drawing.Point(8, 92);
            this.groupBox_PPLZ_General_Label.Name = "groupBox_PPLZ_General_Label";
            this.groupBox_PPLZ_General_Label.Size = new System.Drawing.Size(300, 108);
            this.groupBox_PPLZ_General_Label.Text = "Label";
            // 
            // label_PPLZ_Label_Unit
            // 
            this.label_PPLZ_Label_Unit.Location = new System.Drawing.Point(8, 22);
            this.label_PPLZ_Label_Unit.Name = "label_PPLZ_Label_Unit";
            this.label_PPLZ_Label_Unit.Size = new System.Drawing.Size(120, 20);
            this.label_PPLZ_Label_Unit.Text = "Unit";
            // 
            // comboBox_PPLZ_Label_Unit
            // 
            this.comboBox_PPLZ_Label_Unit.Location = new System.Drawing.Point(136, 20);
            this.comboBox_PPLZ_Label_Unit.Name = "comboBox_PPLZ_Label_Unit";
            this.comboBox_PPLZ_Label_Unit.Size = new System.Drawing.Size(100, 21);
            this.comboBox_PPLZ_Label_Unit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_PPLZ_Label_Unit.SelectedIndexChanged += new System.EventHandler(this.comboBox_PPLZ_Label_Unit_SelectedIndexChanged);
            // 
            // label_PPLZ_Label_Width
            // 
            this.label_PPLZ_Label_Width.Location = new System.Drawing.Point(8, 50);
            this.label_PPLZ_Label_Width.Name = "label_PPLZ_Label_Width";
            this.label_PPLZ_Label_Width.Size = new System.Drawing.Size(120, 20);
            this.label_PPLZ_Label_Width.Text = "Label width";
            // 
            // numericUpDown_PPLZ_LabelWidth
            // 
            this.numericUpDown_PPLZ_LabelWidth.Location = new System.Drawing.Point(136, 48);
            this.numericUpDown_PPLZ_LabelWidth.Name = "numericUpDown_PPLZ_LabelWidth";
            this.numericUpDown_PPLZ_LabelWidth.Size = new System.Drawing.Size(100, 20);
            this.numericUpDown_PPLZ_LabelWidth.Leave += new System.EventHandler(this.numericUpDown_PPLZ_Label_Leave);
            // 
            // label_PPLZ_Label_Width_Unit
            // 
            this.label_PPLZ_Label_Width_Unit.Location = new System.Drawing.Point(240, 50);
            this.label_PPLZ_Label_Width_Unit.Name = "label_PPLZ_Label_Width_Unit";
            this.label_PPLZ_Label_Width_Unit.Size = new System.Drawing.Size(50, 20);
            // 
            // label_PPLZ_Label_Height
            // 
            this.label_PPLZ_Label_Height.Location = new System.Drawing.Point(8, 78);
            this.label_PPLZ_Label_Height.Name = "label_PPLZ_Label_Height";
            this.label_PPLZ_Label_Height.Size = new System.Drawing.Size(120, 20);
            this.label_PPLZ_Label_Height.Text = "Label height";
            // 
            // numericUpDown_PPLZ_LabelHeight
            // 
            this.numericUpDown_PPLZ_LabelHeight.Location = new System.Drawing.Point(136, 76);
            this.numericUpDown_PPLZ_LabelHeight.Name = "numericUpDown_PPLZ_LabelHeight";
            this.numericUpDown_PPLZ_LabelHeight.Size = new System.Drawing.Size(100, 20);
            this.numericUpDown_PPLZ_LabelHeight.Leave += new System.EventHandler(this.numericUpDown_PPLZ_Label_Leave);
            // 
            // label_PPLZ_Label_Height_Unit
            // 
            this.label_PPLZ_Label_Height_Unit.Location = new System.Drawing.Point(240, 78);
            this.label_PPLZ_Label_Height_Unit.Name = "label_PPLZ_Label_Height_Unit";
            this.label_PPLZ_Label_Height_Unit.Size = new System.Drawing.Size(50, 20);
            // 
            // groupBox_PPLZ_General_Position
            // 
            this.groupBox_PPLZ_General_Position.Controls.Add(this.label_PPLZ_POS_Unit);
            this.groupBox_PPLZ_General_Position.Controls.Add(this.comboBox_PPLZ_POS_Unit);
            this.groupBox_PPLZ_General_Position.Controls.Add(this.label_PPLZ_X_Coordinate);
            this.groupBox_PPLZ_General_Position.Controls.Add(this.numericUpDown_PPLZ_Position_X);
            this.groupBox_PPLZ_General_Position.Controls.Add(this.label_PPLZ_Position_X_Unit);
            this.groupBox_PPLZ_General_Position.Controls.Add(this.label_PPLZ_Y_Coordinate);
            this.groupBox_PPLZ_General_Position.Controls.Add(this.numericUpDown_PPLZ_Position_Y);
            this.groupBox_PPLZ_General_Position.Controls.Add(this.label_PPLZ_Position_Y_Unit);
            this.groupBox_PPLZ_General_Position.Controls.Add(this.label_PPLZ_Tear_Off);
            this.groupBox_PPLZ_General_Position.Controls.Add(this.numericUpDown_PPLZ_TearOff);
            this.groupBox_PPLZ_General_Position.Controls.Add(this.label_PPLZ_TearOff_Unit);
            this.groupBox_PPLZ_General_Position.Controls.Add(this.label_PPLZ_Cutter);
            this.groupBox_PPLZ_General_Position.Controls.Add(this.numericUpDown_PPLZ_POS_Cutter);
            this.groupBox_PPLZ_General_Position.Controls.Add(this.label_PPLZ_Cutter_Unit);
            this.groupBox_PPLZ_General_Position.Controls.Add(this.label_PPLZ_POS_NOTE);
            this.groupBox_PPLZ_General_Position.Location = new System.Drawing.Point(8, 204);
            this.groupBox_PPLZ_General_Position.Name = "groupBox_PPLZ_General_Position";
            this.groupBox_PPLZ_General_Position.Size = new System.Drawing.Size(300, 184);
            this.groupBox_PPLZ_General_Position.Text = "Position";
            // 
            // label_PPLZ_POS_Unit
            // 
            this.label_PPLZ_POS_Unit.Location = new System.Drawing.Point(8, 22);
            this.label_PPLZ_POS_Unit.Name = "label_PPLZ_POS_Unit";
            this.label_PPLZ_POS_Unit.Size = new System.Drawing.Size(120, 20);
            this.label_PPLZ_POS_Unit.Text = "Unit";
            // 
            // comboBox_PPLZ_POS_Unit
            // 
            this.comboBox_PPLZ_POS_Unit.Location = new System.Drawing.Point(136, 20);
            this.comboBox_PPLZ_POS_Unit.Name = "comboBox_PPLZ_POS_Unit";
            this.comboBox_PPLZ_POS_Unit.Size = new System.Drawing.Size(100, 21);
            this.comboBox_PPLZ_POS_Unit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_PPLZ_POS_Unit.SelectedIndexChanged += new System.EventHandler(this.comboBox_PPLZ_POS_Unit_SelectedIndexChanged);
            // 
            // label_PPLZ_X_Coordinate
            // 
            this.label_PPLZ_X_Coordinate.Location = new System.Drawing.Point(8, 50);
            this.label_PPLZ_X_Coordinate.Name = "label_PPLZ_X_Coordinate";
            this.label_PPLZ_X_Coordinate.Size = new System.Drawing.Size(120, 20);
            this.label_PPLZ_X_Coordinate.Text = "X coordinate";
            // 
            // numericUpDown_PPLZ_Position_X
            // 
            this.numericUpDown_PPLZ_Position_X.Location = new System.Drawing.Point(136, 48);
            this.numericUpDown_PPLZ_Position_X.Name = "numericUpDown_PPLZ_Position_X";
            this.numericUpDown_PPLZ_Position_X.Size = new System.Drawing.Size(100, 20);
            this.numericUpDown_PPLZ_Position_X.Leave += new System.EventHandler(this.numericUpDown_PPLZ_Position_Leave);
            // 
            // label_PPLZ_Position_X_Unit
            // 
            this.label_PPLZ_Position_X_Unit.Location = new System.Drawing.Point(240, 50);
            this.label_PPLZ_Position_X_Unit.Name = "label_PPLZ_Position_X_Unit";
            this.label_PPLZ_Position_X_Unit.Size = new System.Drawing.Size(50, 20);
            // 
            // label_PPLZ_Y_Coordinate
            // 
            this.label_PPLZ_Y_Coordinate.Location = new System.Drawing.Point(8, 78);
            this.label_PPLZ_Y_Coordinate.Name = "label_PPLZ_Y_Coordinate";
            this.label_PPLZ_Y_Coordinate.Size = new System.Drawing.Size(120, 20);
            this.label_PPLZ_Y_Coordinate.Text = "Y coordinate";
            // 
            // numericUpDown_PPLZ_Position_Y
            // 
            this.numericUpDown_PPLZ_Position_Y.Location = new System.Drawing.Point(136, 76);
            this.numericUpDown_PPLZ_Position_Y.Name = "numericUpDown_PPLZ_Position_Y";
            this.numericUpDown_PPLZ_Position_Y.Size = new System.Drawing.Size(100, 20);
            this.numericUpDown_PPLZ_Position_Y.Leave += new System.EventHandler(this.numericUpDown_PPLZ_Position_Leave);
            // 
            // label_PPLZ_Position_Y_Unit
            // 
            this.label_PPLZ_Position_Y_Unit.Location = new System.Drawing.Point(240, 78);
            this.label_PPLZ_Position_Y_Unit.Name = "label_PPLZ_Position_Y_Unit";
            this.label_PPLZ_Position_Y_Unit.Size = new System.Drawing.Size(50, 20);
            // 
            // label_PPLZ_Tear_Off
            // 
            this.label_PPLZ_Tear_Off.Location = new System.Drawing.Point(8, 106);
            this.label_PPLZ_Tear_Off.Name = "label_PPLZ_Tear_Off";
            this.label_PPLZ_Tear_Off.Size = new System.Drawing.Size(120, 20);
            this.label_PPLZ_Tear_Off.Text = "Tear off";
            // 
            // numericUpDown_PPLZ_TearOff
            // 
            this.numericUpDown_PPLZ_TearOff.Location = new System.Drawing.Point(136, 104);
            this.numericUpDown_PPLZ_TearOff.Name = "numericUpDown_PPLZ_TearOff";
            this.numericUpDown_PPLZ_TearOff.Size = new System.Drawing.Size(100, 20);
            this.numericUpDown_PPLZ_TearOff.Leave += new System.EventHandler(this.numericUpDown_PPLZ_Position_Leave);
            // 
            // label_PPLZ_TearOff_Unit
            // 
            this.label_PPLZ_TearOff_Unit.Location = new System.Drawing.Point(240, 106);
            this.label_PPLZ_TearOff_Unit.Name = "label_PPLZ_TearOff_Unit";
            this.label_PPLZ_TearOff_Unit.Size = new System.Drawing.Size(50, 20);
            // 
            // label_PPLZ_Cutter
            // 
            this.label_PPLZ_Cutter.Location = new System.Drawing.Point(8, 134);
            this.label_PPLZ_Cutter.Name = "label_PPLZ_Cutter";
            this.label_PPLZ_Cutter.Size = new System.Drawing.Size(120, 20);
            this.label_PPLZ_Cutter.Text = "Cutter";
            // 
            // numericUpDown_PPLZ_POS_Cutter
            // 
            this.numericUpDown_PPLZ_POS_Cutter.Location = new System.Drawing.Point(136, 132);
            this.numericUpDown_PPLZ_POS_Cutter.Name = "numericUpDown_PPLZ_POS_Cutter";
            this.numericUpDown_PPLZ_POS_Cutter.Size = new System.Drawing.Size(100, 20);
            this.numericUpDown_PPLZ_POS_Cutter.Leave += new System.EventHandler(this.numericUpDown_PPLZ_Position_Leave);
            // 
            // label_PPLZ_Cutter_Unit
            // 
            this.label_PPLZ_Cutter_Unit.Location = new System.Drawing.Point(240, 134);
            this.label_PPLZ_Cutter_Unit.Name = "label_PPLZ_Cutter_Unit";
            this.label_PPLZ_Cutter_Unit.Size = new System.Drawing.Size(50, 20);
            // 
            // label_PPLZ_POS_NOTE
            // 
            this.label_PPLZ_POS_NOTE.Location = new System.Drawing.Point(8, 162);
            this.label_PPLZ_POS_NOTE.Name = "label_PPLZ_POS_NOTE";
            this.label_PPLZ_POS_NOTE.Size = new System.Drawing.Size(284, 20);
            this.label_PPLZ_POS_NOTE.Text = "Tear off and cutter are set in mm.";
            // 
            // groupBox_PPLZ_General_Action
            // 
            this.groupBox_PPLZ_General_Action.Controls.Add(this.label_PPLZ_Print_Darkness);
            this.groupBox_PPLZ_General_Action.Controls.Add(this.numericUpDown_PPLZ_PrintDarkness);
            this.groupBox_PPLZ_General_Action.Controls.Add(this.label_PPLZ_Print_Speed);
            this.groupBox_PPLZ_General_Action.Controls.Add(this.numericUpDown_PPLZ_PrintSpeed);
            this.groupBox_PPLZ_General_Action.Controls.Add(this.label_PPLZ_Action_Print_Speed_Unit);
            this.groupBox_PPLZ_General_Action.Controls.Add(this.label_PPLZ_Cut);
            this.groupBox_PPLZ_General_Action.Controls.Add(this.comboBox_PPLZ_Action_Cut);
            this.groupBox_PPLZ_General_Action.Controls.Add(this.label_PPLZ_Peeler);
            this.groupBox_PPLZ_General_Action.Controls.Add(this.comboBox_PPLZ_Action_Peeler);
            this.groupBox_PPLZ_General_Action.Controls.Add(this.label_PPLZ_Backfeed);
            this.groupBox_PPLZ_General_Action.Controls.Add(this.comboBox_PPLZ_Action_Backfeed);
            this.groupBox_PPLZ_General_Action.Location = new System.Drawing.Point(316, 8);
            this.groupBox_PPLZ_General_Action.Name = "groupBox_PPLZ_General_Action";
            this.groupBox_PPLZ_General_Action.Size = new System.Drawing.Size(300, 164);
            this.groupBox_PPLZ_General_Action.Text = "Action";
            // 
            // label_PPLZ_Print_Darkness
            // 
            this.label_PPLZ_Print_Darkness.Location = new System.Drawing.Point(8, 22);
            this.label_PPLZ_Print_Darkness.Name = "label_PPLZ_Print_Darkness";
            this.label_PPLZ_Print_Darkness.Size = new System.Drawing.Size(120, 20);
            this.label_PPLZ_Print_Darkness.Text = "Print darkness";
            // 
            // numericUpDown_PPLZ_PrintDarkness
            // 
            this.numericUpDown_PPLZ_PrintDarkness.Location = new System.Drawing.Point(136, 20);
            this.numericUpDown_PPLZ_PrintDarkness.Name = "numericUpDown_PPLZ_PrintDarkness";
            this.numericUpDown_PPLZ_PrintDarkness.Size = new System.Drawing.Size(100, 20);
            this.numericUpDown_PPLZ_PrintDarkness.Maximum = new decimal(new int[] { 30, 0, 0, 0 });
            // 
            // label_PPLZ_Print_Speed
            // 
            this.label_PPLZ_Print_Speed.Location = new System.Drawing.Point(8, 50);
            this.label_PPLZ_Print_Speed.Name = "label_PPLZ_Print_Speed";
            this.label_PPLZ_Print_Speed.Size = new System.Drawing.Size(120, 20);
            this.label_PPLZ_Print_Speed.Text = "Print speed";
            // 
            // numericUpDown_PPLZ_PrintSpeed
            // 
            this.numericUpDown_PPLZ_PrintSpeed.Location = new System.Drawing.Point(136, 48);
            this.numericUpDown_PPLZ_PrintSpeed.Name = "numericUpDown_PPLZ_PrintSpeed";
            this.numericUpDown_PPLZ_PrintSpeed.Size = new System.Drawing.Size(100, 20);
            // 
            // label_PPLZ_Action_Print_Speed_Unit
            // 
            this.label_PPLZ_Action_Print_Speed_Unit.Location = new System.Drawing.Point(240, 50);
            this.label_PPLZ_Action_Print_Speed_Unit.Name = "label_PPLZ_Action_Print_Speed_Unit";
            this.label_PPLZ_Action_Print_Speed_Unit.Size = new System.Drawing.Size(50, 20);
            this.label_PPLZ_Action_Print_Speed_Unit.Text = "ips";
            // 
            // label_PPLZ_Cut
            // 
            this.label_PPLZ_Cut.Location = new System.Drawing.Point(8, 78);
            this.label_PPLZ_Cut.Name = "label_PPLZ_Cut";
            this.label_PPLZ_Cut.Size = new System.Drawing.Size(120, 20);
            this.label_PPLZ_Cut.Text = "Cut";
            // 
            // comboBox_PPLZ_Action_Cut
            // 
            this.comboBox_PPLZ_Action_Cut.Location = new System.Drawing.Point(136, 76);
            this.comboBox_PPLZ_Action_Cut.Name = "comboBox_PPLZ_Action_Cut";
            this.comboBox_PPLZ_Action_Cut.Size = new System.Drawing.Size(150, 21);
            this.comboBox_PPLZ_Action_Cut.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // label_PPLZ_Peeler
            // 
            this.label_PPLZ_Peeler.Location = new System.Drawing.Point(8, 106);
            this.label_PPLZ_Peeler.Name = "label_PPLZ_Peeler";
            this.label_PPLZ_Peeler.Size = new System.Drawing.Size(120, 20);
            this.label_PPLZ_Peeler.Text = "Peeler";
            // 
            // comboBox_PPLZ_Action_Peeler
            // 
            this.comboBox_PPLZ_Action_Peeler.Location = new System.Drawing.Point(136, 104);
            this.comboBox_PPLZ_Action_Peeler.Name = "comboBox_PPLZ_Action_Peeler";
            this.comboBox_PPLZ_Action_Peeler.Size = new System.Drawing.Size(150, 21);
            this.comboBox_PPLZ_Action_Peeler.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // label_PPLZ_Backfeed
            // 
            this.label_PPLZ_Backfeed.Location = new System.Drawing.Point(8, 134);
            this.label_PPLZ_Backfeed.Name = "label_PPLZ_Backfeed";
            this.label_PPLZ_Backfeed.Size = new System.Drawing.Size(120, 20);
            this.label_PPLZ_Backfeed.Text = "Backfeed";
            // 
            // comboBox_PPLZ_Action_Backfeed
            // 
            this.comboBox_PPLZ_Action_Backfeed.Location = new System.Drawing.Point(136, 132);
            this.comboBox_PPLZ_Action_Backfeed.Name = "comboBox_PPLZ_Action_Backfeed";
            this.comboBox_PPLZ_Action_Backfeed.Size = new System.Drawing.Size(150, 21);
            this.comboBox_PPLZ_Action_Backfeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // groupBox_PPLZ_General_Control
            // 
            this.groupBox_PPLZ_General_Control.Controls.Add(this.label_PPLZ_Feed_Key);
            this.groupBox_PPLZ_General_Control.Controls.Add(this.comboBox_PPLZ_Control_FeedKey);
            this.groupBox_PPLZ_General_Control.Controls.Add(this.label_PPLZ_Auto_Head_Check);
            this.groupBox_PPLZ_General_Control.Controls.Add(this.comboBox_PPLZ_Control_AutoHeadCheck);
            this.groupBox_PPLZ_General_Control.Controls.Add(this.label_PPLZ_Auto_Calibration);
            this.groupBox_PPLZ_General_Control.Controls.Add(this.comboBox_PPLZ_Control_AutoCalibration);
            this.groupBox_PPLZ_General_Control.Controls.Add(this.label_PPLZ_Reprint_After_Error);
            this.groupBox_PPLZ_General_Control.Controls.Add(this.comboBox_PPLZ_Control_ReprintAfterError);
            this.groupBox_PPLZ_General_Control.Location = new System.Drawing.Point(316, 176);
            this.groupBox_PPLZ_General_Control.Name = "groupBox_PPLZ_General_Control";
            this.groupBox_PPLZ_General_Control.Size = new System.Drawing.Size(300, 136);
            this.groupBox_PPLZ_General_Control.Text = "Control";
            // 
            // label_PPLZ_Feed_Key
            // 
            this.label_PPLZ_Feed_Key.Location = new System.Drawing.Point(8, 22);
            this.label_PPLZ_Feed_Key.Name = "label_PPLZ_Feed_Key";
            this.label_PPLZ_Feed_Key.Size = new System.Drawing.Size(120, 20);
            this.label_PPLZ_Feed_Key.Text = "Feed key";
            // 
            // comboBox_PPLZ_Control_FeedKey
            // 
            this.comboBox_PPLZ_Control_FeedKey.Location = new System.Drawing.Point(136, 20);
            this.comboBox_PPLZ_Control_FeedKey.Name = "comboBox_PPLZ_Control_FeedKey";
            this.comboBox_PPLZ_Control_FeedKey.Size = new System.Drawing.Size(150, 21);
            this.comboBox_PPLZ_Control_FeedKey.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // label_PPLZ_Auto_Head_Check
            // 
            this.label_PPLZ_Auto_Head_Check.Location = new System.Drawing.Point(8, 50);
            this.label_PPLZ_Auto_Head_Check.Name = "label_PPLZ_Auto_Head_Check";
            this.label_PPLZ_Auto_Head_Check.Size = new System.Drawing.Size(120, 20);
            this.label_PPLZ_Auto_Head_Check.Text = "Auto head check";
            // 
            // comboBox_PPLZ_Control_AutoHeadCheck
            // 
            this.comboBox_PPLZ_Control_AutoHeadCheck.Location = new System.Drawing.Point(136, 48);
            this.comboBox_PPLZ_Control_AutoHeadCheck.Name = "comboBox_PPLZ_Control_AutoHeadCheck";
            this.comboBox_PPLZ_Control_AutoHeadCheck.Size = new System.Drawing.Size(150, 21);
            this.comboBox_PPLZ_Control_AutoHeadCheck.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // label_PPLZ_Auto_Calibration
            // 
            this.label_PPLZ_Auto_Calibration.Location = new System.Drawing.Point(8, 78);
            this.label_PPLZ_Auto_Calibration.Name = "label_PPLZ_Auto_Calibration";
            this.label_PPLZ_Auto_Calibration.Size = new System.Drawing.Size(120, 20);
            this.label_PPLZ_Auto_Calibration.Text = "Auto calibration";
            // 
            // comboBox_PPLZ_Control_AutoCalibration
            // 
            this.comboBox_PPLZ_Control_AutoCalibration.Location = new System.Drawing.Point(136, 76);
            this.comboBox_PPLZ_Control_AutoCalibration.Name = "comboBox_PPLZ_Control_AutoCalibration";
            this.comboBox_PPLZ_Control_AutoCalibration.Size = new System.Drawing.Size(150, 21);
            this.comboBox_PPLZ_Control_AutoCalibration.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // label_PPLZ_Reprint_After_Error
            // 
            this.label_PPLZ_Reprint_After_Error.Location = new System.Drawing.Point(8, 106);
            this.label_PPLZ_Reprint_After_Error.Name = "label_PPLZ_Reprint_After_Error";
            this.label_PPLZ_Reprint_After_Error.Size = new System.Drawing.Size(120, 20);
            this.label_PPLZ_Reprint_After_Error.Text = "Reprint after error";
            // 
            // comboBox_PPLZ_Control_ReprintAfterError
            // 
            this.comboBox_PPLZ_Control_ReprintAfterError.Location = new System.Drawing.Point(136, 104);
            this.comboBox_PPLZ_Control_ReprintAfterError.Name = "comboBox_PPLZ_Control_ReprintAfterError";
            this.comboBox_PPLZ_Control_ReprintAfterError.Size = new System.Drawing.Size(150, 21);
            this.comboBox_PPLZ_Control_ReprintAfterError.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // button_PPLZ_General_Get
            // 
            this.button_PPLZ_General_Get.Location = new System.Drawing.Point(316, 320);
            this.button_PPLZ_General_Get.Name = "button_PPLZ_General_Get";
            this.button_PPLZ_General_Get.Size = new System.Drawing.Size(90, 26);
            this.button_PPLZ_General_Get.Text = "Get";
            this.button_PPLZ_General_Get.UseVisualStyleBackColor = true;
            this.button_PPLZ_General_Get.Click += new System.EventHandler(this.button_PPLZ_General_Get_Click);
            // 
            // button_PPLZ_General_Send
            // 
            this.button_PPLZ_General_Send.Location = new System.Drawing.Point(412, 320);
            this.button_PPLZ_General_Send.Name = "button_PPLZ_General_Send";
            this.button_PPLZ_General_Send.Size = new System.Drawing.Size(90, 26);
            this.button_PPLZ_General_Send.Text = "Set";
            this.button_PPLZ_General_Send.UseVisualStyleBackColor = true;
            this.button_PPLZ_General_Send.Click += new System.EventHandler(this.button_PPLZ_General_Send_Click);
            // 
            // label_BT_Pincode
            // 
            this.label_BT_Pincode.Location = new System.Drawing.Point(16, 20);
            this.label_BT_Pincode.Name = "label_BT_Pincode";
            this.label_BT_Pincode.Size = new System.Drawing.Size(120, 20);
            this.label_BT_Pincode.Text = "PIN code";
            // 
            // textBox_BT_Pincode
            // 
            this.textBox_BT_Pincode.Location = new System.Drawing.Point(144, 18);
            this.textBox_BT_Pincode.Name = "textBox_BT_Pincode";
            this.textBox_BT_Pincode.Size = new System.Drawing.Size(160, 20);
            this.textBox_BT_Pincode.MaxLength = 16;
            this.textBox_BT_Pincode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_BT_Pincode_KeyPress);
            // 
            // label_BT_DeviceName
            // 
            this.label_BT_DeviceName.Location = new System.Drawing.Point(16, 48);
            this.label_BT_DeviceName.Name = "label_BT_DeviceName";
            this.label_BT_DeviceName.Size = new System.Drawing.Size(120, 20);
            this.label_BT_DeviceName.Text = "Device name";
            // 
            // textBox_BT_DeviceName
            // 
            this.textBox_BT_DeviceName.Location = new System.Drawing.Point(144, 46);
            this.textBox_BT_DeviceName.Name = "textBox_BT_DeviceName";
            this.textBox_BT_DeviceName.Size = new System.Drawing.Size(160, 20);
            this.textBox_BT_DeviceName.MaxLength = 16;
            // 
            // label_BT_BD_Address
            // 
            this.label_BT_BD_Address.Location = new System.Drawing.Point(16, 76);
            this.label_BT_BD_Address.Name = "label_BT_BD_Address";
            this.label_BT_BD_Address.Size = new System.Drawing.Size(120, 20);
            this.label_BT_BD_Address.Text = "BD address";
            // 
            // macAddressControl_BD_Address
            // 
            this.macAddressControl_BD_Address.Location = new System.Drawing.Point(144, 74);
            this.macAddressControl_BD_Address.Name = "macAddressControl_BD_Address";
            this.macAddressControl_BD_Address.Size = new System.Drawing.Size(160, 20);
            this.macAddressControl_BD_Address.ReadOnly = true;
            // 
            // label_BT_Inquiry_Control
            // 
            this.label_BT_Inquiry_Control.Location = new System.Drawing.Point(16, 104);
            this.label_BT_Inquiry_Control.Name = "label_BT_Inquiry_Control";
            this.label_BT_Inquiry_Control.Size = new System.Drawing.Size(120, 20);
            this.label_BT_Inquiry_Control.Text = "Inquiry";
            // 
            // comboBox_BT_Inquiry_Control
            // 
            this.comboBox_BT_Inquiry_Control.Location = new System.Drawing.Point(144, 102);
            this.comboBox_BT_Inquiry_Control.Name = "comboBox_BT_Inquiry_Control";
            this.comboBox_BT_Inquiry_Control.Size = new System.Drawing.Size(160, 21);
            this.comboBox_BT_Inquiry_Control.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // button_BT_Get
            // 
            this.button_BT_Get.Location = new System.Drawing.Point(144, 140);
            this.button_BT_Get.Name = "button_BT_Get";
            this.button_BT_Get.Size = new System.Drawing.Size(90, 26);
            this.button_BT_Get.Text = "Get";
            this.button_BT_Get.UseVisualStyleBackColor = true;
            this.button_BT_Get.Click += new System.EventHandler(this.button_BT_Get_Click);
            // 
            // button_BT_Send
            // 
            this.button_BT_Send.Location = new System.Drawing.Point(240, 140);
            this.button_BT_Send.Name = "button_BT_Send";
            this.button_BT_Send.Size = new System.Drawing.Size(90, 26);
            this.button_BT_Send.Text = "Set";
            this.button_BT_Send.UseVisualStyleBackColor = true;
            this.button_BT_Send.Click += new System.EventHandler(this.button_BT_Send_Click);
            // 
            // PageParameter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl_Parameter);
            this.Name = "PageParameter";
            this.Size = new System.Drawing.Size(640, 400);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_PPLZ_LabelWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_PPLZ_LabelHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_PPLZ_Position_X)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_PPLZ_Position_Y)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_PPLZ_TearOff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_PPLZ_POS_Cutter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_PPLZ_PrintDarkness)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_PPLZ_PrintSpeed)).EndInit();
            this.groupBox_PPLZ_General_Control.ResumeLayout(false);
            this.groupBox_PPLZ_General_Control.PerformLayout();
            this.groupBox_PPLZ_General_Action.ResumeLayout(false);
            this.groupBox_PPLZ_General_Action.PerformLayout();
            this.groupBox_PPLZ_General_Position.ResumeLayout(false);
            this.groupBox_PPLZ_General_Position.PerformLayout();
            this.groupBox_PPLZ_General_Label.ResumeLayout(false);
            this.groupBox_PPLZ_General_Label.PerformLayout();
            this.groupBox_PPLZ_General_Supply.ResumeLayout(false);
            this.groupBox_PPLZ_General_Supply.PerformLayout();
            this.tabPage_Bluetooth.ResumeLayout(false);
            this.tabPage_Bluetooth.PerformLayout();
            this.tabPage_PPLZ_General.ResumeLayout(false);
            this.tabPage_PPLZ_General.PerformLayout();
            this.tabControl_Parameter.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button button_BT_Get;
        private System.Windows.Forms.Button button_BT_Send;
    }
}
