using System;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Common_Method;

namespace Printer_Utility
{
    /// <summary>
    /// The Tool page: sends one of the printer's query commands (Constant.strStatusCommandData)
    /// and shows what the printer answers.
    /// </summary>
    public class PageTool : PageBase
    {
        private ComboBox comboBox_Command = new ComboBox();
        private TextBox textBox_Answer = new TextBox();
        private Button[] buttons = new Button[4];

        public PageTool(FormMain form) : base(form)
        {
            comboBox_Command.Name = "comboBox_Command";
            comboBox_Command.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox_Command.SetBounds(12, 12, 300, 24);
            foreach (CommandDataEx data in Constant.strStatusCommandData)
            {
                comboBox_Command.Items.Add(GetResourceString.GetString(data.Name));
            }
            comboBox_Command.SelectedIndex = 0;
            textBox_Answer.Name = "textBox_Answer";
            textBox_Answer.Multiline = true;
            textBox_Answer.ReadOnly = true;
            textBox_Answer.ScrollBars = ScrollBars.Both;
            textBox_Answer.SetBounds(12, 76, 420, 240);
            textBox_Answer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            Controls.AddRange(new Control[] { comboBox_Command, textBox_Answer });
            foreach (ButtonType type in Enum.GetValues(typeof(ButtonType)))
            {
                Button button = new Button
                {
                    Name = "button_" + type,
                    Text = GetResourceString.GetString("TITLE_" + type.ToString().ToUpperInvariant()),
                    Tag = type,
                };
                button.SetBounds(12 + 100 * (int)type, 42, 92, 26);
                button.Click += new EventHandler(button_Click);
                buttons[(int)type] = button;
                Controls.Add(button);
            }
            SetButtons(false);
        }

        /// <summary>
        /// While a Get runs only Stop and Clear are enabled.
        /// </summary>
        private void SetButtons(bool isGetting)
        {
            buttons[(int)ButtonType.Send].Enabled = !isGetting;
            buttons[(int)ButtonType.Get].Enabled = !isGetting;
            buttons[(int)ButtonType.Stop].Enabled = isGetting;
        }

        private void ProcessData(byte[] src)
        {
            textBox_Answer.AppendText(Encoding.ASCII.GetString(src));
        }

        private void WorkerCompleted()
        {
            SetButtons(false);
        }

        private void button_Click(object sender, EventArgs e)
        {
            try
            {
                CommandDataEx command = Constant.strStatusCommandData[comboBox_Command.SelectedIndex];
                switch ((ButtonType)((Button)sender).Tag)
                {
                    case ButtonType.Send:
                        parentForm.SendData(command.Command, false, comboBox_Command.Text);
                        break;
                    case ButtonType.Get:
                        if (parentForm.StopGetStatusData()) return;
                        SetButtons(true);
                        parentForm.ProgressMessage = comboBox_Command.Text;
                        parentForm.GetStatusData(command.Command, ProcessData, WorkerCompleted);
                        break;
                    case ButtonType.Stop:
                        parentForm.StopGetStatusData();
                        break;
                    case ButtonType.Clear:
                        textBox_Answer.Clear();
                        break;
                }
            }
            catch (Exception ex)
            {
                ShowException.Show(Name, MethodBase.GetCurrentMethod().Name, ex);
            }
        }
    }
}
