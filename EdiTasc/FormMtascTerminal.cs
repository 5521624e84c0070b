/*
 * Runs a small command console. Pressing Ctrl+Enter takes the selected text, or the caret's line,
 * and hands it to one of two polling worker loops that pass it to Mt.Exec. Each loop is driven by
 * its own state field: 1 is idle, 2 is execute, 3 is stop requested and 0 means the loop has
 * exited. The key handler moves an idle worker from 1 to 2 and raises callLevel. The worker lowers
 * callLevel after Mt.Exec returns and refreshes labelCallLevel through Invoke. Closing the form
 * sets both states to 3 before calling CheckIfTerminated on each worker.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using Mtasc;
using Obdalia;

namespace EdiTasc
{
	public class FormMtascTerminal : Form
	{
		/// <summary>
		/// callLevel counts commands handed to a worker and not yet finished, and it is shown in
		/// labelCallLevel. The two state fields follow the 0–3 scheme and are written from both the
		/// UI thread and the worker loops.
		/// </summary>
		private int
			callLevel = 0,			// to check recursive calling of Mtasc methods
			lineIndexCorr = 0,		// MTascCommandTerm: correct for differences in linux & Windows
			ttimer1State,
			ttimer2State;
		private string
			cmdText;				// script code to send to Mtasc
		/// <summary>
		/// Set in PreviewKeyDown and consumed by the KeyPress that follows, because
		/// KeyPressEventArgs carries only the character and not the Ctrl modifier.
		/// </summary>
		private bool
		  	ctrlEnterPressed;
		private CAppAg
			appAg;
		private CAppAg.MtThread
			ttimer1, ttimer2;
		
		private System.ComponentModel.IContainer components;
		private TextBox textBoxScripting;
		private Label labelCallLevel;
		
		public FormMtascTerminal(ref CAppAg ag)
		{
			appAg = ag;
			InitializeComponent();
		}
		
		#region Form Events

		void textBoxScripting_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			if (e.Modifiers == Keys.Control && e.KeyCode == Keys.Return)
				ctrlEnterPressed = true;
		}
		
		void FormMtascTerminal_Load(object sender, EventArgs e)
		{
			Text = "Mtasc Command Terminal";

			if (Mt.ReadString("MtApp.platform", false) == "linux")
				lineIndexCorr = -1;

			// The worker polls its state every 100 ms. Both workers read the single cmdText field,
			// so a command must be copied into it before the state is set to 2.
			CAppAg.MtThread.threadCode ttCode = new CAppAg.MtThread.threadCode(() =>
			{
				ttimer1State = 1;
				
				while (ttimer1State < 3)									// idle or executing
				{
					if (ttimer1State == 2)									// do
					{
						Mt.Exec(cmdText);									// should also be able to specify interface/client...
						Interlocked.CompareExchange(ref ttimer1State, 1, 2);		// back to idle, unless the form closed meanwhile
						Interlocked.Decrement(ref callLevel);
						// The label is refreshed only while the state is still 1, so no Invoke is
						// made once closing has set it to 3.
						if (ttimer1State == 1) labelCallLevel.Invoke(new MethodInvoker(() => { labelCallLevel.Text = callLevel.ToString();}));
					}
					Thread.Sleep(100);
				}
				ttimer1State = 0;	// termination for sure
			});
			ttimer1 = new CAppAg.MtThread(ttCode, CAppAg.MtThread.TLockLevel.noLock, appAg.agi, 0);
			
			// This loop is identical to the first one but uses ttimer2State, so a second command
			// can run while the first is still inside Mt.Exec.
			ttCode = new CAppAg.MtThread.threadCode(() =>
			{
				ttimer2State = 1;
				
				while (ttimer2State < 3)									// idle or executing
				{
					if (ttimer2State == 2)									// do
					{
						Mt.Exec(cmdText);									// should also be able to specify interface/client...
						Interlocked.CompareExchange(ref ttimer2State, 1, 2);		// back to idle, unless the form closed meanwhile
						Interlocked.Decrement(ref callLevel);
						if (ttimer2State == 1) labelCallLevel.Invoke(new MethodInvoker(() => { labelCallLevel.Text = callLevel.ToString();}));
					}
					Thread.Sleep(100);
				}
				ttimer2State = 0;	// termination for sure
			});
			ttimer2 = new CAppAg.MtThread(ttCode, CAppAg.MtThread.TLockLevel.noLock, appAg.agi, 0);
		}
		
		void textBoxScripting_KeyPress(object sender, KeyPressEventArgs e)
		{
			if(ctrlEnterPressed)
			{
				// A selection is sent exactly as selected and may span several lines. Otherwise
				// only the line holding the caret is sent.
				if(((TextBox)sender).SelectionLength > 0)
				{
					cmdText = ((TextBox)sender).SelectedText;
				}
				else
				{
					int firstCharIdx = ((TextBox)sender).GetFirstCharIndexOfCurrentLine();
					int currentLine = ((TextBox)sender).GetLineFromCharIndex(firstCharIdx)+lineIndexCorr;		// correct for "\n" differences in linux & Windows
					cmdText = ((TextBox)sender).Lines[currentLine];
				}
				
				// When two commands are already running, the text is dropped, but the key is still
				// marked handled and the flag is still cleared.
				if (callLevel < 2)
				{
					Interlocked.Increment(ref callLevel);
					labelCallLevel.Text = callLevel.ToString();
					
					// Worker 1 is preferred, and worker 2 is used only when worker 1 is not idle.
					if (ttimer1State == 1)
						ttimer1State = 2;                                   // do
					else if (ttimer2State == 1)
						ttimer2State = 2;                                   // do
				}
				
				// Marking the key handled stops the TextBox from inserting the character that
				// Ctrl+Enter produces.
				e.Handled = true;
				ctrlEnterPressed = false;
			}
		}
		
		void FormMtascTerminal_FormClosed(object sender, FormClosedEventArgs e)
		{
			// problem with other Mtasc threads is it will try to access Delphi functions that no longer exists
			ttimer1State = 3;
			// The loops see state 3 on their next check and exit. The 200 ms wait spans two of
			// their 100 ms sleeps.
			ttimer2State = 3;
			
			Thread.Sleep(200);                                              // temp hack to avoid (random MTascterminal) crash on exit
			ttimer1.CheckIfTerminated();
			ttimer2.CheckIfTerminated();
		}
		
		void FormMtascTerminal_MouseEnter(object sender, EventArgs e)
		{
			CAppAg.MouseEnter(this);
		}
		#endregion
		
		#region Designer
		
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
			this.textBoxScripting = new TextBox();
			this.labelCallLevel = new Label();
			this.SuspendLayout();
			// 
			// textBoxScripting
			// 
			this.textBoxScripting.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
			this.textBoxScripting.Font = new Font("Courier New", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.textBoxScripting.Location = new Point(0, 0);
			this.textBoxScripting.Multiline = true;
			this.textBoxScripting.Name = "textBoxScripting";
			this.textBoxScripting.ScrollBars = ScrollBars.Both;
			this.textBoxScripting.Size = new Size(484, 302);
			this.textBoxScripting.TabIndex = 0;
			this.textBoxScripting.WordWrap = false;
			this.textBoxScripting.KeyPress += new KeyPressEventHandler(this.textBoxScripting_KeyPress);
			this.textBoxScripting.PreviewKeyDown += new PreviewKeyDownEventHandler(this.textBoxScripting_PreviewKeyDown);
			// 
			// labelCallLevel
			// 
			this.labelCallLevel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
			this.labelCallLevel.AutoSize = true;
			this.labelCallLevel.Location = new Point(3, 305);
			this.labelCallLevel.Name = "labelCallLevel";
			this.labelCallLevel.Size = new Size(13, 13);
			this.labelCallLevel.TabIndex = 1;
			this.labelCallLevel.Text = "0";
			// 
			// FormMtascTerminal
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(484, 318);
			this.Controls.Add(this.labelCallLevel);
			this.Controls.Add(this.textBoxScripting);
			this.KeyPreview = true;
			this.Name = "FormMtascTerminal";
			this.Text = "MTasc Test";
			this.FormClosed += new FormClosedEventHandler(this.FormMtascTerminal_FormClosed);
			this.Load += new EventHandler(this.FormMtascTerminal_Load);
			this.MouseEnter += new EventHandler(this.FormMtascTerminal_MouseEnter);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
