/*
 * Builds the download page in code: a file list, a memory or flash destination list, and three
 * buttons that share one click handler, which tells them apart by sender. Paths come from
 * AddFirmwareFile or a multi-select file dialog, and Remove drops only the selected entry.
 * Download reads each listed file whole and passes its bytes and file name to the owning form's
 * SendData in list order. Any exception during a click is reported through ShowException and does
 * not leave the handler.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Common_Method;

namespace Printer_Utility
{
    /// <summary>
    /// The Download page: a list of files that are sent to the printer on the current port.
    /// </summary>
    public class PageDownload : PageBase
    {
        private ListBox listBox_File = new ListBox();
        private ComboBox comboBox_Destination = new ComboBox();
        private Button button_Add = new Button();
        private Button button_Remove = new Button();
        private Button button_Download = new Button();

        public PageDownload(FormMain form) : base(form)
        {
            listBox_File.Name = "listBox_File";
            listBox_File.SetBounds(12, 12, 400, 200);
            // Anchoring to left and right makes the list stretch with the page's width, while the
            // combo box and buttons below keep their places.
            listBox_File.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            comboBox_Destination.Name = "comboBox_Destination";
            comboBox_Destination.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox_Destination.Items.AddRange(new object[] { GetResourceString.GetString("TITLE_MEMORY"), GetResourceString.GetString("TITLE_FLASH") });
            // Index 0 is the memory item, the same one that ChangeDownloadToMemory selects again.
            comboBox_Destination.SelectedIndex = 0;
            comboBox_Destination.SetBounds(12, 220, 120, 24);
            // The buttons sit at x 140, 232 and 324, each 88 pixels wide with a 4-pixel gap after
            // it.
            InitButton(button_Add, "button_Add", "TITLE_ADD", 140);
            InitButton(button_Remove, "button_Remove", "TITLE_REMOVE", 232);
            InitButton(button_Download, "button_Download", "TITLE_DOWNLOAD", 324);
            Controls.AddRange(new Control[] { listBox_File, comboBox_Destination, button_Add, button_Remove, button_Download });
        }

        private void InitButton(Button button, string name, string text, int left)
        {
            button.Name = name;
            button.Text = GetResourceString.GetString(text);
            button.SetBounds(left, 219, 88, 26);
            button.Click += new EventHandler(button_Click);
        }

        /// <summary>
        /// Adds a file to the download list (the -f start argument).
        /// </summary>
        public void AddFirmwareFile(string path)
        {
            // Contains compares the path strings exactly, so the same file given with different
            // casing or as a relative path is listed twice.
            if (!listBox_File.Items.Contains(path))
            {
                listBox_File.Items.Add(path);
            }
        }

        /// <summary>
        /// Makes memory the download destination again; FormMain calls it on every port change.
        /// </summary>
        public void ChangeDownloadToMemory()
        {
            comboBox_Destination.SelectedIndex = 0;
        }

        private void button_Click(object sender, EventArgs e)
        {
            try
            {
                if (sender == button_Add)
                {
                    using (OpenFileDialog dialog = new OpenFileDialog())
                    {
                        dialog.Multiselect = true;
                        if (DialogResult.OK == dialog.ShowDialog())
                        {
                            foreach (string file in dialog.FileNames) AddFirmwareFile(file);
                        }
                    }
                }
                else if (sender == button_Remove)
                {
                    if (null != listBox_File.SelectedItem) listBox_File.Items.Remove(listBox_File.SelectedItem);
                }
                else
                {
                    // The catch lies outside this loop, so a file that fails to read or send ends
                    // the run: earlier files stay sent and later ones are skipped.
                    foreach (string file in listBox_File.Items)
                    {
                        parentForm.SendData(File.ReadAllBytes(file), false, Path.GetFileName(file));
                    }
                }
            }
            catch (Exception ex)
            {
                ShowException.Show(Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }
    }
}
