namespace WelnoRa
{
    partial class CustomMessageBox
    {
        private System.ComponentModel.IContainer components = null;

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
            this.PictureCalibration = new System.Windows.Forms.PictureBox();
            this.LabelMessage = new System.Windows.Forms.Label();
            this.BtnCalibrate = new System.Windows.Forms.Button();
            this.BtnNotNow = new System.Windows.Forms.Button();
            this.BtnDontAsk = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.PictureCalibration)).BeginInit();
            this.SuspendLayout();
            // 
            // PictureCalibration
            // 
            this.PictureCalibration.Location = new System.Drawing.Point(12, 12);
            this.PictureCalibration.Name = "PictureCalibration";
            this.PictureCalibration.Size = new System.Drawing.Size(64, 64);
            this.PictureCalibration.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.PictureCalibration.TabIndex = 0;
            this.PictureCalibration.TabStop = false;
            // 
            // LabelMessage
            // 
            this.LabelMessage.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelMessage.Location = new System.Drawing.Point(90, 12);
            this.LabelMessage.Name = "LabelMessage";
            this.LabelMessage.Size = new System.Drawing.Size(380, 64);
            this.LabelMessage.TabIndex = 1;
            this.LabelMessage.Text = "The touchscreen has not been calibrated for a while. Do you want to calibrate it now?";
            // 
            // BtnCalibrate
            // 
            this.BtnCalibrate.Location = new System.Drawing.Point(90, 90);
            this.BtnCalibrate.Name = "BtnCalibrate";
            this.BtnCalibrate.Size = new System.Drawing.Size(120, 30);
            this.BtnCalibrate.TabIndex = 2;
            this.BtnCalibrate.Text = "Calibrate now";
            this.BtnCalibrate.UseVisualStyleBackColor = true;
            this.BtnCalibrate.Click += new System.EventHandler(this.BtnCalibrate_Click);
            // 
            // BtnNotNow
            // 
            this.BtnNotNow.Location = new System.Drawing.Point(220, 90);
            this.BtnNotNow.Name = "BtnNotNow";
            this.BtnNotNow.Size = new System.Drawing.Size(120, 30);
            this.BtnNotNow.TabIndex = 3;
            this.BtnNotNow.Text = "Not now";
            this.BtnNotNow.UseVisualStyleBackColor = true;
            this.BtnNotNow.Click += new System.EventHandler(this.BtnNotNow_Click);
            // 
            // BtnDontAsk
            // 
            this.BtnDontAsk.Location = new System.Drawing.Point(350, 90);
            this.BtnDontAsk.Name = "BtnDontAsk";
            this.BtnDontAsk.Size = new System.Drawing.Size(120, 30);
            this.BtnDontAsk.TabIndex = 4;
            this.BtnDontAsk.Text = "Don't ask";
            this.BtnDontAsk.UseVisualStyleBackColor = true;
            this.BtnDontAsk.Click += new System.EventHandler(this.BtnDontAsk_Click);
            // 
            // CustomMessageBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 132);
            this.Controls.Add(this.PictureCalibration);
            this.Controls.Add(this.LabelMessage);
            this.Controls.Add(this.BtnCalibrate);
            this.Controls.Add(this.BtnNotNow);
            this.Controls.Add(this.BtnDontAsk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomMessageBox";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "WelnoRa";
            ((System.ComponentModel.ISupportInitialize)(this.PictureCalibration)).EndInit();
            this.ResumeLayout(false);
        }

        internal System.Windows.Forms.PictureBox PictureCalibration;
        internal System.Windows.Forms.Label LabelMessage;
        internal System.Windows.Forms.Button BtnCalibrate;
        internal System.Windows.Forms.Button BtnNotNow;
        internal System.Windows.Forms.Button BtnDontAsk;
    }
}
