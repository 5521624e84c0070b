namespace EdiTasc
{
    partial class FormEtMain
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
            this.tbPrint = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // tbPrint
            // 
            this.tbPrint.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbPrint.Multiline = true;
            this.tbPrint.Name = "tbPrint";
            this.tbPrint.ReadOnly = true;
            this.tbPrint.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbPrint.TabIndex = 0;
            // 
            // FormEtMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(500, 200);
            this.Controls.Add(this.tbPrint);
            this.Name = "FormEtMain";
            this.Text = "EdiTasc";
            this.Load += new System.EventHandler(this.FormEtMain_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TextBox tbPrint;
    }
}
