using System;
using System.Reflection;
using System.Windows.Forms;
using BarcodePrinter_API.Comm;
using Common_Method;

namespace Printer_Utility
{
    /// <summary>
    /// The Search page: lists the USB printers found and makes the chosen one the current port.
    /// </summary>
    public class PageSearch : PageBase
    {
        private ComboBox comboBox_Interface = new ComboBox();
        private ListView listView_Printer = new ListView();
        private Button button_Search = new Button();
        private Button button_Select = new Button();

        public PageSearch(FormMain form) : base(form)
        {
            comboBox_Interface.Name = "comboBox_Interface";
            comboBox_Interface.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox_Interface.SetBounds(12, 12, 120, 24);
            // A LAN search needs SNMP, which is not here: only USB is offered.
            foreach (InterfaceType type in Constant.strSearchInfo)
            {
                if (InterfaceType.USB == type) comboBox_Interface.Items.Add(type.ToDescriptionString());
            }
            comboBox_Interface.SelectedIndex = 0;
            listView_Printer.Name = "listView_Printer";
            listView_Printer.View = View.Details;
            listView_Printer.FullRowSelect = true;
            listView_Printer.MultiSelect = false;
            listView_Printer.Columns.Add(GetResourceString.GetString("TITLE_MODEL_NAME"), 150);
            listView_Printer.Columns.Add(GetResourceString.GetString("TITLE_HARDWARE_ID"), 250);
            listView_Printer.SetBounds(12, 44, 420, 240);
            listView_Printer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            listView_Printer.DoubleClick += new EventHandler(button_Select_Click);
            button_Search.Name = "button_Search";
            button_Search.Text = GetResourceString.GetString("TITLE_SEARCH");
            button_Search.SetBounds(140, 11, 88, 26);
            button_Search.Click += new EventHandler(button_Search_Click);
            button_Select.Name = "button_Select";
            button_Select.Text = GetResourceString.GetString("TITLE_SELECT");
            button_Select.SetBounds(236, 11, 88, 26);
            button_Select.Click += new EventHandler(button_Select_Click);
            Controls.AddRange(new Control[] { comboBox_Interface, listView_Printer, button_Search, button_Select });
        }

        private void button_Search_Click(object sender, EventArgs e)
        {
            listView_Printer.Items.Clear();
            try
            {
                string[] hardwareID = new string[0];
                string[] modelName = new string[0];
                string[] devicePaths = USBConnection.GetDevicePaths(ref hardwareID, ref modelName);
                for (int i = 0; i < devicePaths.Length; i++)
                {
                    ListViewItem item = new ListViewItem(modelName[i]) { Tag = devicePaths[i], ToolTipText = devicePaths[i] };
                    item.SubItems.Add(hardwareID[i]);
                    listView_Printer.Items.Add(item);
                }
            }
            catch (Exception ex)
            {
                ShowException.Show(Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        private void button_Select_Click(object sender, EventArgs e)
        {
            if (0 == listView_Printer.SelectedItems.Count) return;
            ListViewItem item = listView_Printer.SelectedItems[0];
            setting.AppInfo.Main_USBDevicePath = (string)item.Tag;
            setting.AppInfo.Main_USBModelName = item.Text;
            parentForm.SetComboBoxPortName("USB");
        }
    }
}
