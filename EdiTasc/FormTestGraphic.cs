/*
 * Shows a test form that draws into an off-screen bitmap. Load creates a bitmap the size of
 * pictureBox1 and a Graphics on it. The button draws a red line into that bitmap and invalidates
 * the box so the line appears. Dispose releases the Graphics, the pen and the bitmap.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EdiTasc
{
	public class FormTestGraphic : Form
	{
		public FormTestGraphic()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
		}
		Graphics			gForm;
		
		void FormTestGraphic_Load(object sender, EventArgs e)
		{
			pen = new Pen(Color.Red, 2);
			pictureBox1.Image = new Bitmap(pictureBox1.Width, pictureBox1.Height);
			gForm = Graphics.FromImage(pictureBox1.Image);
		}
		Pen pen;
		void Button1Click(object sender, EventArgs e)
		{
			gForm.DrawLine(pen, 0, 0, 100, 100);
			// Drawing into the Image does not repaint the control, so Invalidate is needed to show
			// the line.
			pictureBox1.Invalidate();
		}
		
		private System.ComponentModel.IContainer components;
		private Button button1;
		private PictureBox pictureBox1;
		
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			// The gForm check skips this cleanup when Load never ran. Setting gForm to null makes
			// a second Dispose skip it too.
			if (disposing && gForm != null)
			{
				gForm.Dispose();
				gForm = null;
				pen.Dispose();
				pictureBox1.Image.Dispose();
			}
			base.Dispose(disposing);
		}
		
		private void InitializeComponent()
		{
			this.button1 = new Button();
			this.pictureBox1 = new PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// button1
			// 
			this.button1.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
			this.button1.Location = new Point(288, 249);
			this.button1.Name = "button1";
			this.button1.Size = new Size(90, 46);
			this.button1.TabIndex = 0;
			this.button1.Text = "Draw";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new EventHandler(this.Button1Click);
			// 
			// pictureBox1
			// 
			this.pictureBox1.Location = new Point(19, 21);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new Size(254, 216);
			this.pictureBox1.TabIndex = 1;
			this.pictureBox1.TabStop = false;
			// 
			// FormTestGraphic
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(390, 307);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.button1);
			this.Name = "FormTestGraphic";
			this.Text = "FormTestGraphic";
			this.Load += new EventHandler(this.FormTestGraphic_Load);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
