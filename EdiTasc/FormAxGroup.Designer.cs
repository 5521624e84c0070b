namespace EdiTasc
{
    partial class FormAxGroup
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
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.tsmiFile = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiView = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiExit = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiXY = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiZ = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAxisView0 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAxisView1 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAxisView2 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiFitGraphic = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMachineLimits = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiZoomRect = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSearchRect = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiClear = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiModeShift = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiModeRotate = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiModeSize = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiOcTrans = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiJog = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTerminal = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSheet = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTcpClient = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTestGraphic = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDialogs = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsddbtnViewMouseMode = new System.Windows.Forms.ToolStripDropDownButton();
            this.panelTop = new System.Windows.Forms.Panel();
            this.cbbCoordSys = new System.Windows.Forms.ComboBox();
            this.cbbTool = new System.Windows.Forms.ComboBox();
            this.pboxTool = new System.Windows.Forms.PictureBox();
            this.pboxImage = new System.Windows.Forms.PictureBox();
            this.pboxScaleLayer = new ScaleLayer();
            this.tbPrint = new System.Windows.Forms.TextBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.panelTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pboxTool)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pboxImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pboxScaleLayer)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.tsmiFile, this.tsmiView, this.tsmiDialogs });
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.TabIndex = 0;
            // 
            // tsmiFile
            // 
            this.tsmiFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.tsmiOpen, this.tsmiExit });
            this.tsmiFile.Name = "tsmiFile";
            this.tsmiFile.Text = "File";
            // 
            // tsmiView
            // 
            this.tsmiView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.tsmiXY, this.tsmiZ, new System.Windows.Forms.ToolStripSeparator(), this.tsmiAxisView0, this.tsmiAxisView1, this.tsmiAxisView2, new System.Windows.Forms.ToolStripSeparator(), this.tsmiFitGraphic, this.tsmiMachineLimits, this.tsmiZoomRect, this.tsmiSearchRect, new System.Windows.Forms.ToolStripSeparator(), this.tsmiClear });
            this.tsmiView.Name = "tsmiView";
            this.tsmiView.Text = "View";
            // 
            // tsmiOpen
            // 
            this.tsmiOpen.Name = "tsmiOpen";
            this.tsmiOpen.Text = "Open...";
            this.tsmiOpen.Click += new System.EventHandler(this.tsmiOpen_Click);
            // 
            // tsmiExit
            // 
            this.tsmiExit.Name = "tsmiExit";
            this.tsmiExit.Text = "Exit";
            this.tsmiExit.Click += new System.EventHandler(this.tsmiExit_Click);
            // 
            // tsmiXY
            // 
            this.tsmiXY.Name = "tsmiXY";
            this.tsmiXY.Text = "XY";
            this.tsmiXY.Click += new System.EventHandler(this.tsmiXY_Click);
            // 
            // tsmiZ
            // 
            this.tsmiZ.Name = "tsmiZ";
            this.tsmiZ.Text = "Z";
            this.tsmiZ.Click += new System.EventHandler(this.tsmiZ_Click);
            // 
            // tsmiAxisView0
            // 
            this.tsmiAxisView0.Name = "tsmiAxisView0";
            this.tsmiAxisView0.Text = "Axis View 1";
            this.tsmiAxisView0.Tag = "0";
            this.tsmiAxisView0.Click += new System.EventHandler(this.tsmiAxisView_Click);
            // 
            // tsmiAxisView1
            // 
            this.tsmiAxisView1.Name = "tsmiAxisView1";
            this.tsmiAxisView1.Text = "Axis View 2";
            this.tsmiAxisView1.Tag = "1";
            this.tsmiAxisView1.Click += new System.EventHandler(this.tsmiAxisView_Click);
            // 
            // tsmiAxisView2
            // 
            this.tsmiAxisView2.Name = "tsmiAxisView2";
            this.tsmiAxisView2.Text = "Axis View 3";
            this.tsmiAxisView2.Tag = "2";
            this.tsmiAxisView2.Click += new System.EventHandler(this.tsmiAxisView_Click);
            // 
            // tsmiFitGraphic
            // 
            this.tsmiFitGraphic.Name = "tsmiFitGraphic";
            this.tsmiFitGraphic.Text = "Fit to Graphic";
            this.tsmiFitGraphic.Click += new System.EventHandler(this.tsmiFitGraphic_Click);
            // 
            // tsmiMachineLimits
            // 
            this.tsmiMachineLimits.Name = "tsmiMachineLimits";
            this.tsmiMachineLimits.Text = "Machine Limits";
            this.tsmiMachineLimits.Click += new System.EventHandler(this.tsmiMachineLimits_Click);
            // 
            // tsmiZoomRect
            // 
            this.tsmiZoomRect.Name = "tsmiZoomRect";
            this.tsmiZoomRect.Text = "Zoom Rectangle";
            this.tsmiZoomRect.Click += new System.EventHandler(this.tsmiZoomRect_Click);
            // 
            // tsmiSearchRect
            // 
            this.tsmiSearchRect.Name = "tsmiSearchRect";
            this.tsmiSearchRect.Text = "Search Rectangle";
            this.tsmiSearchRect.Click += new System.EventHandler(this.tsmiSearchRect_Click);
            // 
            // tsmiClear
            // 
            this.tsmiClear.Name = "tsmiClear";
            this.tsmiClear.Text = "Clear";
            this.tsmiClear.Click += new System.EventHandler(this.tsmiClear_Click);
            // 
            // tsmiModeShift
            // 
            this.tsmiModeShift.Name = "tsmiModeShift";
            this.tsmiModeShift.Text = "Shift";
            this.tsmiModeShift.Click += new System.EventHandler(this.tsmiModeShift_Click);
            // 
            // tsmiModeRotate
            // 
            this.tsmiModeRotate.Name = "tsmiModeRotate";
            this.tsmiModeRotate.Text = "Rotate";
            this.tsmiModeRotate.Click += new System.EventHandler(this.tsmiModeRotate_Click);
            // 
            // tsmiModeSize
            // 
            this.tsmiModeSize.Name = "tsmiModeSize";
            this.tsmiModeSize.Text = "Size";
            this.tsmiModeSize.Click += new System.EventHandler(this.tsmiModeSize_Click);
            // 
            // tsmiDialogs
            // 
            this.tsmiDialogs.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.tsmiOcTrans, this.tsmiJog, this.tsmiTerminal, this.tsmiSheet, this.tsmiTcpClient, this.tsmiTestGraphic });
            this.tsmiDialogs.Name = "tsmiDialogs";
            this.tsmiDialogs.Text = "Dialogs";
            // 
            // tsmiOcTrans
            // 
            this.tsmiOcTrans.Name = "tsmiOcTrans";
            this.tsmiOcTrans.Text = "Coordinate Systems...";
            this.tsmiOcTrans.Click += new System.EventHandler(this.tsmiOcTrans_Click);
            // 
            // tsmiJog
            // 
            this.tsmiJog.Name = "tsmiJog";
            this.tsmiJog.Text = "Jog...";
            this.tsmiJog.Click += new System.EventHandler(this.tsmiJog_Click);
            // 
            // tsmiTerminal
            // 
            this.tsmiTerminal.Name = "tsmiTerminal";
            this.tsmiTerminal.Text = "Command Terminal...";
            this.tsmiTerminal.Click += new System.EventHandler(this.tsmiTerminal_Click);
            // 
            // tsmiSheet
            // 
            this.tsmiSheet.Name = "tsmiSheet";
            this.tsmiSheet.Text = "Sheet Display...";
            this.tsmiSheet.Click += new System.EventHandler(this.tsmiSheet_Click);
            // 
            // tsmiTcpClient
            // 
            this.tsmiTcpClient.Name = "tsmiTcpClient";
            this.tsmiTcpClient.Text = "TCP Client...";
            this.tsmiTcpClient.Click += new System.EventHandler(this.tsmiTcpClient_Click);
            // 
            // tsmiTestGraphic
            // 
            this.tsmiTestGraphic.Name = "tsmiTestGraphic";
            this.tsmiTestGraphic.Text = "Test Graphic...";
            this.tsmiTestGraphic.Click += new System.EventHandler(this.tsmiTestGraphic_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.tsddbtnViewMouseMode });
            this.toolStrip1.AutoSize = false;
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(800, 40);
            this.toolStrip1.TabIndex = 1;
            // 
            // tsddbtnViewMouseMode
            // 
            this.tsddbtnViewMouseMode.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.tsmiModeShift, this.tsmiModeRotate, this.tsmiModeSize });
            this.tsddbtnViewMouseMode.Name = "tsddbtnViewMouseMode";
            this.tsddbtnViewMouseMode.Text = "Shift XY";
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.pboxTool);
            this.panelTop.Controls.Add(this.cbbTool);
            this.panelTop.Controls.Add(this.cbbCoordSys);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(800, 32);
            this.panelTop.TabIndex = 2;
            // 
            // cbbCoordSys
            // 
            this.cbbCoordSys.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbCoordSys.Location = new System.Drawing.Point(8, 5);
            this.cbbCoordSys.Name = "cbbCoordSys";
            this.cbbCoordSys.Size = new System.Drawing.Size(200, 21);
            this.cbbCoordSys.TabIndex = 0;
            // 
            // cbbTool
            // 
            this.cbbTool.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbTool.Location = new System.Drawing.Point(220, 5);
            this.cbbTool.Name = "cbbTool";
            this.cbbTool.Size = new System.Drawing.Size(160, 21);
            this.cbbTool.TabIndex = 1;
            // 
            // pboxTool
            // 
            this.pboxTool.Location = new System.Drawing.Point(390, 4);
            this.pboxTool.Name = "pboxTool";
            this.pboxTool.Size = new System.Drawing.Size(24, 24);
            this.pboxTool.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pboxTool.TabStop = false;
            // 
            // pboxImage
            // 
            this.pboxImage.BackColor = System.Drawing.Color.White;
            this.pboxImage.Controls.Add(this.pboxScaleLayer);
            this.pboxImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pboxImage.Name = "pboxImage";
            this.pboxImage.TabStop = false;
            this.pboxImage.SizeChanged += new System.EventHandler(this.pboxImage_SizeChanged);
            // 
            // pboxScaleLayer
            // 
            this.pboxScaleLayer.BackColor = System.Drawing.Color.Transparent;
            this.pboxScaleLayer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pboxScaleLayer.Name = "pboxScaleLayer";
            this.pboxScaleLayer.TabStop = false;
            this.pboxScaleLayer.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pboxScaleLayer_MouseDown);
            this.pboxScaleLayer.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pboxScaleLayer_MouseMove);
            this.pboxScaleLayer.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pboxScaleLayer_MouseUp);
            // 
            // tbPrint
            // 
            this.tbPrint.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tbPrint.Multiline = true;
            this.tbPrint.Name = "tbPrint";
            this.tbPrint.ReadOnly = true;
            this.tbPrint.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbPrint.Size = new System.Drawing.Size(800, 90);
            this.tbPrint.TabIndex = 4;
            // 
            // timer1
            // 
            this.timer1.Interval = 100;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "Mtasc (*.ts)|*.ts|G-Code (*.nc;*.cnc)|*.nc;*.cnc|HPGL (*.plt;*.hpgl)|*.plt;*.hpgl|NCP (*.ncp)|*.ncp|All files (*.*)|*.*";
            // 
            // FormAxGroup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.pboxImage);
            this.Controls.Add(this.tbPrint);
            this.Controls.Add(this.panelTop);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "FormAxGroup";
            this.Text = "EdiTasc";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormAxGroup_FormClosing);
            this.Load += new System.EventHandler(this.FormAxGroup_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panelTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pboxTool)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pboxImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pboxScaleLayer)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem tsmiFile;
        private System.Windows.Forms.ToolStripMenuItem tsmiView;
        private System.Windows.Forms.ToolStripMenuItem tsmiOpen;
        private System.Windows.Forms.ToolStripMenuItem tsmiExit;
        private System.Windows.Forms.ToolStripMenuItem tsmiXY;
        private System.Windows.Forms.ToolStripMenuItem tsmiZ;
        private System.Windows.Forms.ToolStripMenuItem tsmiAxisView0;
        private System.Windows.Forms.ToolStripMenuItem tsmiAxisView1;
        private System.Windows.Forms.ToolStripMenuItem tsmiAxisView2;
        private System.Windows.Forms.ToolStripMenuItem tsmiFitGraphic;
        private System.Windows.Forms.ToolStripMenuItem tsmiMachineLimits;
        private System.Windows.Forms.ToolStripMenuItem tsmiZoomRect;
        private System.Windows.Forms.ToolStripMenuItem tsmiSearchRect;
        private System.Windows.Forms.ToolStripMenuItem tsmiClear;
        private System.Windows.Forms.ToolStripMenuItem tsmiModeShift;
        private System.Windows.Forms.ToolStripMenuItem tsmiModeRotate;
        private System.Windows.Forms.ToolStripMenuItem tsmiModeSize;
        private System.Windows.Forms.ToolStripMenuItem tsmiOcTrans;
        private System.Windows.Forms.ToolStripMenuItem tsmiJog;
        private System.Windows.Forms.ToolStripMenuItem tsmiTerminal;
        private System.Windows.Forms.ToolStripMenuItem tsmiSheet;
        private System.Windows.Forms.ToolStripMenuItem tsmiTcpClient;
        private System.Windows.Forms.ToolStripMenuItem tsmiTestGraphic;
        private System.Windows.Forms.ToolStripMenuItem tsmiDialogs;
        private System.Windows.Forms.ToolStrip toolStrip1;
        public System.Windows.Forms.ToolStripDropDownButton tsddbtnViewMouseMode;
        private System.Windows.Forms.Panel panelTop;
        public System.Windows.Forms.ComboBox cbbCoordSys;
        private System.Windows.Forms.ComboBox cbbTool;
        public System.Windows.Forms.PictureBox pboxTool;
        public System.Windows.Forms.PictureBox pboxImage;
        public ScaleLayer pboxScaleLayer;
        private System.Windows.Forms.TextBox tbPrint;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
    }
}
