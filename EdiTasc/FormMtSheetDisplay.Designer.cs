namespace EdiTasc
{
    partial class FormMtSheetDisplay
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
            this.components = new System.ComponentModel.Container();
            this.lbData0 = new System.Windows.Forms.Label();
            this.tbData0 = new System.Windows.Forms.TextBox();
            this.tbObjName = new System.Windows.Forms.TextBox();
            this.tbDspSheet = new System.Windows.Forms.TextBox();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // lbData0
            // 
            this.lbData0.BackColor = System.Drawing.SystemColors.Info;
            this.lbData0.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbData0.Location = new System.Drawing.Point(75, 28);
            this.lbData0.Name = "lbData0";
            this.lbData0.Size = new System.Drawing.Size(75, 14);
            this.lbData0.TabIndex = 3;
            this.lbData0.Text = "label1";
            this.lbData0.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbData0.Visible = false;
            // 
            // tbData0
            // 
            this.tbData0.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.tbData0.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbData0.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbData0.Location = new System.Drawing.Point(151, 28);
            this.tbData0.Name = "tbData0";
            this.tbData0.ReadOnly = true;
            this.tbData0.Size = new System.Drawing.Size(75, 14);
            this.tbData0.TabIndex = 2;
            this.tbData0.Text = "0.00";
            this.tbData0.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbData0.Visible = false;
            // 
            // tbObjName
            // 
            this.tbObjName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbObjName.BackColor = System.Drawing.SystemColors.Control;
            this.tbObjName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbObjName.Location = new System.Drawing.Point(1, 1);
            this.tbObjName.Name = "tbObjName";
            this.tbObjName.Size = new System.Drawing.Size(320, 21);
            this.tbObjName.TabIndex = 11;
            this.tbObjName.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbObjName.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.tbObjName_MouseDoubleClick);
            // 
            // tbDspSheet
            // 
            this.tbDspSheet.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbDspSheet.BackColor = System.Drawing.SystemColors.Window;
            this.tbDspSheet.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbDspSheet.Location = new System.Drawing.Point(-1, 81);
            this.tbDspSheet.Name = "tbDspSheet";
            this.tbDspSheet.Size = new System.Drawing.Size(323, 21);
            this.tbDspSheet.TabIndex = 0;
            this.tbDspSheet.Text = "Enter name of CDisplaySheet object and press Enter";
            this.tbDspSheet.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // btnRefresh
            // 
            this.btnRefresh.Location = new System.Drawing.Point(1, 26);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(55, 20);
            this.btnRefresh.TabIndex = 12;
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // timer1
            // 
            this.timer1.Interval = 200;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // FormMtSheetDisplay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(321, 173);
            this.Controls.Add(this.btnRefresh);
            this.Controls.Add(this.tbDspSheet);
            this.Controls.Add(this.tbObjName);
            this.Controls.Add(this.lbData0);
            this.Controls.Add(this.tbData0);
            this.KeyPreview = true;
            this.Name = "FormMtSheetDisplay";
            this.Text = "FormMtSheetDisplay";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FormMtSheetDisplay_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FormMtSheetDisplay_KeyPress);
            this.MouseEnter += new System.EventHandler(this.FormMtSheetDisplay_MouseEnter);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lbData0;
        private System.Windows.Forms.TextBox tbData0;
        private System.Windows.Forms.TextBox tbObjName;
        private System.Windows.Forms.TextBox tbDspSheet;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.Timer timer1;
    }
}
