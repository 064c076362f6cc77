/*
 * Dialog for choosing a printer's LAN address and port, optionally with a checkable list of
 * several address/port pairs. The caller sets Address, Port, PortList, EnablePort, MultiSelect and
 * AddressList before showing it, and the Load handler copies them into the controls. OK validates
 * the typed address and port, stores them back in Address and Port, and rebuilds AddressList from
 * the list view. In list mode a hashtable keyed by "address:port" mirrors the list rows, so Add,
 * Delete and Clear must update both together to keep duplicates out. Without MultiSelect the list
 * and the Add button are hidden and only one address is edited.
 */
namespace BarcodePrinter_API.Comm
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Net;
    using System.Linq;
    using static TCPDialog;

    internal class TCPSettingForm : Form
    {
        private ListView listView_Address;
        private Panel panel1;
        private Label label_Address;
        private ComboBox comboBox_Port;
        private Label label_Port;
        private Button button_Cancel;
        private Button button_OK;
        private Button button_Add;
        private ColumnHeader columnHeader_Address;
        private ColumnHeader columnHeader_Port;
        private ContextMenuStrip contextMenuStrip;
        private ToolStripMenuItem checkToolStripMenuItem;
        private ToolStripMenuItem checkAllToolStripMenuItem;
        private ToolStripMenuItem deleteToolStripMenuItem;
        private ToolStripMenuItem clearToolStripMenuItem;
        private ToolStripMenuItem uncheckToolStripMenuItem;
        private ToolStripMenuItem uncheckAllToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator2;
        private MaskedTextBox ipAddressControl;

        /// <summary>
        /// Input and output list of address/port rows: Load reads it to fill the list, OK replaces
        /// it with one entry per list row, and Reset sets it to null.
        /// </summary>
        public TCPListItem[] AddressList = null;
        /// <summary>
        /// Backing value for Port; the setter keeps it within 0-65535, and the default matches the
        /// designer's "9100" text.
        /// </summary>
        private int _port = 9100;
        /// <summary>
        /// Optional port choices that replace the combo box items on Load; null keeps the
        /// designer's "2000" and "9100".
        /// </summary>
        private int[] _portList = null;
        /// <summary>
        /// Maps "address:port" to its ListViewItem so duplicate rows are rejected. It is created
        /// only in Load when MultiSelect is true, and the Add, Delete and Clear handlers rely on it
        /// existing.
        /// </summary>
        private Hashtable _addressListTables = null;
        // ダイアログタイトル
        private string _MessageBoxCaption = null;
        // 選択したIPアドレス
        private string _Address = null;
        // ポートの入力を有効 or 無効にする
        private bool _EnablePort = false;
        // マルチセレクトを有効 or 無効にする
        private bool _MultiSelect = false;

        /// <summary>
        /// Disposes the designer's component container, which owns the context menu, together with
        /// the form.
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
        /// Builds a checkable details-view list, sorted ascending by address text, with a
        /// Check/Uncheck/Delete/Clear context menu. Below it sits a panel at Y 192 holding the
        /// address box, port combo and buttons; Load uses that Y to shrink the form in
        /// single-address mode.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.listView_Address = new System.Windows.Forms.ListView();
            this.columnHeader_Address = new System.Windows.Forms.ColumnHeader();
            this.columnHeader_Port = new System.Windows.Forms.ColumnHeader();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.checkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.checkAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.uncheckToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uncheckAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ipAddressControl = new System.Windows.Forms.MaskedTextBox();
            this.button_Add = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.button_OK = new System.Windows.Forms.Button();
            this.comboBox_Port = new System.Windows.Forms.ComboBox();
            this.label_Port = new System.Windows.Forms.Label();
            this.label_Address = new System.Windows.Forms.Label();
            this.contextMenuStrip.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // listView_Address
            // 
            this.listView_Address.CheckBoxes = true;
            this.listView_Address.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader_Address,
            this.columnHeader_Port});
            this.listView_Address.ContextMenuStrip = this.contextMenuStrip;
            this.listView_Address.FullRowSelect = true;
            this.listView_Address.HideSelection = false;
            this.listView_Address.Location = new System.Drawing.Point(12, 12);
            this.listView_Address.Name = "listView_Address";
            this.listView_Address.ShowItemToolTips = true;
            this.listView_Address.Size = new System.Drawing.Size(340, 174);
            this.listView_Address.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.listView_Address.TabIndex = 0;
            this.listView_Address.UseCompatibleStateImageBehavior = false;
            this.listView_Address.View = System.Windows.Forms.View.Details;

            this.columnHeader_Address.Text = "IP Address";
            this.columnHeader_Address.Width = 276;
            this.columnHeader_Port.Text = "Port";
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.checkToolStripMenuItem,
            this.checkAllToolStripMenuItem,
            this.toolStripSeparator1,
            this.uncheckToolStripMenuItem,
            this.uncheckAllToolStripMenuItem,
            this.toolStripSeparator2,
            this.deleteToolStripMenuItem,
            this.clearToolStripMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(140, 148);
            // 
            // checkToolStripMenuItem
            // 
            this.checkToolStripMenuItem.Name = "checkToolStripMenuItem";
            this.checkToolStripMenuItem.Size = new System.Drawing.Size(139, 22);
            this.checkToolStripMenuItem.Text = "Check";
            this.checkToolStripMenuItem.Click += new System.EventHandler(this.checkToolStripMenuItem_Click);
            // 
            // checkAllToolStripMenuItem
            // 
            this.checkAllToolStripMenuItem.Name = "checkAllToolStripMenuItem";
            this.checkAllToolStripMenuItem.Size = new System.Drawing.Size(139, 22);
            this.checkAllToolStripMenuItem.Text = "Check All";
            this.checkAllToolStripMenuItem.Click += new System.EventHandler(this.checkAllToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(136, 6);
            // 
            // uncheckToolStripMenuItem
            // 
            this.uncheckToolStripMenuItem.Name = "uncheckToolStripMenuItem";
            this.uncheckToolStripMenuItem.Size = new System.Drawing.Size(139, 22);
            this.uncheckToolStripMenuItem.Text = "Uncheck";
            this.uncheckToolStripMenuItem.Click += new System.EventHandler(this.uncheckToolStripMenuItem_Click);
            // 
            // uncheckAllToolStripMenuItem
            // 
            this.uncheckAllToolStripMenuItem.Name = "uncheckAllToolStripMenuItem";
            this.uncheckAllToolStripMenuItem.Size = new System.Drawing.Size(139, 22);
            this.uncheckAllToolStripMenuItem.Text = "Uncheck All";
            this.uncheckAllToolStripMenuItem.Click += new System.EventHandler(this.uncheckAllToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(136, 6);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(139, 22);
            this.deleteToolStripMenuItem.Text = "Delete";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // clearToolStripMenuItem
            // 
            this.clearToolStripMenuItem.Name = "clearToolStripMenuItem";
            this.clearToolStripMenuItem.Size = new System.Drawing.Size(139, 22);
            this.clearToolStripMenuItem.Text = "Clear";
            this.clearToolStripMenuItem.Click += new System.EventHandler(this.clearToolStripMenuItem_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.ipAddressControl);
            this.panel1.Controls.Add(this.button_Add);
            this.panel1.Controls.Add(this.button_Cancel);
            this.panel1.Controls.Add(this.button_OK);
            this.panel1.Controls.Add(this.comboBox_Port);
            this.panel1.Controls.Add(this.label_Port);
            this.panel1.Controls.Add(this.label_Address);
            this.panel1.Location = new System.Drawing.Point(1, 192);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(363, 101);
            this.panel1.TabIndex = 6;
            // 
            // ipAddressControl
            // 
            this.ipAddressControl.Location = new System.Drawing.Point(106, 10);
            this.ipAddressControl.Name = "ipAddressControl";
            this.ipAddressControl.Size = new System.Drawing.Size(245, 22);
            this.ipAddressControl.TabIndex = 1;
            ipAddressControl.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ipAddressControl_KeyPress);
            // 
            // button_Add
            // 
            this.button_Add.Location = new System.Drawing.Point(11, 63);
            this.button_Add.Name = "button_Add";
            this.button_Add.Size = new System.Drawing.Size(96, 23);
            this.button_Add.TabIndex = 5;
            this.button_Add.Text = "Add";
            this.button_Add.UseVisualStyleBackColor = true;
            this.button_Add.Click += new System.EventHandler(this.button_Add_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.Location = new System.Drawing.Point(255, 63);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(96, 23);
            this.button_Cancel.TabIndex = 4;
            this.button_Cancel.Text = "Cancel";
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // button_OK
            // 
            this.button_OK.Location = new System.Drawing.Point(133, 63);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(96, 23);
            this.button_OK.TabIndex = 3;
            this.button_OK.Text = "OK";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // comboBox_Port
            // 
            this.comboBox_Port.FormatString = "N0";
            this.comboBox_Port.Items.AddRange(new object[] {
            "2000",
            "9100"});
            this.comboBox_Port.Location = new System.Drawing.Point(106, 37);
            this.comboBox_Port.Name = "comboBox_Port";
            this.comboBox_Port.Size = new System.Drawing.Size(245, 20);
            this.comboBox_Port.TabIndex = 2;
            this.comboBox_Port.Text = "9100";
            this.comboBox_Port.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBox_Port_KeyPress);
            // 
            // label_Port
            // 
            this.label_Port.AutoSize = true;
            this.label_Port.Location = new System.Drawing.Point(9, 41);
            this.label_Port.Name = "label_Port";
            this.label_Port.Size = new System.Drawing.Size(27, 12);
            this.label_Port.TabIndex = 7;
            this.label_Port.Text = "Port:";
            // 
            // label_Address
            // 
            this.label_Address.AutoSize = true;
            this.label_Address.Location = new System.Drawing.Point(9, 13);
            this.label_Address.Name = "label_Address";
            this.label_Address.Size = new System.Drawing.Size(58, 12);
            this.label_Address.TabIndex = 6;
            this.label_Address.Text = "IP Address:";
            // 
            // TCPSettingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(364, 292);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.listView_Address);

            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TCPSettingForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Setting LAN";
            this.Load += new System.EventHandler(this.TCPSettingForm_Load);
            this.contextMenuStrip.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Caption for every message box the dialog shows; the constructor sets it to an empty
        /// string.
        /// </summary>
        public string MessageBoxCaption { get { return _MessageBoxCaption; } set { _MessageBoxCaption = value; } }

        /// <summary>
        /// Address shown on Load; after OK it holds the validated address, as rewritten into the
        /// address box.
        /// </summary>
        public string Address { get { return _Address; } set { _Address = value; } }
        public int Port
        {
            get
            {
                return _port;
            }
            set
            {
                // Values outside 0-65535 throw BarcodePrinterIllegalArgumentException and leave
                // the old port in place.
                if (value >= 0 && value <= 65535) _port = value;
                else throw new BarcodePrinterIllegalArgumentException();
            }
        }
        public int[] PortList
        {
            get
            {
                return _portList;
            }
            set
            {
                // A null list is stored as is. A list with any port outside 0-65535 is rejected
                // whole before anything is stored.
                if (null != value)
                {
                    foreach (int item in value)
                    {
                        if (item < 0 || item > 65535) throw new BarcodePrinterIllegalArgumentException();
                    }
                }
                _portList = value;
            }
        }
        /// <summary>
        /// When false, Load disables the port combo, so only the given Port can be used.
        /// </summary>
        public bool EnablePort { get { return _EnablePort; } set { _EnablePort = value; } }
        /// <summary>
        /// Chooses between the list layout and the single-address layout; it is read only on Load,
        /// so it must be set before the dialog is shown.
        /// </summary>
        public bool MultiSelect { get { return _MultiSelect; } set { _MultiSelect = value; } }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 初期化
        /// </summary>
        public TCPSettingForm()
        {
            InitializeComponent();
            _MessageBoxCaption = "";
            _MultiSelect = true;
            _EnablePort = true;

            Reset();
        }

        /// <summary>
        /// 選択している項目のチェックを変更する
        /// </summary>
        /// <param name="isCheck">true=check/false=uncheck</param>
        private void SetListViewItemCheck(bool isCheck)
        {
            // BeginUpdate/EndUpdate make the list redraw once, and the loop walks the selection
            // from the last index down to 0.
            listView_Address.BeginUpdate();
            int count = listView_Address.SelectedItems.Count;
            while (0 != count)
            {
                count--;
                listView_Address.SelectedItems[count].Checked = isCheck;
            }
            listView_Address.EndUpdate();
        }

        /// <summary>
        /// リスト内の項目のチェックを変更する
        /// </summary>
        /// <param name="isCheck">true=check/false=uncheck</param>
        private void SetListViewItemCheckAll(bool isCheck)
        {
            // Same backward walk, but over every row, selected or not.
            int count = listView_Address.Items.Count;
            listView_Address.BeginUpdate();
            while (0 != count)
            {
                count--;
                listView_Address.Items[count].Checked = isCheck;
            }
            listView_Address.EndUpdate();
        }

        // リストのクリア
        public void Reset()
        {
            // Reset clears the address, list and port only; PortList, EnablePort and MultiSelect
            // keep their values.
            Address = "0.0.0.0";
            AddressList = null;
            Port = 9100;
        }
        
        /// <summary>
        /// TCPSettingForm Load event.
        /// </summary>
        private void TCPSettingForm_Load(object sender, EventArgs e)
        {
            try{
                // Exceptions anywhere in this handler reach the empty catch below, so the dialog
                // still opens, with the controls filled only up to that point.
                ipAddressControl.Text = Address;
                comboBox_Port.Text = Port.ToString();
                comboBox_Port.Enabled = EnablePort;
                // ComboboxのItemsを引数で上書き
                if (null != PortList)
                {
                    comboBox_Port.BeginUpdate();
                    comboBox_Port.Items.Clear();
                    foreach (int port in PortList)
                    {
                        // The PortList setter has already kept each value within 0-65535, so the
                        // ushort cast leaves it unchanged.
                        ushort _port = (ushort)port;
                        comboBox_Port.Items.Add(_port.ToString());
                    }
                    comboBox_Port.EndUpdate();
                }

                if (MultiSelect)
                {
                    // A new table on each Load, so the duplicate check sees only rows added from
                    // AddressList during this showing.
                    _addressListTables = new Hashtable();
                    // リストビュー項目を引数で上書き
                    if (null != AddressList)
                    {
                        listView_Address.BeginUpdate();
                        for (int i = 0; i < AddressList.Count(); i++)
                        {
                            // The key must use the same "address:port" form that Add and Delete
                            // build, or duplicates and deletions would not match.
                            string str = AddressList[i].Address + ":" + AddressList[i].Port.ToString();
                            // A repeated address and port is listed once, as the Add button does.
                            if (_addressListTables.ContainsKey(str)) continue;
                            ListViewItem item = new ListViewItem();
                            item.Text = AddressList[i].Address;
                            item.Checked = AddressList[i].Checked;
                            item.SubItems.Add(AddressList[i].Port.ToString());
                            listView_Address.Items.Add(item);
                            // HashTableに追加
                            _addressListTables.Add(str, item);
                        }
                        listView_Address.EndUpdate();
                    }
                }
                else
                {
                    // Single-address layout: the list is hidden, the panel moves to the top and
                    // the form shrinks by the panel's old Y. With the designer's Y of 192, the
                    // form loses 192 pixels of height.
                    Size size = this.Size;
                    Point p = panel1.Location;
                    listView_Address.Visible = false;
                    size.Height -= p.Y;
                    p.Y = 0;
                    panel1.Location = p;
                    this.Size = size;
                    button_Add.Visible = false;
                }
            }catch{
            }
        }

        private void ipAddressControl_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Accepts digits, hex letters a-f/A-F, ':', '.' and '%', so both IPv4 and IPv6 text,
            // including a '%' zone suffix, can be typed. Other printable keys are dropped, while
            // control keys such as Backspace pass.
            if (Char.IsDigit(e.KeyChar) || ':' == e.KeyChar || '.' == e.KeyChar || '%' == e.KeyChar
                || (('a' <= e.KeyChar && e.KeyChar <= 'f') || ('A' <= e.KeyChar && e.KeyChar <= 'F')))
            {
                e.Handled = false;
            }
            else
            {
                if (Char.IsControl(e.KeyChar))
                {
                    e.Handled = false;
                }
                else
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// コンボボックスの入力範囲を0-65535に設定する
        /// </summary>
        private void comboBox_Port_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Char.IsDigit(e.KeyChar))
            {
                // Builds the text as it would be after the key replaces the current selection, and
                // refuses the digit only if that result leaves 0-65535. E.g. with "6553" and the
                // caret at the end, '5' gives 65535 and passes, while '6' gives 65536 and is
                // refused.
                ComboBox temp = (ComboBox)sender;
                string str = temp.Text;
                str = str.Remove(temp.SelectionStart, temp.SelectionLength);
                str = str.Insert(temp.SelectionStart, e.KeyChar.ToString());
                // Text that is no number, such as pasted letters or too many digits, rejects the
                // key too.
                int value;
                if (int.TryParse(str, out value) && 0 <= value && value <= 65535) e.Handled = false;
                else e.Handled = true;
            }
            else
            {
                // For non-digit keys, control keys pass and everything else is blocked.
                if (Char.IsControl(e.KeyChar))
                {
                    e.Handled = false;
                }
                else
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// IPアドレスをリストに追加
        /// </summary>
        private void button_Add_Click(object sender, EventArgs e)
        {
            string ipport;
            int port;
            IPAddress _ipaddress;
            try
            {
                // IPAddress.Parse throws on text that is neither IPv4 nor IPv6; the catch then
                // shows a message and puts focus back in the address box.
                _ipaddress = IPAddress.Parse(ipAddressControl.Text);
            }
            catch
            {
                MessageBox.Show("Only IPv4 or IPv6 supported, please input again.",
                    MessageBoxCaption,
                    MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                ipAddressControl.Focus();
                return;
            }
            try
            {
                // Text that is not a base-10 int, or lies outside 0-65535, goes to the catch and
                // its range message.
                port = Convert.ToInt32(comboBox_Port.Text, 10);
                if (0 > port || port > 65535)
                {
                    throw new Exception();
                }
            }
            catch
            {
                MessageBox.Show(String.Format("The range of the port is 0-{0}, please input again.", (ushort)65535),
                    MessageBoxCaption,
                    MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                comboBox_Port.Focus();
                return;
            }
            // The parsed address is rewritten into the box through
            // TCPConnection.IPAddressNonTransitional, and that text, not the typed text, forms the
            // new row and its key.
            ipAddressControl.Text = TCPConnection.IPAddressNonTransitional(true, _ipaddress);
            ipport = ipAddressControl.Text + ":" + comboBox_Port.Text;

            // check double item
            if (_addressListTables.ContainsKey(ipport) == true) return;

            // New rows start checked and show the port column as SubItems[1], which Delete and OK
            // read back.
            ListViewItem item = new ListViewItem();
            item.Checked = true;
            item.Text = ipAddressControl.Text;
            item.SubItems.Add(comboBox_Port.Text);
            listView_Address.Items.Add(item);

            // Keeps the table in step with the list, so a later Delete can find and remove this
            // key.
            _addressListTables.Add(ipport, item);
        }

        /// <summary>
        /// 選択IPアドレス、ポート番号を保管して閉じる
        /// </summary>
        private void button_OK_Click(object sender, EventArgs e)
        {
            int port;
            IPAddress _ipaddress;
            try
            {
                // Same checks as Add. A failed check returns with DialogResult unset, so the
                // dialog stays open.
                _ipaddress = IPAddress.Parse(ipAddressControl.Text);
            }
            catch
            {
                MessageBox.Show("Only IPv4 or IPv6 supported, please input again.",
                    MessageBoxCaption,
                    MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                ipAddressControl.Focus();
                return;
            }
            try
            {
                port = Convert.ToInt32(comboBox_Port.Text, 10);
                if (0 > port || port > 65535)
                {
                    throw new Exception();
                }
            }
            catch
            {
                MessageBox.Show(String.Format("The range of the port is 0-{0}, please input again.", (ushort)65535),
                    MessageBoxCaption,
                    MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                comboBox_Port.Focus();
                return;
            }
            ipAddressControl.Text = TCPConnection.IPAddressNonTransitional(true, _ipaddress);
            Address = ipAddressControl.Text;
            Port = Convert.ToInt32(comboBox_Port.Text, 10);

            // Array.Resize also creates the array when AddressList is null. With an empty or
            // hidden list it becomes a zero-length array, not null.
            Array.Resize(ref AddressList, listView_Address.Items.Count);
            // Rows are copied in list order, which follows the ascending text sort rather than the
            // order in which they were added.
            for (int i = 0; i < listView_Address.Items.Count; i++)
            {
                AddressList[i] = new TCPListItem();
                AddressList[i].Address = listView_Address.Items[i].Text;
                AddressList[i].Checked = listView_Address.Items[i].Checked;
                AddressList[i].Port = Convert.ToInt32(listView_Address.Items[i].SubItems[1].Text, 10);
            }
            // Setting DialogResult closes a dialog shown with ShowDialog and tells the caller to
            // read Address, Port and AddressList.
            this.DialogResult = DialogResult.OK;
        }

        private void button_Cancel_Click(object sender, EventArgs e)
        {
            // Cancel leaves Address, Port and AddressList as they were before the dialog was
            // shown.
            this.DialogResult = DialogResult.Cancel;
        }

        private void checkToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetListViewItemCheck(true);
        }

        private void checkAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetListViewItemCheckAll(true);
        }

        private void uncheckToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetListViewItemCheck(false);
        }

        private void uncheckAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetListViewItemCheckAll(false);
        }

        /// <summary>
        /// 選択した行をリストから削除する
        /// </summary>
        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            listView_Address.BeginUpdate();
            // Removing a row shifts the selection, so each pass takes the first selected index;
            // the count taken beforehand bounds the loop.
            int count = listView_Address.SelectedIndices.Count;
            while (0 != count)
            {
                ListViewItem item = listView_Address.Items[listView_Address.SelectedIndices[0]];
                // The key is rebuilt from the row's text and port column, the same form used when
                // the row was added.
                string str = item.Text + ":" + item.SubItems[1].Text;
                _addressListTables.Remove(str);
                listView_Address.Items.RemoveAt(listView_Address.SelectedIndices[0]);
                count--;
            }
            listView_Address.EndUpdate();
        }

        /// <summary>
        /// リストをクリアする
        /// </summary>
        private void clearToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Asks first; answering No leaves both the list and the table untouched.
            if (DialogResult.No == MessageBox.Show("Are you sure to clear list?",
                    MessageBoxCaption,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1)) return;
            listView_Address.Items.Clear();
            // The table is cleared along with the list, so the same addresses can be added again.
            _addressListTables.Clear();
        }
    }
}
