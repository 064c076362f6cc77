using System.ComponentModel;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

namespace Printer_Utility
{
    /// <summary>
    /// Switches the UI culture and applies a form's resources in it again.
    /// </summary>
    public class ChangeLanguage
    {
        public static string InstalledUICulture
        {
            get { return CultureInfo.InstalledUICulture.Name; }
        }

        public void Apply(Form form, string culture)
        {
            CultureInfo cultureInfo = new CultureInfo(culture);
            Thread.CurrentThread.CurrentUICulture = cultureInfo;
            ComponentResourceManager resources = new ComponentResourceManager(form.GetType());
            resources.ApplyResources(form, "$this", cultureInfo);
            Apply(form.Controls, resources, cultureInfo);
        }

        private void Apply(Control.ControlCollection controls, ComponentResourceManager resources, CultureInfo culture)
        {
            foreach (Control control in controls)
            {
                resources.ApplyResources(control, control.Name, culture);
                if (control is ToolStrip)
                {
                    Apply(((ToolStrip)control).Items, resources, culture);
                }
                Apply(control.Controls, resources, culture);
            }
        }

        private void Apply(ToolStripItemCollection items, ComponentResourceManager resources, CultureInfo culture)
        {
            foreach (ToolStripItem item in items)
            {
                resources.ApplyResources(item, item.Name, culture);
                if (item is ToolStripDropDownItem)
                {
                    Apply(((ToolStripDropDownItem)item).DropDownItems, resources, culture);
                }
            }
        }
    }
}
