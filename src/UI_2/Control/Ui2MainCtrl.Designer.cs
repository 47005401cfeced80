namespace Setup.UI_2.Control
{
    partial class Ui2MainCtrl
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
            this.lblMainProduct = new System.Windows.Forms.Label();
            this.lblOffers = new System.Windows.Forms.Label();
            this.rbExpress = new System.Windows.Forms.RadioButton();
            this.rbCustom = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // lblMainProduct
            // 
            this.lblMainProduct.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMainProduct.Location = new System.Drawing.Point(30, 30);
            this.lblMainProduct.Name = "lblMainProduct";
            this.lblMainProduct.Size = new System.Drawing.Size(530, 26);
            this.lblMainProduct.TabIndex = 0;
            // 
            // lblOffers
            // 
            this.lblOffers.Location = new System.Drawing.Point(30, 70);
            this.lblOffers.Name = "lblOffers";
            this.lblOffers.Size = new System.Drawing.Size(530, 60);
            this.lblOffers.TabIndex = 1;
            this.lblOffers.UseMnemonic = false;
            // 
            // rbExpress
            // 
            this.rbExpress.Checked = true;
            this.rbExpress.Location = new System.Drawing.Point(30, 260);
            this.rbExpress.Name = "rbExpress";
            this.rbExpress.Size = new System.Drawing.Size(530, 24);
            this.rbExpress.TabIndex = 2;
            this.rbExpress.TabStop = true;
            this.rbExpress.Text = "Express install (recommended)";
            this.rbExpress.CheckedChanged += new System.EventHandler(this.rbExpress_CheckedChanged);
            // 
            // rbCustom
            // 
            this.rbCustom.Location = new System.Drawing.Point(30, 290);
            this.rbCustom.Name = "rbCustom";
            this.rbCustom.Size = new System.Drawing.Size(530, 24);
            this.rbCustom.TabIndex = 3;
            this.rbCustom.Text = "Custom install";
            // 
            // Ui2MainCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.rbCustom);
            this.Controls.Add(this.rbExpress);
            this.Controls.Add(this.lblOffers);
            this.Controls.Add(this.lblMainProduct);
            this.Name = "Ui2MainCtrl";
            this.Size = new System.Drawing.Size(590, 370);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblMainProduct;
        private System.Windows.Forms.Label lblOffers;
        private System.Windows.Forms.RadioButton rbExpress;
        private System.Windows.Forms.RadioButton rbCustom;
    }
}
