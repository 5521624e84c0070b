/*
 * Shows a borderless, topmost overlay at 30% opacity on which a rectangle is dragged out with the
 * mouse. MouseDown records the start point, and MouseMove rebuilds _rect and repaints. OnPaint
 * draws _rect with penColor. Mouse-up or any key closes the form, and _rect is public and keeps
 * its last value.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EdiTasc
{
	public class FormZoomRect : Form
	{
		private bool _canDraw;
		private int _startX;
		private int _startY;
		public Rectangle _rect;
		public Color	 penColor = Color.Red;
		
		private System.ComponentModel.IContainer components;
		
		public FormZoomRect()
		{
			InitializeComponent();
		}
		void FormZoomRect_MouseDown(object sender, MouseEventArgs e)
		{
			_canDraw = true;
			_startX = e.X;
			_startY = e.Y;
		}
		void FormZoomRect_MouseUp(object sender, MouseEventArgs e)
		{
			_canDraw = false;
			// A click without any movement closes the form with _rect still empty.
			Close();
		}
		void FormZoomRect_MouseMove(object sender, MouseEventArgs e)
		{
			if (!_canDraw)
				return;
			// _rect is normalised so that any drag direction gives a positive size. For example,
			// start (50,80) and current (20,100) give left 20, top 80, width 30 and height 20.
			int left = Math.Min(_startX, e.X);
			int top = Math.Min(_startY, e.Y);
			int width = Math.Max(_startX, e.X) - Math.Min(_startX, e.X);
			int height = Math.Max(_startY, e.Y) - Math.Min(_startY, e.Y);

			_rect = new Rectangle(left, top, width, height);
			// Refresh repaints at once on every move, and DoubleBuffered keeps that repainting
			// from flickering.
			Refresh();
		}
		// any key closes form
		void FormZoomRect_KeyPress(object sender, KeyPressEventArgs e)
		{
			Close();
		}
		protected override void OnPaint(PaintEventArgs e)
		{
			using (var pen = new Pen(penColor, 2))        // pen should be as bright as possible
				e.Graphics.DrawRectangle(pen, _rect);
		}
		
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// FormZoomRect
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = SystemColors.ControlLight;
			this.ClientSize = new Size(800, 450);
			this.DoubleBuffered = true;
			this.FormBorderStyle = FormBorderStyle.None;
			this.Name = "FormZoomRect";
			this.Opacity = 0.3D;
			this.StartPosition = FormStartPosition.Manual;
			this.Text = "FormZoomRect";
			this.TopMost = true;
			this.KeyPress += new KeyPressEventHandler(this.FormZoomRect_KeyPress);
			this.MouseDown += new MouseEventHandler(this.FormZoomRect_MouseDown);
			this.MouseMove += new MouseEventHandler(this.FormZoomRect_MouseMove);
			this.MouseUp += new MouseEventHandler(this.FormZoomRect_MouseUp);
			this.ResumeLayout(false);
		}
	}
}
