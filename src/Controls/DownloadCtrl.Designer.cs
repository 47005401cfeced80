namespace Setup.Controls
{
    partial class DownloadCtrl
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.lblStatus = new System.Windows.Forms.Label();
            this.pbDownload = new System.Windows.Forms.ProgressBar();
            this.pbInstall = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // lblStatus
            // 
            this.lblStatus.Location = new System.Drawing.Point(40, 120);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(510, 23);
            this.lblStatus.TabIndex = 0;
            this.lblStatus.Text = "Downloading";
            // 
            // pbDownload
            // 
            this.pbDownload.Location = new System.Drawing.Point(40, 150);
            this.pbDownload.Name = "pbDownload";
            this.pbDownload.Size = new System.Drawing.Size(510, 23);
            this.pbDownload.TabIndex = 1;
            // 
            // pbInstall
            // 
            this.pbInstall.Location = new System.Drawing.Point(40, 190);
            this.pbInstall.Name = "pbInstall";
            this.pbInstall.Size = new System.Drawing.Size(510, 10);
            this.pbInstall.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.pbInstall.TabIndex = 2;
            this.pbInstall.Visible = false;
            // 
            // DownloadCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.pbInstall);
            this.Controls.Add(this.pbDownload);
            this.Controls.Add(this.lblStatus);
            this.Name = "DownloadCtrl";
            this.Size = new System.Drawing.Size(590, 370);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.ProgressBar pbDownload;
        private System.Windows.Forms.ProgressBar pbInstall;
    }
}
