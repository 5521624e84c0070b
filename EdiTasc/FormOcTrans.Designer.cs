namespace EdiTasc
{
    partial class FormOcTrans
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
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonJog = new System.Windows.Forms.Button();
            this.tboxOfs0 = new System.Windows.Forms.TextBox();
            this.labelOfs0 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.cbbTools = new System.Windows.Forms.ComboBox();
            this.cbbCoordSystem = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tboxOcText = new System.Windows.Forms.TextBox();
            this.rbtSetOffset = new System.Windows.Forms.RadioButton();
            this.rbtSetPosition = new System.Windows.Forms.RadioButton();
            this.buttonGoto = new System.Windows.Forms.Button();
            this.labCS = new System.Windows.Forms.Label();
            this.cbbAxis = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new System.Drawing.Point(111, 204);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 37;
            this.buttonOk.Text = "ENTER";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(192, 204);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 36;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonJog
            // 
            this.buttonJog.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonJog.Image = global::EdiTasc.Properties.Resources.Hand;
            this.buttonJog.Location = new System.Drawing.Point(337, 102);
            this.buttonJog.Margin = new System.Windows.Forms.Padding(2);
            this.buttonJog.Name = "buttonJog";
            this.buttonJog.Size = new System.Drawing.Size(63, 30);
            this.buttonJog.TabIndex = 35;
            this.buttonJog.UseVisualStyleBackColor = true;
            this.buttonJog.Click += new System.EventHandler(this.buttonJog_Click);
            // 
            // tboxOfs0
            // 
            this.tboxOfs0.Location = new System.Drawing.Point(54, 135);
            this.tboxOfs0.Name = "tboxOfs0";
            this.tboxOfs0.Size = new System.Drawing.Size(100, 20);
            this.tboxOfs0.TabIndex = 34;
            this.tboxOfs0.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelOfs0
            // 
            this.labelOfs0.AutoSize = true;
            this.labelOfs0.Location = new System.Drawing.Point(26, 138);
            this.labelOfs0.Name = "labelOfs0";
            this.labelOfs0.Size = new System.Drawing.Size(14, 13);
            this.labelOfs0.TabIndex = 33;
            this.labelOfs0.Text = "X";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(25, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(145, 20);
            this.label1.TabIndex = 32;
            this.label1.Text = "Koordinatensystem";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(26, 41);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(31, 13);
            this.label3.TabIndex = 42;
            this.label3.Text = "Tool:";
            // 
            // cbbTools
            // 
            this.cbbTools.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbTools.FormattingEnabled = true;
            this.cbbTools.Location = new System.Drawing.Point(250, 38);
            this.cbbTools.Name = "cbbTools";
            this.cbbTools.Size = new System.Drawing.Size(150, 21);
            this.cbbTools.TabIndex = 40;
            // 
            // cbbCoordSystem
            // 
            this.cbbCoordSystem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbCoordSystem.FormattingEnabled = true;
            this.cbbCoordSystem.Location = new System.Drawing.Point(250, 11);
            this.cbbCoordSystem.Name = "cbbCoordSystem";
            this.cbbCoordSystem.Size = new System.Drawing.Size(150, 21);
            this.cbbCoordSystem.TabIndex = 41;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(26, 167);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(72, 13);
            this.label2.TabIndex = 42;
            this.label2.Text = "Bezeichnung:";
            // 
            // tboxOcText
            // 
            this.tboxOcText.Location = new System.Drawing.Point(111, 164);
            this.tboxOcText.Name = "tboxOcText";
            this.tboxOcText.Size = new System.Drawing.Size(254, 20);
            this.tboxOcText.TabIndex = 43;
            // 
            // rbtSetOffset
            // 
            this.rbtSetOffset.AutoSize = true;
            this.rbtSetOffset.Checked = true;
            this.rbtSetOffset.Location = new System.Drawing.Point(28, 85);
            this.rbtSetOffset.Name = "rbtSetOffset";
            this.rbtSetOffset.Size = new System.Drawing.Size(53, 17);
            this.rbtSetOffset.TabIndex = 45;
            this.rbtSetOffset.TabStop = true;
            this.rbtSetOffset.Text = "Offset";
            this.rbtSetOffset.UseVisualStyleBackColor = true;
            this.rbtSetOffset.CheckedChanged += new System.EventHandler(this.rbtSetOffset_CheckedChanged);
            // 
            // rbtSetPosition
            // 
            this.rbtSetPosition.AutoSize = true;
            this.rbtSetPosition.Location = new System.Drawing.Point(134, 85);
            this.rbtSetPosition.Name = "rbtSetPosition";
            this.rbtSetPosition.Size = new System.Drawing.Size(206, 17);
            this.rbtSetPosition.TabIndex = 45;
            this.rbtSetPosition.Text = "Soll-Koordinaten der aktuellen Position";
            this.rbtSetPosition.UseVisualStyleBackColor = true;
            // 
            // buttonGoto
            // 
            this.buttonGoto.Location = new System.Drawing.Point(134, 107);
            this.buttonGoto.Margin = new System.Windows.Forms.Padding(2);
            this.buttonGoto.Name = "buttonGoto";
            this.buttonGoto.Size = new System.Drawing.Size(93, 23);
            this.buttonGoto.TabIndex = 35;
            this.buttonGoto.Text = "GOTO";
            this.buttonGoto.UseVisualStyleBackColor = true;
            this.buttonGoto.Click += new System.EventHandler(this.buttonGoto_Click);
            // 
            // labCS
            // 
            this.labCS.AutoSize = true;
            this.labCS.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labCS.Location = new System.Drawing.Point(188, 9);
            this.labCS.Name = "labCS";
            this.labCS.Size = new System.Drawing.Size(42, 20);
            this.labCS.TabIndex = 32;
            this.labCS.Text = "CSx:";
            // 
            // cbbAxis
            // 
            this.cbbAxis.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbAxis.FormattingEnabled = true;
            this.cbbAxis.Location = new System.Drawing.Point(232, 109);
            this.cbbAxis.Name = "cbbAxis";
            this.cbbAxis.Size = new System.Drawing.Size(64, 21);
            this.cbbAxis.TabIndex = 41;
            // 
            // FormOcTrans
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(527, 243);
            this.Controls.Add(this.rbtSetPosition);
            this.Controls.Add(this.rbtSetOffset);
            this.Controls.Add(this.tboxOcText);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cbbTools);
            this.Controls.Add(this.cbbAxis);
            this.Controls.Add(this.cbbCoordSystem);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonGoto);
            this.Controls.Add(this.buttonJog);
            this.Controls.Add(this.tboxOfs0);
            this.Controls.Add(this.labelOfs0);
            this.Controls.Add(this.labCS);
            this.Controls.Add(this.label1);
            this.Name = "FormOcTrans";
            this.Text = "Koordinatensysteme verwalten";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormOcTrans_FormClosing);
            this.Load += new System.EventHandler(this.FormOcTrans_Load);
            this.MouseEnter += new System.EventHandler(this.FormOcTrans_MouseEnter);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonJog;
        private System.Windows.Forms.TextBox tboxOfs0;
        private System.Windows.Forms.Label labelOfs0;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cbbTools;
        private System.Windows.Forms.ComboBox cbbCoordSystem;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tboxOcText;
        private System.Windows.Forms.RadioButton rbtSetOffset;
        private System.Windows.Forms.RadioButton rbtSetPosition;
        private System.Windows.Forms.Button buttonGoto;
        private System.Windows.Forms.Label labCS;
        private System.Windows.Forms.ComboBox cbbAxis;
    }
}
