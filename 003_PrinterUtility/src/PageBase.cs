using System;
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
        /// Sets the range, step and decimals of the control from the row of conditions for unit. A
        /// row whose range is 0 to 0 takes the range of the row that has one, converted to its unit
        /// at the current DPI (a position range is given in dots only).
        /// </summary>
        public void SetNumericUpDownCondition(NumericUpDown control, UnitType unit, NumberCondition[] conditions)
        {
            NumberCondition row = Array.Find(conditions, condition => condition.Type == unit);
            if (null == row) return;
            decimal maximum = row.Maximum, minimum = row.Minimum;
            NumberCondition ranged = Array.Find(conditions, condition => condition.Maximum != condition.Minimum);
            if (maximum == minimum && null != ranged)
            {
                decimal scale = ToMM(ranged.Type) / ToMM(unit);
                maximum = decimal.Round(ranged.Maximum * scale, row.DecimalPlaces);
                minimum = decimal.Round(ranged.Minimum * scale, row.DecimalPlaces);
            }
            control.Minimum = decimal.MinValue;
            control.Maximum = maximum;
            control.Minimum = minimum;
            control.Increment = row.Increment;
            control.DecimalPlaces = row.DecimalPlaces;
            control.Hexadecimal = row.Hexadecimal;
        }

        /// <summary>
        /// Millimetres in one of the unit.
        /// </summary>
        protected decimal ToMM(UnitType unit)
        {
            switch (unit)
            {
                case UnitType.inch:
                    return 25.4M;
                case UnitType.dots:
                    return 25.4M / parentForm.CurrentDPIValue;
                default:
                    return 1;
            }
        }
    }
}
