using System;
using System.Linq;
using System.Windows.Forms;

namespace BarcodePrinter_API.Comm
{
    #region Comment
    /// <summary>Dialog class for setting Serial</summary>
    #endregion
    internal class SerialSettingForm : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.Button button_Default;
        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.ComboBox comboBox_PortName;
        private System.Windows.Forms.ComboBox comboBox_BaudRate;
        private System.Windows.Forms.ComboBox comboBox_DataBits;
        private System.Windows.Forms.ComboBox comboBox_Parity;
        private System.Windows.Forms.ComboBox comboBox_StopBits;
        private System.Windows.Forms.ComboBox comboBox_Handshake;
        private System.Windows.Forms.Label label_PortName;
        private System.Windows.Forms.Label label_BaudRate;
        private System.Windows.Forms.Label label_DataBits;
        private System.Windows.Forms.Label label_Parity;
        private System.Windows.Forms.Label label_StopBits;
        private System.Windows.Forms.Label label_Handshake;
        private System.Windows.Forms.Label label_FriendyName;
        private System.ComponentModel.IContainer components = null;

        private string[] _friendyNameList = new string[0];
        private string[] _deviceIDList = new string[0];

        public string PortName { get; set; }
        public string FriendyName { get; private set; }
        public bool FriendyNameVisible { get { return label_FriendyName.Visible; } set { label_FriendyName.Visible = value; } }
        public bool PortNameEnabled { get { return comboBox_PortName.Enabled; } set { comboBox_PortName.Enabled = value; } }
        public bool PortNameVisible { get { return comboBox_PortName.Visible; } set { comboBox_PortName.Visible = label_PortName.Visible = value; } }
        public int BaudRate { get; set; }
        public int[] BaudRateList { get; set; }
        public bool BaudRateEnabled { get { return comboBox_BaudRate.Enabled; } set { comboBox_BaudRate.Enabled = value; } }
        public bool BaudRateVisible { get { return comboBox_BaudRate.Visible; } set { comboBox_BaudRate.Visible = label_BaudRate.Visible = value; } }
        public int DataBits { get; set; }
        public int[] DataBitsList { get; set; }
        public bool DataBitsEnabled { get { return comboBox_DataBits.Enabled; } set { comboBox_DataBits.Enabled = value; } }
        public bool DataBitsVisible { get { return comboBox_DataBits.Visible; } set { comboBox_DataBits.Visible = label_DataBits.Visible = value; } }
        public SerialParity Parity { get; set; }
        public SerialParity[] ParityList { get; set; }
        public bool ParityEnabled { get { return comboBox_Parity.Enabled; } set { comboBox_Parity.Enabled = value; } }
        public bool ParityVisible { get { return comboBox_Parity.Visible; } set { comboBox_Parity.Visible = label_Parity.Visible = value; } }
        public SerialStopBits StopBits { get; set; }
        public SerialStopBits[] StopBitsList { get; set; }
        public bool StopBitsEnabled { get { return comboBox_StopBits.Enabled; } set { comboBox_StopBits.Enabled = value; } }
        public bool StopBitsVisible { get { return comboBox_StopBits.Visible; } set { comboBox_StopBits.Visible = label_StopBits.Visible = value; } }
        public SerialHandshake Handshake { get; set; }
        public SerialHandshake[] HandshakeList { get; set; }
        public bool HandshakeEnabled { get { return comboBox_Handshake.Enabled; } set { comboBox_Handshake.Enabled = value; } }
        public bool HandshakeVisible { get { return comboBox_Handshake.Visible; } set { comboBox_Handshake.Visible = label_Handshake.Visible = value; } }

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
            this.button_Cancel = new System.Windows.Forms.Button();
            this.button_Default = new System.Windows.Forms.Button();
            this.button_OK = new System.Windows.Forms.Button();
            this.label_FriendyName = new System.Windows.Forms.Label();
            this.SuspendLayout();
            this.comboBox_PortName = AddRow(ref this.label_PortName, "Port", 0, ComboBoxStyle.DropDown);
            this.comboBox_BaudRate = AddRow(ref this.label_BaudRate, "Baud rate", 1, ComboBoxStyle.DropDownList);
            this.comboBox_DataBits = AddRow(ref this.label_DataBits, "Data bits", 2, ComboBoxStyle.DropDownList);
            this.comboBox_Parity = AddRow(ref this.label_Parity, "Parity", 3, ComboBoxStyle.DropDownList);
            this.comboBox_StopBits = AddRow(ref this.label_StopBits, "Stop bits", 4, ComboBoxStyle.DropDownList);
            this.comboBox_Handshake = AddRow(ref this.label_Handshake, "Handshake", 5, ComboBoxStyle.DropDownList);
            this.comboBox_PortName.SelectedIndexChanged += new System.EventHandler(this.comboBox_PortName_SelectedIndexChanged);
            // 
            // label_FriendyName
            // 
            this.label_FriendyName.Location = new System.Drawing.Point(12, 186);
            this.label_FriendyName.Name = "label_FriendyName";
            this.label_FriendyName.Size = new System.Drawing.Size(268, 23);
            this.label_FriendyName.Visible = false;
            // 
            // button_Cancel
            // 
            this.button_Cancel.Location = new System.Drawing.Point(200, 220);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(80, 23);
            this.button_Cancel.TabIndex = 7;
            this.button_Cancel.Text = "Cancel";
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // button_Default
            // 
            this.button_Default.Location = new System.Drawing.Point(12, 220);
            this.button_Default.Name = "button_Default";
            this.button_Default.Size = new System.Drawing.Size(80, 23);
            this.button_Default.TabIndex = 8;
            this.button_Default.Text = "Default";
            this.button_Default.UseVisualStyleBackColor = true;
            this.button_Default.Click += new System.EventHandler(this.button_Default_Click);
            // 
            // button_OK
            // 
            this.button_OK.Location = new System.Drawing.Point(106, 220);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(80, 23);
            this.button_OK.TabIndex = 6;
            this.button_OK.Text = "OK";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // SerialSettingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 256);
            this.Controls.Add(this.label_FriendyName);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_Default);
            this.Controls.Add(this.button_OK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SerialSettingForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Setting Serial";
            this.Load += new System.EventHandler(this.SerialSettingForm_Load);
            this.ResumeLayout(false);
        }

        private ComboBox AddRow(ref Label label, string text, int row, ComboBoxStyle style)
        {
            label = new Label();
            label.Location = new System.Drawing.Point(12, 15 + row * 28);
            label.Size = new System.Drawing.Size(90, 20);
            label.Text = text;
            ComboBox comboBox = new ComboBox();
            comboBox.DropDownStyle = style;
            comboBox.Location = new System.Drawing.Point(110, 12 + row * 28);
            comboBox.Size = new System.Drawing.Size(170, 20);
            comboBox.TabIndex = row;
            this.Controls.Add(label);
            this.Controls.Add(comboBox);
            return comboBox;
        }

        #region Comment
        /// <summary>Constructor SerialSettingForm class object</summary>
        #endregion
        public SerialSettingForm()
        {
            InitializeComponent();
            BaudRateList = Enum.GetValues(typeof(BaudRate)).Cast<int>().ToArray();
            DataBitsList = new int[] { 7, 8 };
            ParityList = (SerialParity[])Enum.GetValues(typeof(SerialParity));
            StopBitsList = (SerialStopBits[])Enum.GetValues(typeof(SerialStopBits));
            HandshakeList = (SerialHandshake[])Enum.GetValues(typeof(SerialHandshake));
            Reset();
        }

        #region Comment
        /// <summary>Initialize the properties of a dialog class</summary>
        #endregion
        public void Reset()
        {
            PortName = "COM1";
            FriendyName = "";
            BaudRate = (int)Comm.BaudRate.Baud9600;
            DataBits = 8;
            Parity = SerialParity.None;
            StopBits = SerialStopBits.One;
            Handshake = SerialHandshake.None;
            ShowValues();
        }

        private static void Fill<T>(ComboBox comboBox, T[] list, T value)
        {
            comboBox.Items.Clear();
            foreach (T item in list)
                comboBox.Items.Add(item);
            comboBox.SelectedItem = value;
        }

        private void ShowValues()
        {
            Fill(comboBox_BaudRate, BaudRateList, BaudRate);
            Fill(comboBox_DataBits, DataBitsList, DataBits);
            Fill(comboBox_Parity, ParityList, Parity);
            Fill(comboBox_StopBits, StopBitsList, StopBits);
            Fill(comboBox_Handshake, HandshakeList, Handshake);
            comboBox_PortName.Text = PortName;
        }

        private void SerialSettingForm_Load(object sender, EventArgs e)
        {
            comboBox_PortName.Items.Clear();
            try
            {
                // Port enumeration failures are swallowed, as in ParallelSettingForm; the port
                // name can still be typed.
                string[] arry = EnumPort.GetPortNames(EnumPort.SearchType.Serial, ref _friendyNameList, ref _deviceIDList);
                foreach (string pn in arry)
                    comboBox_PortName.Items.Add(pn);
            }
            catch
            {
            }
            finally
            {
                ShowValues();
            }
        }

        private void comboBox_PortName_SelectedIndexChanged(object sender, EventArgs e)
        {
            int index = comboBox_PortName.SelectedIndex;
            label_FriendyName.Text = (0 <= index && index < _friendyNameList.Length) ? _friendyNameList[index] : "";
        }

        private void button_Default_Click(object sender, EventArgs e)
        {
            Reset();
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(comboBox_PortName.Text))
                return;
            PortName = comboBox_PortName.Text;
            FriendyName = label_FriendyName.Text;
            if (null != comboBox_BaudRate.SelectedItem) BaudRate = (int)comboBox_BaudRate.SelectedItem;
            if (null != comboBox_DataBits.SelectedItem) DataBits = (int)comboBox_DataBits.SelectedItem;
            if (null != comboBox_Parity.SelectedItem) Parity = (SerialParity)comboBox_Parity.SelectedItem;
            if (null != comboBox_StopBits.SelectedItem) StopBits = (SerialStopBits)comboBox_StopBits.SelectedItem;
            if (null != comboBox_Handshake.SelectedItem) Handshake = (SerialHandshake)comboBox_Handshake.SelectedItem;
            this.DialogResult = DialogResult.OK;
        }

        private void button_Cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
