namespace Setup.UI_2
{
    partial class AllInOne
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AllInOne));
            this.btnDecline = new System.Windows.Forms.Button();
            this.btnAgree = new System.Windows.Forms.Button();
            this.pnLineFooter = new System.Windows.Forms.PictureBox();
            this.pbHeader = new System.Windows.Forms.PictureBox();
            this.lblMainProductName = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.pnLineHeader = new System.Windows.Forms.PictureBox();
            this.skipAllBtn = new System.Windows.Forms.Button();
            this.finishBtn = new System.Windows.Forms.Button();
            this.btnDownloadCancel = new System.Windows.Forms.Button();
            this.ui2MainCtrl = new Setup.UI_2.Control.Ui2MainCtrl();
            ((System.ComponentModel.ISupportInitialize)(this.pnLineFooter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbHeader)).BeginInit();
            this.pbHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnLineHeader)).BeginInit();
            this.SuspendLayout();
            // 
            // btnDecline
            // 
            this.btnDecline.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.btnDecline.Location = new System.Drawing.Point(33, 437);
            this.btnDecline.Name = "btnDecline";
            this.btnDecline.Size = new System.Drawing.Size(75, 27);
            this.btnDecline.TabIndex = 19;
            this.btnDecline.Text = "Decline";
            this.btnDecline.UseVisualStyleBackColor = true;
            this.btnDecline.Click += new System.EventHandler(this.BtnDecline_Click);
            // 
            // btnAgree
            // 
            this.btnAgree.BackColor = System.Drawing.SystemColors.Control;
            this.btnAgree.Location = new System.Drawing.Point(451, 437);
            this.btnAgree.Name = "btnAgree";
            this.btnAgree.Size = new System.Drawing.Size(108, 27);
            this.btnAgree.TabIndex = 18;
            this.btnAgree.Text = "Agree";
            this.btnAgree.UseVisualStyleBackColor = false;
            this.btnAgree.Click += new System.EventHandler(this.BtnAgree_Click);
            // 
            // pnLineFooter
            // 
            this.pnLineFooter.BackgroundImage = global::Setup.Properties.Resources.divider;
            this.pnLineFooter.Location = new System.Drawing.Point(2, 428);
            this.pnLineFooter.Margin = new System.Windows.Forms.Padding(0);
            this.pnLineFooter.Name = "pnLineFooter";
            this.pnLineFooter.Size = new System.Drawing.Size(594, 1);
            this.pnLineFooter.TabIndex = 20;
            this.pnLineFooter.TabStop = false;
            // 
            // pbHeader
            // 
            this.pbHeader.BackgroundImage = global::Setup.Properties.Resources.header;
            this.pbHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbHeader.Controls.Add(this.lblMainProductName);
            this.pbHeader.Controls.Add(this.lblStatus);
            this.pbHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pbHeader.Location = new System.Drawing.Point(0, 0);
            this.pbHeader.Margin = new System.Windows.Forms.Padding(0);
            this.pbHeader.Name = "pbHeader";
            this.pbHeader.Size = new System.Drawing.Size(594, 50);
            this.pbHeader.TabIndex = 21;
            this.pbHeader.TabStop = false;
            // 
            // lblMainProductName
            // 
            this.lblMainProductName.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblMainProductName.BackColor = System.Drawing.Color.Transparent;
            this.lblMainProductName.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMainProductName.ForeColor = System.Drawing.Color.White;
            this.lblMainProductName.Location = new System.Drawing.Point(254, 13);
            this.lblMainProductName.Name = "lblMainProductName";
            this.lblMainProductName.Size = new System.Drawing.Size(334, 26);
            this.lblMainProductName.TabIndex = 28;
            this.lblMainProductName.Text = "Setup";
            this.lblMainProductName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.BackColor = System.Drawing.Color.Transparent;
            this.lblStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatus.Location = new System.Drawing.Point(3, 19);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(119, 16);
            this.lblStatus.TabIndex = 27;
            this.lblStatus.Text = "License ageement";
            // 
            // pnLineHeader
            // 
            this.pnLineHeader.BackgroundImage = global::Setup.Properties.Resources.divider;
            this.pnLineHeader.Location = new System.Drawing.Point(0, 51);
            this.pnLineHeader.Margin = new System.Windows.Forms.Padding(0);
            this.pnLineHeader.Name = "pnLineHeader";
            this.pnLineHeader.Size = new System.Drawing.Size(594, 1);
            this.pnLineHeader.TabIndex = 22;
            this.pnLineHeader.TabStop = false;
            // 
            // skipAllBtn
            // 
            this.skipAllBtn.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.skipAllBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.skipAllBtn.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.skipAllBtn.Location = new System.Drawing.Point(296, 437);
            this.skipAllBtn.Name = "skipAllBtn";
            this.skipAllBtn.Size = new System.Drawing.Size(75, 27);
            this.skipAllBtn.TabIndex = 24;
            this.skipAllBtn.Text = "Skip all";
            this.skipAllBtn.UseVisualStyleBackColor = true;
            this.skipAllBtn.Visible = false;
            this.skipAllBtn.Click += new System.EventHandler(this.skipAllBtn_Click);
            // 
            // finishBtn
            // 
            this.finishBtn.Enabled = false;
            this.finishBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.finishBtn.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.finishBtn.Location = new System.Drawing.Point(215, 437);
            this.finishBtn.Name = "finishBtn";
            this.finishBtn.Size = new System.Drawing.Size(75, 27);
            this.finishBtn.TabIndex = 25;
            this.finishBtn.Text = "Finish";
            this.finishBtn.UseVisualStyleBackColor = true;
            this.finishBtn.Visible = false;
            this.finishBtn.Click += new System.EventHandler(this.finishBtn_Click);
            // 
            // btnDownloadCancel
            // 
            this.btnDownloadCancel.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnDownloadCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDownloadCancel.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.btnDownloadCancel.Location = new System.Drawing.Point(134, 437);
            this.btnDownloadCancel.Name = "btnDownloadCancel";
            this.btnDownloadCancel.Size = new System.Drawing.Size(75, 27);
            this.btnDownloadCancel.TabIndex = 26;
            this.btnDownloadCancel.Text = "Cancel";
            this.btnDownloadCancel.UseVisualStyleBackColor = true;
            this.btnDownloadCancel.Visible = false;
            this.btnDownloadCancel.Click += new System.EventHandler(this.btnDownloadCancel_Click);
            // 
            // ui2MainCtrl
            // 
            this.ui2MainCtrl.ExpressInstall = true;
            this.ui2MainCtrl.Location = new System.Drawing.Point(1, 53);
            this.ui2MainCtrl.Name = "ui2MainCtrl";
            this.ui2MainCtrl.Size = new System.Drawing.Size(590, 370);
            this.ui2MainCtrl.TabIndex = 23;
            this.ui2MainCtrl.evExpressInstallChanged += new System.Action<bool>(this.ui2MainCtrl_evExpressInstallChanged);
            // 
            // AllInOne
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(594, 472);
            this.Controls.Add(this.btnDownloadCancel);
            this.Controls.Add(this.finishBtn);
            this.Controls.Add(this.skipAllBtn);
            this.Controls.Add(this.ui2MainCtrl);
            this.Controls.Add(this.pnLineHeader);
            this.Controls.Add(this.pbHeader);
            this.Controls.Add(this.pnLineFooter);
            this.Controls.Add(this.btnDecline);
            this.Controls.Add(this.btnAgree);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AllInOne";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Installer";
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AllInOne_FormClosing);
            this.Load += new System.EventHandler(this.AllInOne_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pnLineFooter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbHeader)).EndInit();
            this.pbHeader.ResumeLayout(false);
            this.pbHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnLineHeader)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnDecline;
        private System.Windows.Forms.Button btnAgree;
        private System.Windows.Forms.PictureBox pnLineFooter;
        private System.Windows.Forms.PictureBox pbHeader;
        private System.Windows.Forms.PictureBox pnLineHeader;
        private Setup.UI_2.Control.Ui2MainCtrl ui2MainCtrl;
        private System.Windows.Forms.Button skipAllBtn;
        private System.Windows.Forms.Button finishBtn;
        private System.Windows.Forms.Button btnDownloadCancel;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Label lblMainProductName;
    }
}
