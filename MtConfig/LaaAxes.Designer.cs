namespace MtConfig
{
    partial class LaaAxes
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.chkAx0 = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtAMask = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.chkDrvEnable = new System.Windows.Forms.CheckBox();
            this.updnVdim = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.updnVdim)).BeginInit();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.FlatAppearance.BorderColor = System.Drawing.Color.White;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(56, 48);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(210, 20);
            this.label1.TabIndex = 3;
            this.label1.Text = "Number of LAA Axes  (vDim)";
            // 
            // chkAx0
            // 
            this.chkAx0.AutoSize = true;
            this.chkAx0.Location = new System.Drawing.Point(60, 141);
            this.chkAx0.Name = "chkAx0";
            this.chkAx0.Size = new System.Drawing.Size(32, 17);
            this.chkAx0.TabIndex = 7;
            this.chkAx0.Text = "0";
            this.chkAx0.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(168, 140);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(164, 15);
            this.label2.TabIndex = 8;
            this.label2.Text = "Hex. Bit Mask Value (aMask)";
            // 
            // txtAMask
            // 
            this.txtAMask.Location = new System.Drawing.Point(379, 139);
            this.txtAMask.Name = "txtAMask";
            this.txtAMask.Size = new System.Drawing.Size(75, 20);
            this.txtAMask.TabIndex = 9;
            this.txtAMask.TextChanged += new System.EventHandler(this.txtAMask_TextChanged);
            this.txtAMask.Validated += new System.EventHandler(this.txtAMask_Validated);
            this.txtAMask.Validating += new System.ComponentModel.CancelEventHandler(this.txtAMask_Validating);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(365, 142);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(18, 13);
            this.label3.TabIndex = 10;
            this.label3.Text = "0x";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(57, 116);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(67, 15);
            this.label4.TabIndex = 11;
            this.label4.Text = "Active Axes";
            // 
            // chkDrvEnable
            // 
            this.chkDrvEnable.AutoSize = true;
            this.chkDrvEnable.Location = new System.Drawing.Point(72, 503);
            this.chkDrvEnable.Name = "chkDrvEnable";
            this.chkDrvEnable.Size = new System.Drawing.Size(151, 17);
            this.chkDrvEnable.TabIndex = 7;
            this.chkDrvEnable.Text = "Enable Driver after Startup";
            this.chkDrvEnable.UseVisualStyleBackColor = true;
            this.chkDrvEnable.CheckedChanged += new System.EventHandler(this.chkDrvEnable_CheckedChanged);
            // 
            // updnVdim
            // 
            this.updnVdim.Location = new System.Drawing.Point(368, 51);
            this.updnVdim.Maximum = new decimal(new int[] {
            32,
            0,
            0,
            0});
            this.updnVdim.Name = "updnVdim";
            this.updnVdim.Size = new System.Drawing.Size(31, 20);
            this.updnVdim.TabIndex = 19;
            this.updnVdim.ValueChanged += new System.EventHandler(this.updnVdim_ValueChanged);
            // 
            // LaaAxes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(490, 675);
            this.Controls.Add(this.updnVdim);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtAMask);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.chkDrvEnable);
            this.Controls.Add(this.chkAx0);
            this.Controls.Add(this.label1);
            this.Name = "LaaAxes";
            this.Text = "LaaAxes";
            this.Load += new System.EventHandler(this.LaaAxes_Load);
            this.Controls.SetChildIndex(this.button1, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.chkAx0, 0);
            this.Controls.SetChildIndex(this.chkDrvEnable, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.label3, 0);
            this.Controls.SetChildIndex(this.txtAMask, 0);
            this.Controls.SetChildIndex(this.label4, 0);
            this.Controls.SetChildIndex(this.updnVdim, 0);
            ((System.ComponentModel.ISupportInitialize)(this.updnVdim)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox chkAx0;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtAMask;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox chkDrvEnable;
        private System.Windows.Forms.NumericUpDown updnVdim;
    }
}
