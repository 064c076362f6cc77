using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace BarcodePrinter_API.Comm
{
    #region Comment
    /// <summary>Dialog class for setting Paralleling</summary>
    #endregion
    internal class ParallelSettingForm : System.Windows.Forms.Form
    {
        #region Comment
        /// <summary>Button</summary>
        #endregion
        private System.Windows.Forms.Button button_Cancel;
        #region Comment
        /// <summary>Button</summary>
        #endregion
        private System.Windows.Forms.Button button_Default;
        #region Comment
        /// <summary>Button</summary>
        #endregion
        private System.Windows.Forms.Button button_OK;
        #region Comment
        /// <summary>List box</summary>
        #endregion
        private System.Windows.Forms.ListBox listBox_PortName;
        #region Comment
        /// <summary>Port name</summary>
        #endregion
        private string _portName;

        #region Comment
        /// <summary>Release of resources used by the ParallelSettingForm class object</summary>
        /// <param name="disposing">have you called the Dispose method in object</param>
        #endregion
        protected override void Dispose(bool disposing)
        {
            // components is the designer container. The controls themselves are disposed through
            // base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Comment
        /// <summary>Method to build a user interface </summary>
        #endregion
        private void InitializeComponent()
        {
            this.button_Cancel = new System.Windows.Forms.Button();
            this.button_Default = new System.Windows.Forms.Button();
            this.button_OK = new System.Windows.Forms.Button();
            this.listBox_PortName = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // button_Cancel
            // 
            this.button_Cancel.Location = new System.Drawing.Point(200, 256);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(80, 23);
            this.button_Cancel.TabIndex = 1;
            this.button_Cancel.Text = "Cancel";
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // button_Default
            // 
            this.button_Default.Location = new System.Drawing.Point(12, 256);
            this.button_Default.Name = "button_Default";
            this.button_Default.Size = new System.Drawing.Size(80, 23);
            this.button_Default.TabIndex = 2;
            this.button_Default.Text = "Default";
            this.button_Default.UseVisualStyleBackColor = true;
            this.button_Default.Click += new System.EventHandler(this.button_Default_Click);
            // 
            // button_OK
            // 
            this.button_OK.Location = new System.Drawing.Point(106, 256);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(80, 23);
            this.button_OK.TabIndex = 0;
            this.button_OK.Text = "OK";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // listBox_PortName
            // 
            this.listBox_PortName.FormattingEnabled = true;
            this.listBox_PortName.ItemHeight = 12;
            this.listBox_PortName.Location = new System.Drawing.Point(12, 12);
            this.listBox_PortName.Name = "listBox_PortName";
            this.listBox_PortName.Size = new System.Drawing.Size(268, 232);
            this.listBox_PortName.TabIndex = 3;
            // 
            // ParallelSettingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 292);
            this.Controls.Add(this.listBox_PortName);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_Default);
            this.Controls.Add(this.button_OK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ParallelSettingForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Setting Parallel";
            this.Load += new System.EventHandler(this.ParallelSettingForm_Load);
            this.ResumeLayout(false);
        }
        #region Comment
        /// <summary>Get or set the port name</summary>
        #endregion
        public string PortName
        {
            set
            {
                // Only names beginning with "LPT" are accepted, compared case-sensitively, so
                // "lpt1" and "COM1" both throw. A null value throws from IndexOf before the check
                // is reached.
                if (0 == value.IndexOf("LPT"))
                    _portName = value;
                else
                    throw new BarcodePrinterIllegalArgumentException();
            }
            get { return _portName; }
        }

        #region Comment
        /// <summary>Component container</summary>
        #endregion
        private System.ComponentModel.IContainer components = null;

        #region Comment
        /// <summary>Constructor ParallelSettingForm class object</summary>
        #endregion
        public ParallelSettingForm()
        {
            // Reset writes to listBox_PortName, so it must run after InitializeComponent has
            // created the control.
            InitializeComponent();
            Reset();
        }

        #region Comment
        /// <summary>Initialize the properties of a dialog class</summary>
        #endregion
        public void Reset()
        {
            PortName = "LPT1";
            // Setting Text selects the list item with that text, if one is present.
            listBox_PortName.Text = PortName;
        }

        #region Comment
        /// <summary>It is called before the display of the form.</summary>
        /// <param name="sender">the object wich generated the event</param>
        /// <param name="e">information about the event generated</param>
        #endregion
        private void ParallelSettingForm_Load(object sender, EventArgs e)
        {
            try
            {
                // Port enumeration failures are swallowed, and the dialog then shows an empty
                // list.
                string[] arry = ParallelConnection.GetPortNames();
                // Cleared first, so a dialog shown again does not list its ports twice.
                listBox_PortName.Items.Clear();
                foreach (string pn in arry)
                    listBox_PortName.Items.Add(pn);
            }
            catch
            {
            }
            finally
            {
                // This runs even when enumeration failed. A preset port that is not in the list
                // falls back to "LPT1", and the list text is synced to PortName.
                if (!listBox_PortName.Items.Contains(_portName))
                    PortName = "LPT1";
                listBox_PortName.Text = PortName;
            }
        }

        #region Comment
        /// <summary>It is called before the pressing of the [Default]button.</summary>
        /// <param name="sender">the object wich generated the event</param>
        /// <param name="e">information about the event generated</param>
        #endregion
        private void button_Default_Click(object sender, EventArgs e)
        {
            Reset();
        }

        #region Comment
        /// <summary>It is called before the pressing of the [OK]button.</summary>
        /// <param name="sender">the object wich generated the event</param>
        /// <param name="e">information about the event generated</param>
        #endregion
        private void button_OK_Click(object sender, EventArgs e)
        {
            // This goes through the PortName setter. If the list text does not start with "LPT",
            // such as an empty text with no port selected, the setter refuses it before
            // DialogResult is set, and the dialog stays open.
            try
            {
                PortName = listBox_PortName.Text;
            }
            catch (BarcodePrinterIllegalArgumentException)
            {
                return;
            }
            this.DialogResult = DialogResult.OK;
        }

        #region Comment
        /// <summary>It is called before the pressing of the [Cancel]button.</summary>
        /// <param name="sender">the object wich generated the event</param>
        /// <param name="e">information about the event generated</param>
        #endregion
        private void button_Cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
