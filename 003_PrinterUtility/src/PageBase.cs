using System.Windows.Forms;

namespace Printer_Utility
{
    /// <summary>
    /// A page of the main window: it belongs to a FormMain and works on its settings.
    /// </summary>
    public class PageBase : UserControl, IPageControl
    {
        public FormMain parentForm;

        public PageBase()
        {
        }

        public PageBase(FormMain form)
        {
            parentForm = form;
        }

        public Setting setting
        {
            get { return parentForm.setting; }
        }

        public virtual void LoadSetting()
        {
        }

        public virtual void SaveSetting()
        {
        }

        /// <summary>
        /// Shows what fits the emulation (its Value in Constant.strEmulation).
        /// </summary>
        public virtual void ChangePage(int emulation)
        {
        }

        /// <summary>
        /// Sets the range, step and decimals of the control from the row of conditions for unit.
        /// </summary>
        public void SetNumericUpDownCondition(NumericUpDown control, UnitType unit, NumberCondition[] conditions)
        {
            foreach (NumberCondition condition in conditions)
            {
                if (condition.Type != unit) continue;
                control.Minimum = decimal.MinValue;
                control.Maximum = condition.Maximum;
                control.Minimum = condition.Minimum;
                control.Increment = condition.Increment;
                control.DecimalPlaces = condition.DecimalPlaces;
                control.Hexadecimal = condition.Hexadecimal;
                return;
            }
        }
    }
}
