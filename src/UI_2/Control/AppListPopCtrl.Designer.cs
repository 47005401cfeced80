namespace Setup.UI_2.Control
{
    partial class AppListPopCtrl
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
            this.clbOffers = new System.Windows.Forms.CheckedListBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // clbOffers
            // 
            this.clbOffers.CheckOnClick = true;
            this.clbOffers.DisplayMember = "ProductName";
            this.clbOffers.Location = new System.Drawing.Point(10, 10);
            this.clbOffers.Name = "clbOffers";
            this.clbOffers.Size = new System.Drawing.Size(380, 180);
            this.clbOffers.TabIndex = 0;
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(305, 200);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(85, 27);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // AppListPopCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.clbOffers);
            this.Name = "AppListPopCtrl";
            this.Size = new System.Drawing.Size(400, 237);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.CheckedListBox clbOffers;
        private System.Windows.Forms.Button btnClose;
    }
}
