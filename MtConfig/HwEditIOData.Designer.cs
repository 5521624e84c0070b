using System;
using System.Windows.Forms;

namespace MtConfig
{
    partial class HwEditIOData : Form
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
            this.components = new System.ComponentModel.Container();
            this.grpDevType = new System.Windows.Forms.GroupBox();
            this.lbUndef = new System.Windows.Forms.Label();
            this.rbUNDEF = new System.Windows.Forms.RadioButton();
            this.label5 = new System.Windows.Forms.Label();
            this.rbMMAP = new System.Windows.Forms.RadioButton();
            this.label11 = new System.Windows.Forms.Label();
            this.lbTRC1 = new System.Windows.Forms.Label();
            this.rbTRC2 = new System.Windows.Forms.RadioButton();
            this.rbTRC1 = new System.Windows.Forms.RadioButton();
            this.lbP4C2 = new System.Windows.Forms.Label();
            this.rbP4C2 = new System.Windows.Forms.RadioButton();
            this.lbP4C1 = new System.Windows.Forms.Label();
            this.rbP4C1 = new System.Windows.Forms.RadioButton();
            this.lbUSB1_0 = new System.Windows.Forms.Label();
            this.rbUSB1_0 = new System.Windows.Forms.RadioButton();
            this.lbCC = new System.Windows.Forms.Label();
            this.rbCC = new System.Windows.Forms.RadioButton();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.txtAddress = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblIOVal = new System.Windows.Forms.Label();
            this.updnByteSize = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.lbSelMask0 = new System.Windows.Forms.Label();
            this.lbInvMask0 = new System.Windows.Forms.Label();
            this.lbVal0 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.lbReg0 = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.label3 = new System.Windows.Forms.Label();
            this.txtLabel = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbMemMapped = new System.Windows.Forms.RadioButton();
            this.rbIoMapped = new System.Windows.Forms.RadioButton();
            this.chkMemBackup = new System.Windows.Forms.CheckBox();
            this.label10 = new System.Windows.Forms.Label();
            this.chkUseMacro = new System.Windows.Forms.CheckBox();
            this.chkSwitchAuto = new System.Windows.Forms.CheckBox();
            this.grpIoViaHW = new System.Windows.Forms.GroupBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.grpDevType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.updnByteSize)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.grpIoViaHW.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpDevType
            // 
            this.grpDevType.Controls.Add(this.lbUndef);
            this.grpDevType.Controls.Add(this.rbUNDEF);
            this.grpDevType.Controls.Add(this.label5);
            this.grpDevType.Controls.Add(this.rbMMAP);
            this.grpDevType.Controls.Add(this.label11);
            this.grpDevType.Controls.Add(this.lbTRC1);
            this.grpDevType.Controls.Add(this.rbTRC2);
            this.grpDevType.Controls.Add(this.rbTRC1);
            this.grpDevType.Controls.Add(this.lbP4C2);
            this.grpDevType.Controls.Add(this.rbP4C2);
            this.grpDevType.Controls.Add(this.lbP4C1);
            this.grpDevType.Controls.Add(this.rbP4C1);
            this.grpDevType.Controls.Add(this.lbUSB1_0);
            this.grpDevType.Controls.Add(this.rbUSB1_0);
            this.grpDevType.Controls.Add(this.lbCC);
            this.grpDevType.Controls.Add(this.rbCC);
            this.grpDevType.Location = new System.Drawing.Point(18, 30);
            this.grpDevType.Name = "grpDevType";
            this.grpDevType.Size = new System.Drawing.Size(202, 302);
            this.grpDevType.TabIndex = 0;
            this.grpDevType.TabStop = false;
            this.grpDevType.Text = "Device Type";
            // 
            // lbUndef
            // 
            this.lbUndef.AutoSize = true;
            this.lbUndef.Location = new System.Drawing.Point(24, 34);
            this.lbUndef.Name = "lbUndef";
            this.lbUndef.Size = new System.Drawing.Size(151, 26);
            this.lbUndef.TabIndex = 11;
            this.lbUndef.Text = "Undefined use for\r\nabsolute Hardware Addressing";
            // 
            // rbUNDEF
            // 
            this.rbUNDEF.AutoSize = true;
            this.rbUNDEF.Checked = true;
            this.rbUNDEF.Location = new System.Drawing.Point(7, 19);
            this.rbUNDEF.Name = "rbUNDEF";
            this.rbUNDEF.Size = new System.Drawing.Size(62, 17);
            this.rbUNDEF.TabIndex = 10;
            this.rbUNDEF.TabStop = true;
            this.rbUNDEF.Text = "UNDEF";
            this.rbUNDEF.UseVisualStyleBackColor = true;
            this.rbUNDEF.CheckedChanged += new System.EventHandler(this.rbUNDEF_CheckedChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(24, 271);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(112, 13);
            this.label5.TabIndex = 9;
            this.label5.Text = "Mempry Map Location";
            // 
            // rbMMAP
            // 
            this.rbMMAP.AutoSize = true;
            this.rbMMAP.Location = new System.Drawing.Point(7, 256);
            this.rbMMAP.Name = "rbMMAP";
            this.rbMMAP.Size = new System.Drawing.Size(57, 17);
            this.rbMMAP.TabIndex = 8;
            this.rbMMAP.Text = "MMAP";
            this.rbMMAP.UseVisualStyleBackColor = true;
            this.rbMMAP.CheckedChanged += new System.EventHandler(this.rbMMAP_CheckedChanged);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(24, 224);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(157, 13);
            this.label11.TabIndex = 9;
            this.label11.Text = "Pulse Direction via USB (TRC2)";
            // 
            // lbTRC1
            // 
            this.lbTRC1.AutoSize = true;
            this.lbTRC1.Location = new System.Drawing.Point(24, 194);
            this.lbTRC1.Name = "lbTRC1";
            this.lbTRC1.Size = new System.Drawing.Size(157, 13);
            this.lbTRC1.TabIndex = 9;
            this.lbTRC1.Text = "Pulse Direction via USB (TRC1)";
            // 
            // rbTRC2
            // 
            this.rbTRC2.AutoSize = true;
            this.rbTRC2.Location = new System.Drawing.Point(7, 210);
            this.rbTRC2.Name = "rbTRC2";
            this.rbTRC2.Size = new System.Drawing.Size(53, 17);
            this.rbTRC2.TabIndex = 8;
            this.rbTRC2.Text = "TRC2";
            this.rbTRC2.UseVisualStyleBackColor = true;
            this.rbTRC2.CheckedChanged += new System.EventHandler(this.rbTRC2_CheckedChanged);
            // 
            // rbTRC1
            // 
            this.rbTRC1.AutoSize = true;
            this.rbTRC1.Location = new System.Drawing.Point(7, 179);
            this.rbTRC1.Name = "rbTRC1";
            this.rbTRC1.Size = new System.Drawing.Size(53, 17);
            this.rbTRC1.TabIndex = 8;
            this.rbTRC1.Text = "TRC1";
            this.rbTRC1.UseVisualStyleBackColor = true;
            this.rbTRC1.CheckedChanged += new System.EventHandler(this.rbTRC1_CheckedChanged);
            // 
            // lbP4C2
            // 
            this.lbP4C2.AutoSize = true;
            this.lbP4C2.Location = new System.Drawing.Point(24, 164);
            this.lbP4C2.Name = "lbP4C2";
            this.lbP4C2.Size = new System.Drawing.Size(133, 13);
            this.lbP4C2.TabIndex = 7;
            this.lbP4C2.Text = "Pulse Direction via P4CNC";
            // 
            // rbP4C2
            // 
            this.rbP4C2.AutoSize = true;
            this.rbP4C2.Location = new System.Drawing.Point(7, 149);
            this.rbP4C2.Name = "rbP4C2";
            this.rbP4C2.Size = new System.Drawing.Size(51, 17);
            this.rbP4C2.TabIndex = 6;
            this.rbP4C2.Text = "P4C2";
            this.rbP4C2.UseVisualStyleBackColor = true;
            this.rbP4C2.CheckedChanged += new System.EventHandler(this.rbP4C2_CheckedChanged);
            // 
            // lbP4C1
            // 
            this.lbP4C1.AutoSize = true;
            this.lbP4C1.Location = new System.Drawing.Point(24, 134);
            this.lbP4C1.Name = "lbP4C1";
            this.lbP4C1.Size = new System.Drawing.Size(162, 13);
            this.lbP4C1.TabIndex = 5;
            this.lbP4C1.Text = "Analog Servo Control via P4CNC";
            // 
            // rbP4C1
            // 
            this.rbP4C1.AutoSize = true;
            this.rbP4C1.Location = new System.Drawing.Point(7, 119);
            this.rbP4C1.Name = "rbP4C1";
            this.rbP4C1.Size = new System.Drawing.Size(51, 17);
            this.rbP4C1.TabIndex = 4;
            this.rbP4C1.Text = "P4C1";
            this.rbP4C1.UseVisualStyleBackColor = true;
            this.rbP4C1.CheckedChanged += new System.EventHandler(this.rbP4C1_CheckedChanged);
            // 
            // lbUSB1_0
            // 
            this.lbUSB1_0.AutoSize = true;
            this.lbUSB1_0.Location = new System.Drawing.Point(24, 104);
            this.lbUSB1_0.Name = "lbUSB1_0";
            this.lbUSB1_0.Size = new System.Drawing.Size(164, 13);
            this.lbUSB1_0.TabIndex = 3;
            this.lbUSB1_0.Text = "Pulse Direction via USB (P4USB)";
            // 
            // rbUSB1_0
            // 
            this.rbUSB1_0.AutoSize = true;
            this.rbUSB1_0.Location = new System.Drawing.Point(7, 89);
            this.rbUSB1_0.Name = "rbUSB1_0";
            this.rbUSB1_0.Size = new System.Drawing.Size(65, 17);
            this.rbUSB1_0.TabIndex = 2;
            this.rbUSB1_0.Text = "USB1_0";
            this.rbUSB1_0.UseVisualStyleBackColor = true;
            this.rbUSB1_0.CheckedChanged += new System.EventHandler(this.rbUSB1_0_CheckedChanged);
            // 
            // lbCC
            // 
            this.lbCC.AutoSize = true;
            this.lbCC.Location = new System.Drawing.Point(24, 74);
            this.lbCC.Name = "lbCC";
            this.lbCC.Size = new System.Drawing.Size(140, 13);
            this.lbCC.TabIndex = 1;
            this.lbCC.Text = "Pulse Direction via LPT Port";
            // 
            // rbCC
            // 
            this.rbCC.AutoSize = true;
            this.rbCC.Location = new System.Drawing.Point(7, 59);
            this.rbCC.Name = "rbCC";
            this.rbCC.Size = new System.Drawing.Size(39, 17);
            this.rbCC.TabIndex = 0;
            this.rbCC.Text = "CC";
            this.rbCC.UseVisualStyleBackColor = true;
            this.rbCC.CheckedChanged += new System.EventHandler(this.rbCC_CheckedChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(245, 15);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(45, 13);
            this.label7.TabIndex = 1;
            this.label7.Text = "Address";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(307, 15);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(18, 13);
            this.label8.TabIndex = 1;
            this.label8.Text = "0x";
            // 
            // txtAddress
            // 
            this.txtAddress.Location = new System.Drawing.Point(321, 12);
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.Size = new System.Drawing.Size(79, 20);
            this.txtAddress.TabIndex = 2;
            this.txtAddress.Text = "0000";
            this.txtAddress.TextChanged += new System.EventHandler(this.txtAddress_TextChanged);
            this.txtAddress.Validating += new System.ComponentModel.CancelEventHandler(this.txtAddress_Validating);
            this.txtAddress.Validated += new System.EventHandler(this.txtAddress_Validated);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 37);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(66, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Select Mask";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(63, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Invert Mask";
            // 
            // lblIOVal
            // 
            this.lblIOVal.AutoSize = true;
            this.lblIOVal.Location = new System.Drawing.Point(15, 55);
            this.lblIOVal.Name = "lblIOVal";
            this.lblIOVal.Size = new System.Drawing.Size(34, 13);
            this.lblIOVal.TabIndex = 1;
            this.lblIOVal.Text = "Value";
            // 
            // updnByteSize
            // 
            this.updnByteSize.Location = new System.Drawing.Point(494, 14);
            this.updnByteSize.Maximum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.updnByteSize.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.updnByteSize.Name = "updnByteSize";
            this.updnByteSize.Size = new System.Drawing.Size(26, 20);
            this.updnByteSize.TabIndex = 5;
            this.updnByteSize.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.updnByteSize.ValueChanged += new System.EventHandler(this.updnByteSize_ValueChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(437, 16);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(51, 13);
            this.label4.TabIndex = 1;
            this.label4.Text = "Byte Size";
            // 
            // lbSelMask0
            // 
            this.lbSelMask0.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbSelMask0.Location = new System.Drawing.Point(84, 37);
            this.lbSelMask0.Name = "lbSelMask0";
            this.lbSelMask0.Size = new System.Drawing.Size(13, 13);
            this.lbSelMask0.TabIndex = 7;
            this.lbSelMask0.Text = "0";
            this.lbSelMask0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbInvMask0
            // 
            this.lbInvMask0.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbInvMask0.Location = new System.Drawing.Point(84, 24);
            this.lbInvMask0.Name = "lbInvMask0";
            this.lbInvMask0.Size = new System.Drawing.Size(13, 13);
            this.lbInvMask0.TabIndex = 7;
            this.lbInvMask0.Text = "0";
            this.lbInvMask0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbVal0
            // 
            this.lbVal0.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbVal0.Location = new System.Drawing.Point(84, 55);
            this.lbVal0.Name = "lbVal0";
            this.lbVal0.Size = new System.Drawing.Size(13, 13);
            this.lbVal0.TabIndex = 7;
            this.lbVal0.Text = "0";
            this.lbVal0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(15, 11);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(46, 13);
            this.label9.TabIndex = 1;
            this.label9.Text = "Register";
            // 
            // lbReg0
            // 
            this.lbReg0.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbReg0.Location = new System.Drawing.Point(84, 11);
            this.lbReg0.Name = "lbReg0";
            this.lbReg0.Size = new System.Drawing.Size(13, 13);
            this.lbReg0.TabIndex = 7;
            this.lbReg0.Text = "0";
            this.lbReg0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // timer1
            // 
            this.timer1.Interval = 200;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(245, 194);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(57, 13);
            this.label3.TabIndex = 1;
            this.label3.Text = "Label Text";
            // 
            // txtLabel
            // 
            this.txtLabel.Location = new System.Drawing.Point(321, 191);
            this.txtLabel.Name = "txtLabel";
            this.txtLabel.Size = new System.Drawing.Size(199, 20);
            this.txtLabel.TabIndex = 2;
            this.txtLabel.TextChanged += new System.EventHandler(this.txtLabel_TextChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(15, 85);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(56, 13);
            this.label6.TabIndex = 1;
            this.label6.Text = "Map Flags";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbMemMapped);
            this.groupBox1.Controls.Add(this.rbIoMapped);
            this.groupBox1.Location = new System.Drawing.Point(229, 70);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(115, 42);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            // 
            // rbMemMapped
            // 
            this.rbMemMapped.AutoSize = true;
            this.rbMemMapped.Location = new System.Drawing.Point(3, 25);
            this.rbMemMapped.Name = "rbMemMapped";
            this.rbMemMapped.Size = new System.Drawing.Size(104, 17);
            this.rbMemMapped.TabIndex = 0;
            this.rbMemMapped.TabStop = true;
            this.rbMemMapped.Text = "Memory Mapped";
            this.rbMemMapped.UseVisualStyleBackColor = true;
            this.rbMemMapped.CheckedChanged += new System.EventHandler(this.rbMemMapped_CheckedChanged);
            // 
            // rbIoMapped
            // 
            this.rbIoMapped.AutoSize = true;
            this.rbIoMapped.Checked = true;
            this.rbIoMapped.Location = new System.Drawing.Point(3, 3);
            this.rbIoMapped.Name = "rbIoMapped";
            this.rbIoMapped.Size = new System.Drawing.Size(78, 17);
            this.rbIoMapped.TabIndex = 0;
            this.rbIoMapped.TabStop = true;
            this.rbIoMapped.Text = "IO Mapped";
            this.rbIoMapped.UseVisualStyleBackColor = true;
            // 
            // chkMemBackup
            // 
            this.chkMemBackup.AutoSize = true;
            this.chkMemBackup.Location = new System.Drawing.Point(83, 86);
            this.chkMemBackup.Name = "chkMemBackup";
            this.chkMemBackup.Size = new System.Drawing.Size(130, 17);
            this.chkMemBackup.TabIndex = 9;
            this.chkMemBackup.Text = "Latch Data in Memory";
            this.chkMemBackup.UseVisualStyleBackColor = true;
            this.chkMemBackup.CheckedChanged += new System.EventHandler(this.chkMemBackup_CheckedChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(245, 164);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(48, 13);
            this.label10.TabIndex = 1;
            this.label10.Text = "IO Mode";
            // 
            // chkUseMacro
            // 
            this.chkUseMacro.AutoSize = true;
            this.chkUseMacro.Location = new System.Drawing.Point(313, 156);
            this.chkUseMacro.Name = "chkUseMacro";
            this.chkUseMacro.Size = new System.Drawing.Size(106, 30);
            this.chkUseMacro.TabIndex = 9;
            this.chkUseMacro.Text = "Use Macro _iGet\r\nfor Reading";
            this.chkUseMacro.UseVisualStyleBackColor = true;
            this.chkUseMacro.CheckedChanged += new System.EventHandler(this.chkUseMacro_CheckedChanged);
            // 
            // chkSwitchAuto
            // 
            this.chkSwitchAuto.AutoSize = true;
            this.chkSwitchAuto.Location = new System.Drawing.Point(462, 163);
            this.chkSwitchAuto.Name = "chkSwitchAuto";
            this.chkSwitchAuto.Size = new System.Drawing.Size(123, 17);
            this.chkSwitchAuto.TabIndex = 9;
            this.chkSwitchAuto.Text = "Switch Automatically";
            this.chkSwitchAuto.UseVisualStyleBackColor = true;
            // 
            // grpIoViaHW
            // 
            this.grpIoViaHW.Controls.Add(this.chkMemBackup);
            this.grpIoViaHW.Controls.Add(this.groupBox1);
            this.grpIoViaHW.Controls.Add(this.lbVal0);
            this.grpIoViaHW.Controls.Add(this.lbInvMask0);
            this.grpIoViaHW.Controls.Add(this.lbReg0);
            this.grpIoViaHW.Controls.Add(this.lbSelMask0);
            this.grpIoViaHW.Controls.Add(this.label6);
            this.grpIoViaHW.Controls.Add(this.lblIOVal);
            this.grpIoViaHW.Controls.Add(this.label2);
            this.grpIoViaHW.Controls.Add(this.label9);
            this.grpIoViaHW.Controls.Add(this.label1);
            this.grpIoViaHW.Location = new System.Drawing.Point(230, 34);
            this.grpIoViaHW.Name = "grpIoViaHW";
            this.grpIoViaHW.Size = new System.Drawing.Size(618, 115);
            this.grpIoViaHW.TabIndex = 10;
            this.grpIoViaHW.TabStop = false;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(248, 240);
            this.btnOK.Margin = new System.Windows.Forms.Padding(2);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(76, 32);
            this.btnOK.TabIndex = 11;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(440, 240);
            this.button1.Margin = new System.Windows.Forms.Padding(2);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(76, 32);
            this.button1.TabIndex = 11;
            this.button1.Text = "Cancel";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.btnEsc_Click);
            // 
            // EditIOData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(860, 390);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.grpIoViaHW);
            this.Controls.Add(this.chkSwitchAuto);
            this.Controls.Add(this.chkUseMacro);
            this.Controls.Add(this.updnByteSize);
            this.Controls.Add(this.txtLabel);
            this.Controls.Add(this.txtAddress);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.grpDevType);
            this.Name = "EditIOData";
            this.Text = "EditIOData";
            this.Load += new System.EventHandler(this.EditIOData_Load);
            this.grpDevType.ResumeLayout(false);
            this.grpDevType.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.updnByteSize)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.grpIoViaHW.ResumeLayout(false);
            this.grpIoViaHW.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox grpDevType;
        private System.Windows.Forms.RadioButton rbCC;
        private System.Windows.Forms.Label lbP4C1;
        private System.Windows.Forms.RadioButton rbP4C1;
        private System.Windows.Forms.Label lbUSB1_0;
        private System.Windows.Forms.RadioButton rbUSB1_0;
        private System.Windows.Forms.Label lbCC;
        private System.Windows.Forms.Label lbTRC1;
        private System.Windows.Forms.RadioButton rbTRC1;
        private System.Windows.Forms.Label lbP4C2;
        private System.Windows.Forms.RadioButton rbP4C2;
        private System.Windows.Forms.Label lbUndef;
        private System.Windows.Forms.RadioButton rbUNDEF;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtAddress;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.RadioButton rbMMAP;
        private System.Windows.Forms.Label lblIOVal;
        private System.Windows.Forms.NumericUpDown updnByteSize;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lbSelMask0;
        private System.Windows.Forms.Label lbInvMask0;
        private System.Windows.Forms.Label lbVal0;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label lbReg0;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtLabel;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rbMemMapped;
        private System.Windows.Forms.RadioButton rbIoMapped;
        private System.Windows.Forms.CheckBox chkMemBackup;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.CheckBox chkUseMacro;
        private System.Windows.Forms.CheckBox chkSwitchAuto;
        private System.Windows.Forms.GroupBox grpIoViaHW;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.RadioButton rbTRC2;
    }
}
