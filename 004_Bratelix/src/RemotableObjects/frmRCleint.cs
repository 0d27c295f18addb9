using System;
using System.Drawing;
using System.Net.Sockets;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels.Tcp;
using Bratelix.RemoteKey;

namespace RemotableObjects
{
	/// <summary>
	/// Windows client that uses .NET remoting to exchange the
	/// key data with a remote key server.
	/// </summary>
	/// 
	public class frmRCleint : System.Windows.Forms.Form
	{
		# region Declaration
		// Hostname of the machine, for which client-server communication is established...
		public string sHostName = "";

		// Declaration of object which has established connection with remote object...
        Bratelix.RemoteKey.BratelixRemoteKey remoteObject;

		// Timer control to check the connection while connected...
		private System.Windows.Forms.Timer timer;
		private System.Windows.Forms.Button Connect;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		// Counter for the connecting feedback...
		private int iConnecting = 0;
		// timer to signal the waiting...
		private System.Windows.Forms.Timer timerConnection;
		//unique Id of the client...
		private string myNachineNumber = "";
        private Label label1;
        private TextBox textHost;
		// Remote control Data Memebers using the service

        public string KeyId = "", KeyCustomer = "", KeyPassword = "", KeyMat = "";
        public int ikMacOnNet = 0;
        public int ikPcOnNet = 0;
        public int ikAccessi1 = 0;
        public int ikAccessi2 = 0;
        public int ikAccessi3 = 0;
        /// <summary>
        /// This is set to true only after a successful restore in timer_Tick, and it stops the
        /// "Connection Aborted" message from appearing when the server later names another machine.
        /// </summary>
        public bool KeyUpdated = false;

        /// <summary>
        /// These 20 entries are only the starting value. The restore branch replaces the array with
        /// the one returned by GetOptions, so its length then follows whatever the server sends.
        /// </summary>
        public bool[] KeySW=new bool[20];
        
		// Remote Channel ...
		private System.Runtime.Remoting.Channels.Tcp.TcpChannel chan;

		# endregion

		# region Constructors, Destructors

		# region frmRemoteControlClient()
		/// <summary>
		/// Windows client constructor...
		/// </summary>
		public frmRCleint()
		{
			//
			// Windows Client Set Up
			//
			InitializeComponent();
			// If registration throws, Connect stays disabled, so the form cannot start polling
			// without a channel.
			try
			{
                IDictionary properties = new Hashtable();
                properties["port"] = "80";
                properties["name"] = "FldKeyServer";
                // A TcpChannel created with a port also listens on that port, so a second client
                // on the same machine, or any other user of port 80, makes this throw.
                chan = new TcpChannel(properties,null,null);
				ChannelServices.RegisterChannel(chan, false);
			}
			catch
			{
                // chan is still null when the TcpChannel constructor itself threw, which is why
                // the fallback name is shown in that case.
                MessageBox.Show(this.Owner, "Warning: the channel " + (chan != null ? chan.ChannelName : "FldKeyServer") + " is not free!", "Remote Control", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				Connect.Enabled = false;
			}
		}
		# endregion

		# region frmRemoteControlClient_Closing( object sender,  System.EventArgs e)
		/// <summary>
		/// Windows Client clean up code when closing the application...
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void frmRCleint_Closing( object sender,  System.EventArgs e)
		{
			// Cleanup when application closes...
			timer.Enabled = false;
			// Both timers are stopped first so that no tick reaches the proxy while the channel is
			// being unregistered.
			timerConnection.Enabled = false;

			// Release the channel so that it can be registered again...
            if (ChannelServices.RegisteredChannels.Length > 0)
            {
                try
                {
                    // The restore path in timer_Tick may already have unregistered chan, so an
                    // exception here is expected and is swallowed.
                    ChannelServices.UnregisterChannel(chan);
                }
                catch
                {
                }
            }
		}
		# endregion

		# endregion

		# region Main
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		static void Main() 
		{
			Application.Run(new frmRCleint());
		}
		# endregion

		# region Events

		#region SizingDisplay_Load(object sender, System.EventArgs e)
		/// <summary>
		/// Initialization of the controls...
		/// </summary>
		private void frmRCleint_Load(object sender, System.EventArgs e)
		{
            textHost.Text = sHostName;
			//Registering the client as a client for the remote object ...
			try
			{
                // Activator.GetObject only builds a proxy and does not contact the server. Network
                // failures therefore show up only in the first remote call made by a timer tick.
                remoteObject = (Bratelix.RemoteKey.BratelixRemoteKey)Activator.GetObject(typeof(Bratelix.RemoteKey.BratelixRemoteKey), "tcp://" + sHostName + ":80/FldKeyServer");
				Connect.Enabled = true;
			}
			catch
			{
				Connect.Enabled = false;
			}
			// Clean up code when application closes...
			FormClosing += new FormClosingEventHandler(frmRCleint_Closing);

			// These handlers are attached here rather than in InitializeComponent. Leaving the box
			// and pressing Enter both rebuild the proxy from the typed host.
			textHost.Validated += new EventHandler(textHost_Validated);
			textHost.KeyPress += new KeyPressEventHandler(textHost_KeyPress);
		}
		#endregion

        #region InitializeComponent
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.Connect = new System.Windows.Forms.Button();
            this.timerConnection = new System.Windows.Forms.Timer(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.textHost = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // timer
            // 
            this.timer.Interval = 1000;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // Connect
            // 
            this.Connect.Location = new System.Drawing.Point(12, 32);
            this.Connect.Name = "Connect";
            this.Connect.Size = new System.Drawing.Size(216, 49);
            this.Connect.TabIndex = 4;
            this.Connect.Text = "Connect";
            this.Connect.UseVisualStyleBackColor = true;
            this.Connect.Click += new System.EventHandler(this.Connect_Click);
            // 
            // timerConnection
            // 
            this.timerConnection.Interval = 1000;
            this.timerConnection.Tick += new System.EventHandler(this.timerConnection_Tick);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(38, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "Server";
            // 
            // textHost
            // 
            this.textHost.Location = new System.Drawing.Point(56, 6);
            this.textHost.Name = "textHost";
            this.textHost.Size = new System.Drawing.Size(172, 20);
            this.textHost.TabIndex = 6;
            this.textHost.TextChanged += new System.EventHandler(this.textHost_TextChanged);
            // 
            // frmRCleint
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(240, 89);
            this.Controls.Add(this.textHost);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.Connect);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "frmRCleint";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Remote access control";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.frmRCleint_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
        #endregion

        #region textHost_KeyPress
        private void textHost_KeyPress(object sender, KeyPressEventArgs e)
        {	
			// Only the Enter key, seen as '\r', commits the typed host. Other keys just edit the
			// text.
			if (e.KeyChar == '\r')
			{
				this.sHostName = textHost.Text;
				try
				{
                    remoteObject = (Bratelix.RemoteKey.BratelixRemoteKey)Activator.GetObject(typeof(Bratelix.RemoteKey.BratelixRemoteKey), "tcp://" + sHostName + ":80/FldKeyServer");
					Connect.Enabled = true;
				}
				catch
				{
					Connect.Enabled = false;
				}

			}
		}
        #endregion

        #region textHost_Lostfocus

        /// <summary>
        /// This runs when focus leaves the box and does the same rebuild as pressing Enter.
        /// </summary>
        private void textHost_Validated(object sender, EventArgs e)
        {	
			this.sHostName = textHost.Text;
			try
			{
                remoteObject = (Bratelix.RemoteKey.BratelixRemoteKey)Activator.GetObject(typeof(Bratelix.RemoteKey.BratelixRemoteKey), "tcp://" + sHostName + ":80/FldKeyServer");
				Connect.Enabled = true;
			}
			catch
			{
				Connect.Enabled = false;
			}
		}

		# endregion

        #region Data Events
        #region tPcOnNet_TextChanged
        private void tPcOnNet_TextChanged( object sender, System.EventArgs e)
        {
        }
		# endregion
        #region tOptions_TextChanged
        private void tOptions_TextChanged( object sender, System.EventArgs e)
        {
        }
		# endregion
        #region checkBox_CheckedChanged
        private void checkBox_CheckedChanged( object sender, System.EventArgs e)
        {
        }
		# endregion
        #region tMacOnNet_TextChanged
        private void tMacOnNet_TextChanged( object sender, System.EventArgs e)
        {
        }
        # endregion
        #region textHost_TextChanged

        private void textHost_TextChanged(object sender, EventArgs e)
        {
        }
		# endregion
        #endregion

        #region Connection Stuff
        #region timer_Tick( object sender,  System.EventArgs e)
        /// <summary>
        /// This runs only after timerConnection has pushed the key data, and it keeps the session
        /// alive once a second.
        /// </summary>
        private void timer_Tick(object sender, System.EventArgs e)
        {

            // A failed remote call from any cause, including a lost network, closes the form.
            try
            {
                // Set Client living status ...
                remoteObject.SetClientAlive(myNachineNumber);

                // Check if running or not
                if (!remoteObject.ConnectionAlive())
                {
                    // If I am again logged after crash, timerconnect is enabled
                    if (myNachineNumber == remoteObject.GetMachineOnServer())
                    {
                        // timer is stopped so that, after the restore, only timerConnection drives
                        // the session.
                        timer.Enabled = false;

                        //KEY RESTORING PART ==================================>
                        bool[] bSw;
                        bSw = remoteObject.GetOptions();

                        // The array returned by the server replaces KeySW by reference, and
                        // nothing is copied element by element.
                        KeySW = bSw;

                        KeyId = remoteObject.GetId();
                        KeyPassword = remoteObject.GetPassword();
                        KeyCustomer = remoteObject.GetCustomer();
                        KeyMat = remoteObject.GetMachine();
                        ikMacOnNet = remoteObject.GetMachinesOnNet();
                        ikPcOnNet = remoteObject.GetPcOfficesOnNet();
                        ikAccessi1 = remoteObject.GetAccCounter1();
                        ikAccessi2 = remoteObject.GetAccCounter2();
                        ikAccessi3 = remoteObject.GetAccCounter3();
                        // The channel is unregistered after every value has been read, because
                        // each getter needs the channel to reach the server.
                        if (ChannelServices.RegisteredChannels.Length > 0)
                        {
                            try
                            {
                                ChannelServices.UnregisterChannel(chan);
                            }
                            catch
                            {
                            }
                        }
                        KeyUpdated = true;
                        // timerConnection starts again with myNachineNumber still set, so its next
                        // tick only signals alive instead of requesting a new startup.
                        timerConnection.Enabled = true;
                    }
                }
                else
                {
                    // The server now names a different machine, so this client closes. The message
                    // appears only if no restore has happened.
                    if (myNachineNumber != remoteObject.GetMachineOnServer())
                    {
                        timer.Enabled = false;
                        if (!KeyUpdated) MessageBox.Show("Connection Aborted from the server!");
                        this.Close();
                    }
                }
            }
            catch
            {
                this.Close();
            }
        }
        #endregion

        #region timerConnection_Tick( object sender,  System.EventArgs e)
        /// <summary>
        /// Each tick either registers this client or signals that it is alive, then checks whether
        /// the server has chosen it.
        /// </summary>
        private void timerConnection_Tick( object sender,  System.EventArgs e)
        {
            // Display connecting feedback...
            iConnecting++;
            try
            {

             
                    // For the first time registers the client with the Server...
                    if (myNachineNumber == "")
                    {
                        // The id and machine strings joined with "-->" identify this client in the
                        // startup request. If the server returns an empty string, the next tick
                        // asks again.
                        myNachineNumber = remoteObject.RequestStartup(KeyId + "-->" + KeyMat);
                    }
                    else
                    {
                        // Signal the server that this client is alive...
                        remoteObject.SetClientAlive(myNachineNumber);
                    }
                    // If the client is already registered, ask server whether it can do the job...
                    if (myNachineNumber != "")
                    {
                    // Client machine is registered with the server.
                        if (myNachineNumber == remoteObject.GetMachineOnServer())
                        {
                            //Now can start the job...
                            timerConnection.Enabled = false;
                            // Disabling the button removes the way to cancel, because
                            // Connect_Click would otherwise stop a timer that is already off.
                            Connect.Text = "Connected";
                            Connect.Enabled = false;

                            timerConnection.Enabled = false;

                            // KEY PART STORING ++++>
                            remoteObject.SetId(KeyId);
                            remoteObject.SetPassword(KeyPassword);
                            remoteObject.SetCustomer(KeyCustomer);
                            // Each numeric setter is retried with 0 when it throws, so one
                            // rejected value does not stop the rest from being sent. If the retry
                            // also throws, the outer catch handles it.
                            try
                            {
                                remoteObject.SetMachinesOnNet(ikMacOnNet);
                            }
                            catch
                            {
                                remoteObject.SetMachinesOnNet(0);
                            }
                            try
                            {
                                remoteObject.SetPcOfficesOnNet(ikPcOnNet);
                            }
                            catch
                            {
                                remoteObject.SetPcOfficesOnNet(0);
                            }
                            try
                            {
                                remoteObject.SetAccCounter1(ikAccessi1);
                            }
                            catch
                            {
                                remoteObject.SetAccCounter1(0);
                            }
                            try
                            {
                                remoteObject.SetAccCounter2(ikAccessi2);
                            }
                            catch
                            {
                                remoteObject.SetAccCounter2(0);
                            }
                            try
                            {
                                remoteObject.SetAccCounter3(ikAccessi3);
                            }
                            catch
                            {
                                remoteObject.SetAccCounter3(0);
                            }
                            remoteObject.SetMachine(KeyMat);
                            remoteObject.SetOptions(KeySW);


                            // timer takes over from here, and timerConnection stays off until the
                            // restore branch turns it back on.
                            timer.Enabled = true;

                        }
                        else
                        {
                            // Another machine holds the server, so polling continues and the same
                            // question is asked on the next tick.
                            Connect.Text = "(Abort) Server busy";
                        }
                    }
            }
            catch (Exception ex) when (ex is SocketException || ex is RemotingException)
            {
                // Only socket and remoting failures are caught here. Clearing the machine number
                // makes the next tick request startup again from scratch.
                Connect.Text = "(Abort) Searching server";
				myNachineNumber = "";
            }
            finally
            {
                // The dots show progress. iConnecting grows by one each tick, so the button shows
                // 1 to 6 dots. On the tick where the count reaches 6, it appends six dots and then
                // resets to 0, so the next tick shows one dot again. The dots are appended on
                // every path, including after "Connected".
                for (int i=1; i<=iConnecting; i++)
                {
                    Connect.Text = Connect.Text + ".";
                }
                if (iConnecting > 5)iConnecting = 0;
            }
        }
		#endregion

        #region Connect_Click( object sender,  System.EventArgs e)
        [STAThread]
        private void Connect_Click(object sender, System.EventArgs e)
        {
            // The button toggles polling. Cancelling also forgets the machine number, so the next
            // Connect requests startup again.
            if (timerConnection.Enabled)
            {
                Connect.Text = "Connect";
                myNachineNumber = "";
                timerConnection.Enabled = false;
            }
            else
            {
                Connect.Text = "(Abort) Connecting";
                timerConnection.Enabled = true;
            }
        }
		# endregion

        #endregion

        #endregion

        # region Support Methods

		private string GetArrayString(byte[] OptCharArray)
		{
			// Base64 gives a text form of the option bytes.
			string a = Convert.ToBase64String(OptCharArray);
			return a;
		}

		/// <summary>
		/// The value is split into bits, least significant first, by repeated halving. A
		/// non-integer half means the current bit is 1. For example, 6 gives 3.0 (false), then 1.5
		/// (true), then 0.5 (true), and then it stops at 0. That fills the array with false, true,
		/// true, and the rest are false.
		/// </summary>
		private bool[] mDecBin(int lLDec)
		{
			bool[] a;

			a = new bool[8];
			// An input of 0 still runs the loop once, so a[0] is set to false and the loop stops.
			double llTemp = (double)lLDec;
			llTemp = lLDec;
			int ii = 0;

			do
			{
				llTemp = llTemp / 2;
				if (llTemp == (int)llTemp)
					a[ii] = (bool)false; 
				else 
					a[ii] = (bool)true;

				llTemp = (int)llTemp;
				ii++;

			}while (llTemp != 0); 

			return a;
		}
		# endregion
	}
}
