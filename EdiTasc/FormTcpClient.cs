/*
 * Provides a TCP client window that can also be driven by script variables named after tcpclMt. A
 * background thread, tcpPolling, connects, disconnects and reads, and it writes only plain fields:
 * statusRq, tcpbuffer, tcpreceivedCnt and readCntAsync. A 500 ms UI timer copies statusRq into
 * status, which repaints tbStatus. The timer also consumes a received packet, writes it to history
 * and passes script strings to Mt.Exec, and it sends data when sendRq is 1. Received packets are
 * handed over one at a time: the thread reads only while readCntAsync equals readCntSync and then
 * raises readCntAsync. The timer handles the packet once readCntAsync is ahead and then raises
 * readCntSync.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Net.Sockets;
using System.IO;
using System.Threading;
using System.Text;
using Obdalia; 
using Mtasc;


namespace EdiTasc
{
	public class FormTcpClient : System.Windows.Forms.Form
	{
		private string
			tcpclMt = "";					// Mtasc object "tcpcl"
		/// <summary>
		/// id stays -1 when no script name is given, and then the form works as a plain client.
		/// </summary>
		private int
			id = -1,						// Mtasc id of "tcpcl"
			statusFlag = -1,				// 0: stop, 1: connecting, 2: connected, 3: error
			statusRq = STOP;
		private bool
			connectRq = false;				// request to connect or disconnect
		private byte[]
			tcpbuffer = new byte[10000];
		private int
			readCntAsync = 0,				// set after a package is received in async thread
			readCntSync = 0,				// set in timer1_tick after package is handled
			tcpreceivedCnt;					// length of received message
		private TcpClient
			tcpclnt;
		private System.IO.Stream
			strm;							// network data stream
		private string
			tcpreceivedStr = "";
		private Thread
			tcpPolling;
		/// <summary>
		/// statusPrv holds the last status passed to Mt.Exec. It starts at 0, the same as STOP, so
		/// the initial STOP is never written out.
		/// </summary>
		private int
			statusPrv;
		/// <summary>
		/// This one-element array is the separator argument for String.Split. '\0' means no
		/// splitting.
		/// </summary>
		char[]
			splitSep = new char[1];
		
		private System.ComponentModel.IContainer components;
		private Label label1;
		private Label label2;
		private TextBox tbIpAddress;
		private TextBox tbPort;
		private Button btnConnect;
		private Label label3;
		private TextBox tbStatus;
		private TextBox tbHistory;
		private Label label4;
		private Label label5;
		private TextBox tbToSend;
		private Button btnSend;
		private System.Windows.Forms.Timer timer1;
		
		public FormTcpClient(string tcpclMt_="")
		{
			tcpclMt = tcpclMt_;
			if (tcpclMt != "")
			{
				id = Mt.ReadInt(tcpclMt+".id");
			}
			InitializeComponent();
		}
		
		#region Variables (property)
		
		private int status
		{
			get { return statusFlag; }
			// The setter changes controls, so it must run on the UI thread. Values outside 0–3
			// leave tbStatus unchanged.
			set
			{
				statusFlag = value;
				if (statusFlag==STOP) 
				{
					tbStatus.Text = "Not Connected";
					tbStatus.BackColor = SystemColors.Window;
				}
				if( statusFlag==CONNECTING ) 
				{
					tbStatus.Text = "Connecting...";
					tbStatus.BackColor = Color.LightPink;
				}
				if( statusFlag==CONNECTED ) 
				{
					tbStatus.Text = "Connected";
					tbStatus.BackColor = Color.LightGreen;
				}
				if( statusFlag==ERROR ) 
				{
					tbStatus.Text = "Error - could not connect";
					tbStatus.BackColor = SystemColors.Window;
				}
			}
		}
		const int 
			STOP=0, CONNECTING=1, CONNECTED=2, ERROR=3;
		#endregion
		
		#region Form methods
		
		void FormTcpClient_Load(object sender, EventArgs e)
		{
			TmLib.XmlReadControlPosition(this, 0);
			status = STOP;
			
			// id -1 shows the form without a script interface. Other negative ids reach the
			// message in the else branch.
			if (id == -1)
			{
				Text = "TcpClient - No Mtasc interface";
				return;
			}
			if (id >= 0)
			{
				if (Mt.ReadInt("(TypeOf "+tcpclMt+").type == T_classObj") == 0)				// class doesn't exist
				{
					Mt.MsgBox("Missing Mtasc object '"+tcpclMt+"'");
					Close();
					return;
				}
				
				tbIpAddress.Text = Mt.ReadString(tcpclMt+".ipaddress",false);
				tbPort.Text = Mt.ReadInt(tcpclMt+".port").ToString();
				
				Text = "TcpClient - Mtasc name: "+tcpclMt;
				splitSep[0] = '\0';
			}
			else
			{
				Mt.MsgBox("Illegal TcpClient id");
			}
		}
		
		void FormTcpClient_Shown(object sender, EventArgs e)
		{
			status = STOP;
			tcpPolling = new Thread(() =>
			{
				while(true)
				{
					// status follows statusRq only on the timer's tick: a connection just made must not be made again
					if(connectRq && (status==STOP || status==ERROR) && statusRq!=CONNECTED)
					{
						// Set before the blocking Connect, so btnConnect_Click ignores clicks and
						// the timer shows "Connecting..." while it waits.
						statusRq = CONNECTING;
						try
						{
							tcpclnt = new TcpClient();
							tcpclnt.Connect(tbIpAddress.Text, int.Parse(tbPort.Text));
							strm = tcpclnt.GetStream();
							statusRq = CONNECTED;
						}
						catch
						{
							// Clearing the request stops a retry every 200 ms after a failure. The
							// user must click Connect again.
							connectRq = false;
							statusRq = ERROR;
						}
					}
					else if(!connectRq && (status==CONNECTED))
					{
						// This branch runs only once the timer has applied CONNECTED, so a
						// connection still being set up is never closed here.
						strm.Close();
						tcpclnt.Close();
						statusRq = STOP;
					}
					
					if(status==CONNECTED && readCntAsync == readCntSync)		// the last package is handled before the buffer takes the next
					{
						try
						{
							// reads only what has arrived, so the loop stays free to disconnect
							int len = tcpclnt.Client.Poll(0, SelectMode.SelectRead) ? strm.Read(tcpbuffer, 0, 1000) : 0;
							// At most 1000 bytes are taken per read. A result of 0 is treated as
							// no data, and exceptions are swallowed, leaving the counters
							// unchanged.
							if(len > 0)
							{
								readCntAsync++;
								tcpreceivedCnt = len;
							}
						}
						catch{}
					}
					Thread.Sleep(200);
				}
			});
			
			// The thread loops forever and is stopped only by Abort in FormClosing.
			tcpPolling.Start();
			timer1.Start();
			
			// With a script object, the first toggle sets connectRq, which connects to the address
			// and port loaded from that object.
			if (id >= 0)
				btnConnect_Click(null, null);								// connect to default server
		}
		
		void FormTcpClient_FormClosing(object sender, FormClosingEventArgs e)
		{
			TmLib.XmlSaveControlPosition(this, 0);		// save position of form
			// The stream and client are closed only when status is CONNECTED, and only then is the
			// script status reset to 0.
			if (status == CONNECTED)
			{
				tcpclnt.Close();
				strm.Close();
				timer1.Stop();
				if (id >= 0)
					Mt.Exec(tcpclMt+".status = 0");
			}
			if (tcpPolling != null)
				tcpPolling.Abort();										// terminate tcpPolling-thread
		}
		
		#endregion
		#region Events
		
		void btnConnect_Click(object sender, EventArgs e)
		{
			// Each click flips the request. For example, the first click connects, the second
			// disconnects, and clicks during CONNECTING do nothing.
			if (statusRq != CONNECTING)									// ignore events while connecting
				connectRq = !connectRq;
		}
		
		// Send TCP packet
		void btnSend_Click(object sender, EventArgs e)
		{
			// Encoding.ASCII turns any non-ASCII character into '?'.
			Byte[] data = System.Text.Encoding.ASCII.GetBytes(tbToSend.Text);
			// "OU: " is written before the attempt, so a failure, including a null stream before
			// any connection, shows as "OU: ERROR".
			tbHistory.AppendText("OU: ");
			try
			{
				strm.Write(data, 0, data.Length);
				tbHistory.AppendText(tbToSend.Text + Environment.NewLine);
			}
			catch
			{
				tbHistory.AppendText("ERROR" + Environment.NewLine);
			}
		}
		
		// meant as an alternative to regular polling
		// see comments to fig 9-11 and 9-12 in book ("Network Programming in .NET")
		// timer1 is used to update form elements from event handler in separate thread
		// without causing cross-thread-errors (Control.Invoke)
		void timer1_Tick(object sender, EventArgs e)
		{
			if (status != statusRq)											// if form element(s) out of sync
			{
				status = statusRq;											// status form element has to be updated in main thread
			}
			// status is passed to Mt.Exec only when it changes, not on every tick.
			if (status != statusPrv)										// update Mtasc correspondingly
			{
				statusPrv = status;
				if (id >= 0)
					Mt.Exec(tcpclMt+".status = " + status.ToString());
			}
			// Received data and sendRq are handled only while connected.
			if (status != CONNECTED)
				return;
			
			if (readCntAsync > readCntSync)								// data available from async thread
			{
				// Only the tcpreceivedCnt bytes of the last read are decoded, and earlier bytes
				// left in tcpbuffer are ignored.
				tcpreceivedStr = Encoding.ASCII.GetString(tcpbuffer, 0, tcpreceivedCnt);
				tbHistory.AppendText("I: " + tcpreceivedStr + Environment.NewLine);
				
				// The received text goes through Mt.InsBsqDupBs before it is placed inside the
				// quoted script string.
				Mt.Exec(tcpclMt+".readBuf["+tcpclMt+".readCnt and 1] = &(\""+Mt.InsBsqDupBs(tcpreceivedStr)+"\")");
				
				// import the string split between \n, default splitSep = -1 (i.e. no action, as 0)
				splitSep[0] = Convert.ToChar(Math.Max(0, Mt.ReadInt(tcpclMt+".splitSep")));
				if (splitSep[0] != '\0')
				{
					string[] strSplit = tcpreceivedStr.Split(splitSep);
					Mt.Exec(tcpclMt+".str = gcnew CList");
					for (int i=0; i<strSplit.Length; i++)
					{
						Mt.Exec(tcpclMt+".str.add \""+Mt.InsBsqDupBs(strSplit[i])+"\"");
					}
				}
				// This makes the two counters equal again, which lets the polling thread read the
				// next packet into tcpbuffer.
				readCntSync++;
				if (id >= 0)
					Mt.Exec(String.Format("{0}.readCnt = {1}", tcpclMt, readCntSync));
			}
			else if (readCntAsync < readCntSync)						// cannot happen... I hope (only for debug)
			{
				tbHistory.AppendText("E: Internal Sync Error" + Environment.NewLine);
				tcpclnt.Close();
				status = ERROR;
			}
			
			// send TCP packets set by Mtasc script
			// set mt.tcpcl.sendRq=0 in the server to indicate it is ready to receive data
			if (id >= 0 && Mt.ReadInt(tcpclMt+".sendRq") == 1)
			{
				string str = Mt.ReadString("*"+tcpclMt+".sendBuf", false);
				Byte[] data = System.Text.Encoding.ASCII.GetBytes(str);
				tbHistory.AppendText("OM: ");
				try
				{
					strm.Write(data, 0, data.Length);
					tbHistory.AppendText(str + Environment.NewLine);
				}
				catch
				{
					tbHistory.AppendText("ERROR" + Environment.NewLine);
				}
				Mt.Exec(tcpclMt+".sendRq = 2");				// clear flag
			}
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
			this.components = new System.ComponentModel.Container();
			this.label1 = new Label();
			this.label2 = new Label();
			this.tbIpAddress = new TextBox();
			this.tbPort = new TextBox();
			this.btnConnect = new Button();
			this.label3 = new Label();
			this.tbStatus = new TextBox();
			this.tbHistory = new TextBox();
			this.label4 = new Label();
			this.label5 = new Label();
			this.tbToSend = new TextBox();
			this.btnSend = new Button();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.label1.Location = new Point(18, 22);
			this.label1.Name = "label1";
			this.label1.Size = new Size(80, 17);
			this.label1.TabIndex = 0;
			this.label1.Text = "IP Address:";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.label2.Location = new Point(200, 22);
			this.label2.Name = "label2";
			this.label2.Size = new Size(38, 17);
			this.label2.TabIndex = 0;
			this.label2.Text = "Port:";
			// 
			// tbIpAddress
			// 
			this.tbIpAddress.Font = new Font("Courier New", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.tbIpAddress.Location = new Point(21, 42);
			this.tbIpAddress.Name = "tbIpAddress";
			this.tbIpAddress.Size = new Size(157, 21);
			this.tbIpAddress.TabIndex = 0;
			this.tbIpAddress.Text = "127.0.0.1";
			// 
			// tbPort
			// 
			this.tbPort.Font = new Font("Courier New", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.tbPort.Location = new Point(203, 42);
			this.tbPort.Name = "tbPort";
			this.tbPort.Size = new Size(96, 21);
			this.tbPort.TabIndex = 1;
			this.tbPort.Text = "8001";
			// 
			// btnConnect
			// 
			this.btnConnect.Anchor = AnchorStyles.Right;
			this.btnConnect.Location = new Point(309, 38);
			this.btnConnect.Name = "btnConnect";
			this.btnConnect.Size = new Size(155, 27);
			this.btnConnect.TabIndex = 2;
			this.btnConnect.Text = "Connect / Disconnect";
			this.btnConnect.UseVisualStyleBackColor = true;
			this.btnConnect.Click += new EventHandler(this.btnConnect_Click);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.label3.Location = new Point(18, 81);
			this.label3.Name = "label3";
			this.label3.Size = new Size(52, 17);
			this.label3.TabIndex = 0;
			this.label3.Text = "Status:";
			// 
			// tbStatus
			// 
			this.tbStatus.Location = new Point(81, 80);
			this.tbStatus.Name = "tbStatus";
			this.tbStatus.Size = new Size(218, 20);
			this.tbStatus.TabIndex = 3;
			// 
			// tbHistory
			// 
			this.tbHistory.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right));
			this.tbHistory.Location = new Point(21, 200);
			this.tbHistory.Multiline = true;
			this.tbHistory.Name = "tbHistory";
			this.tbHistory.Size = new Size(443, 281);
			this.tbHistory.TabIndex = 6;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.label4.Location = new Point(18, 121);
			this.label4.Name = "label4";
			this.label4.Size = new Size(116, 17);
			this.label4.TabIndex = 0;
			this.label4.Text = "String to be sent:";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.label5.Location = new Point(18, 180);
			this.label5.Name = "label5";
			this.label5.Size = new Size(56, 17);
			this.label5.TabIndex = 0;
			this.label5.Text = "History:";
			// 
			// tbToSend
			// 
			this.tbToSend.Anchor = ((AnchorStyles)(AnchorStyles.Left | AnchorStyles.Right));
			this.tbToSend.Location = new Point(21, 141);
			this.tbToSend.Name = "tbToSend";
			this.tbToSend.Size = new Size(443, 20);
			this.tbToSend.TabIndex = 4;
			// 
			// btnSend
			// 
			this.btnSend.Anchor = AnchorStyles.Right;
			this.btnSend.Location = new Point(381, 108);
			this.btnSend.Name = "btnSend";
			this.btnSend.Size = new Size(83, 27);
			this.btnSend.TabIndex = 5;
			this.btnSend.Text = "Send";
			this.btnSend.UseVisualStyleBackColor = true;
			this.btnSend.Click += new EventHandler(this.btnSend_Click);
			// 
			// timer1
			// 
			this.timer1.Interval = 500;
			this.timer1.Tick += new EventHandler(this.timer1_Tick);
			// 
			// FormTcpClient
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(493, 507);
			this.Controls.Add(this.btnSend);
			this.Controls.Add(this.btnConnect);
			this.Controls.Add(this.tbPort);
			this.Controls.Add(this.tbHistory);
			this.Controls.Add(this.tbToSend);
			this.Controls.Add(this.tbStatus);
			this.Controls.Add(this.tbIpAddress);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label1);
			this.Name = "FormTcpClient";
			this.Text = "FormTcpClient";
			this.FormClosing += new FormClosingEventHandler(this.FormTcpClient_FormClosing);
			this.Load += new EventHandler(this.FormTcpClient_Load);
			this.Shown += new EventHandler(this.FormTcpClient_Shown);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
