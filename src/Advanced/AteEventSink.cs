using System;
using System.Reflection;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;
using Agilent.Infiniium.AppFW.Remote.Exceptions;
using System.Net.Sockets;

namespace Agilent.Infiniium.AppFW.Remote.Advanced
{
	[Category("Advanced Remote Messaging")]
	[Browsable(true)]
	public class AteEventSink : EventSink
	{
		// Private member variables
		IRemoteAte mRemoteAte;

		private EventHandler<TestListChangedEventArgs> mTestListChangedHandler;

		private EventHandler<RemoteAteEventArgs> mAppClosing;
		private EventHandler<MessageEventArgs> mSimpleMessageHandler;
		private EventHandler<MessageEventArgs> mDataInputMessageHandler;
		private DataInputDlg mDataInputDlg;
		private Form mOwner;
		private readonly string mIpAddress;
        private string mPingReply;
		private bool mAlreadyDisposed;
		private EventSink mAppEventSink;
		public EventSink AppEventSink
		{
			get { return mAppEventSink; }
		}

		[Browsable(false)]
		protected override bool RedirectMessagesToClientImp
		{
			get { return RedirectMessagesToClient; }
			set
			{
				if ( value )
					mRemoteAte.MessageEvent += new EventHandler<MessageEventArgs>( OnMessage );
				else
					mRemoteAte.MessageEvent -= new EventHandler<MessageEventArgs>( OnMessage );
				if ( AppEventSink != null ) 
					AppEventSink.RedirectMessagesToClient = value;
			}
		}

		public event EventHandler<MessageEventArgs> SimpleMessageEvent
		{
			add { SimpleMessageHandler = mSimpleMessageHandler + value; }
			remove{ SimpleMessageHandler = mSimpleMessageHandler - value;}
		}

		public event EventHandler<MessageEventArgs> DataInputMessageEvent
		{
			add { DataInputMessageHandler = mDataInputMessageHandler + value; }
			remove{ DataInputMessageHandler = mDataInputMessageHandler - value;}
		}

		public event EventHandler<TestListChangedEventArgs> TestListChangedEvent
		{
			add { TestListChangedHandler = mTestListChangedHandler + value; }
			remove{ TestListChangedHandler = mTestListChangedHandler - value;}
		}

		public event EventHandler<RemoteAteEventArgs> AppClosingEvent
		{
			add{ AppClosingHandler = mAppClosing + value; }
			remove{ AppClosingHandler = mAppClosing - value;}
		}

		public AteEventSink(IRemoteAte remoteAte, Form owner, string ipAddress)
			: this(remoteAte, owner, ipAddress, null)
		{
		}

		[Browsable(false)]
		public AteEventSink(IRemoteAte remoteAte, Form owner, string ipAddress, string applicationDirectory)
		{
			mOwner = owner;
			mIpAddress = ipAddress;
			mRemoteAte = remoteAte;
			if (mRemoteAte == null)
				throw new ArgumentException("AteEventSink constructor requires a non-null reference to an object implementing IRemoteAte.");
			mRemoteAte.ValidateClientsEvent += new EventHandler<RemoteAteEventArgs>(OnValidateClients);
			mRemoteAte.PingEvent += new EventHandler<RemoteAteEventArgs>(OnPingReply);
			mRemoteAte.RunStoppingEvent += new EventHandler<RemoteAteEventArgs>(OnRunStopping);

			//Try to find the app-accessor assembly that uses same application as ATE
			if (!string.IsNullOrEmpty(ipAddress) && !string.IsNullOrEmpty(applicationDirectory))
				CreateAppEventSink(ipAddress, applicationDirectory);
		}

		/// <summary>
		/// Pings the remote test engine to determine if it is accessible 
		/// </summary>
		/// <param name="reportResult"> Displays the result of the ping command to 
		/// the user in a message box</param>
		/// <returns>True if the remote test engine replied to the ping, otherwise false.</returns>
		public bool PingServer(bool reportResult)
		{
            mPingReply = string.Empty;
			bool remoteMsg = false;
			bool serverFound = false;
			try
			{
				mRemoteAte.Ping();
				serverFound = true;
                remoteMsg = !string.IsNullOrEmpty(mPingReply);
            }
            catch (TestEngineNotFoundException)
            {
                // v2.22: Do nothing. Responsibility of client to use the returned value to alert the user.
            }
            catch (SocketException)
            {
                // v2.32: Do nothing. Responsibility of client to use the returned value to alert the user.
            }
            catch (System.Runtime.Remoting.RemotingException)
            {
                // v2.32: Do nothing. Responsibility of client to use the returned value to alert the user.
            }

			if (reportResult)
			{
				UserMsgDlg userMsgDlg = new UserMsgDlg();
				userMsgDlg.Args.Caption = "Ping Result";
				userMsgDlg.Args.Buttons = MessageBoxButtons.OK;
                if (remoteMsg)
                    userMsgDlg.Args.Message = mPingReply;
                else if (serverFound)
					userMsgDlg.Args.Message = "Server found but callback failed.";
				else
					userMsgDlg.Args.Message = "Server not found.";
				userMsgDlg.ShowDialog();
				userMsgDlg.Dispose();
			}
			return remoteMsg;
		}

		/// <summary>
		/// Event called from remote test engine if there is an event
		/// to be reported to the user. A response is provided by the 
		/// user for some events. The message is handled on the owner's
		/// thread and the response is returned to the test engine.
		/// </summary>
		/// <param name="sender">Sender of the callback(the test engine.)</param>
		/// <param name="e">MessageEventArgs containing information about the 
		/// event to be reported back to the user.</param>
		[Browsable(false)]
		public void OnMessage(Object sender, MessageEventArgs e)
		{
			if (e == null)
			{
				throw new ArgumentException(
					"AteEventSink.OnMessage requries as non-null AppMessageEventArgs argument");
			}
			if (mOwner != null && mOwner.InvokeRequired)
			{
				EventHandler<MessageEventArgs> handleMsg;
				//check for DataRequired
				if (e.DataRequired)
					//Pass the request to a function on the owner's thread
					handleMsg = InUIOnDataInputRequiredMessage;
				else
					//DataRequired is false so pass the request to a function
					// on the owner's thread
					handleMsg = InUIOnSimpleMessage;

				mOwner.Invoke(handleMsg, sender, e);
				return;
			}
			//No thread switch is needed. Process the message or
			// data input request immediately.
			if (e.DataRequired)
				InUIOnDataInputRequiredMessage(this, e);
			else
				InUIOnSimpleMessage(this, e);
		}

		/// <summary>
		/// Event called from the test engine to validate the clients.
		/// Replies with the client's host name and IP addresses.
		/// </summary>
		/// <param name="sender">Sender of the callback(the test engine.)</param>
		/// <param name="e">Eventargs that receive the client's reply.</param>
		[Browsable(false)]
		public void OnValidateClients(Object sender, RemoteAteEventArgs e)
		{
			if (e == null)
			{
				throw new ArgumentException(
					"AteEventSink.OnValidateClients requres a non-null eventargs parameter");
			}
			e.MessageFromClient = RemoteAteUtilities.GetIPAddress();
		}

		/// <summary>
		/// Stores ping reply for return from PingServer.
		/// </summary>
		/// <param name="sender">Sender of the callback(the test engine.)</param>
		/// <param name="e">Eventargs containing ping reply from from remote ate.</param>
		[Browsable(false)]
		public void OnPingReply(Object sender, RemoteAteEventArgs e)
		{
			if (e == null)
			{
				throw new ArgumentException(
					"AteEventSink.OnPingReply requries a non-null eventargs parameter.");
			}
			mPingReply = e.MessageFromServer;
		}

		/// <summary>
		/// Event called from the test engine to to signal a change in the current 
		/// test list.
		/// </summary>
		/// <param name="sender">Sender of the callback(the test engine.)</param>
		/// <param name="e">Eventargs containing information about the new test list.</param>
		[Browsable(false)]
		public void OnTestListChanged(Object sender, TestListChangedEventArgs e)
		{
			if (TestListChangedHandler != null)
			{
				TestListChangedHandler(this, e);
			}
		}

		[Browsable(false)]
		public void OnRunStopping(Object sender, RemoteAteEventArgs e)
		{
			// Cancel out any data input dialog
			DataInputDlg dataInputDlg = mDataInputDlg;
			if (dataInputDlg != null)
			{
				dataInputDlg.Cancel();
			}
		}

		[Browsable(false)]
		public void OnAppClosing(Object sender, RemoteAteEventArgs e)
		{
			if (AppClosingHandler != null)
			{
				AppClosingHandler(sender, e);
			}
		}

		private EventHandler<RemoteAteEventArgs> AppClosingHandler
		{
			get { return mAppClosing; }
			set
			{
				bool subscribed = mAppClosing != null;
				mAppClosing = value;
				if (mAppClosing == null)
				{
					mRemoteAte.ClosingEvent -= new EventHandler<RemoteAteEventArgs>(OnAppClosing);
				}
				else if (!subscribed)
				{
					mRemoteAte.ClosingEvent += new EventHandler<RemoteAteEventArgs>(OnAppClosing);
				}
			}
		}

		private EventHandler<MessageEventArgs> SimpleMessageHandler
		{
			get { return mSimpleMessageHandler; }
			set
			{
				// The client using the event sink is subscribing to the message event
				// set the processing on the test engine side to redirected to the client.
				mSimpleMessageHandler = value;
				if ( value != null )
					RedirectMessagesToClient = true;
			}
		}

		private EventHandler<MessageEventArgs> DataInputMessageHandler
		{
			get { return mDataInputMessageHandler; }
			set
			{
				// The client using the event sink is subscribing to the message event
				// set the processing on the test engine side to redirected to the client.
				mDataInputMessageHandler = value;
				if ( value != null )
					RedirectMessagesToClient = true;
			}
		}

		private EventHandler<TestListChangedEventArgs> TestListChangedHandler
		{
			get { return mTestListChangedHandler; }
			set
			{
				bool subscribed = mTestListChangedHandler != null;
				mTestListChangedHandler = value;
				if ( mTestListChangedHandler == null )
				{
					mRemoteAte.TestListChangedEvent -= new EventHandler<TestListChangedEventArgs>( OnTestListChanged );
				}
				else if ( !subscribed )
				{
					mRemoteAte.TestListChangedEvent += new EventHandler<TestListChangedEventArgs>( OnTestListChanged );
				}
			}
		}

		[Browsable(false)]
		protected override void Dispose(bool isDisposing)
		{
			if (mAlreadyDisposed) return;
			try
			{
				if (isDisposing)
				{
					try
					{
						// Clean up the event handlers and references to remote objects
						mRemoteAte.PingEvent -= new EventHandler<RemoteAteEventArgs>(OnPingReply);
						mRemoteAte.MessageEvent -= new EventHandler<MessageEventArgs>(OnMessage);
						mRemoteAte.TestListChangedEvent -= new EventHandler<TestListChangedEventArgs>(OnTestListChanged);
						mRemoteAte.RunStoppingEvent -= new EventHandler<RemoteAteEventArgs>(OnRunStopping);
						mRemoteAte.ValidateClientsEvent -= new EventHandler<RemoteAteEventArgs>(OnValidateClients);
						mRemoteAte.ClosingEvent -= new EventHandler<RemoteAteEventArgs>(OnAppClosing);
					}
					catch
					{
						throw new TestEngineNotFoundException();
					}
					finally
					{
						// Clean up the DataInputDlg, if needed
						if (mDataInputDlg != null) mDataInputDlg.Dispose();

						// Dispose the AppEventSink, if needed
						if (AppEventSink != null) AppEventSink.Dispose();
					}
				}
			}
			finally
			{
				mAlreadyDisposed = true;
				base.Dispose(isDisposing);
			}
		}

		private void InUIOnDataInputRequiredMessage(object sender, MessageEventArgs e)
		{
			if (DataInputMessageHandler == null)
			{
				mDataInputDlg = new DataInputDlg();
				mDataInputDlg.Caption = e.Caption;
				mDataInputDlg.Instructions = e.Message;
				e.Response = mDataInputDlg.ShowDialog(mOwner);
				e.Data = mDataInputDlg.Data;
				mDataInputDlg.Dispose();
				mDataInputDlg = null;
			}
			else
				DataInputMessageHandler(this, e);

			// Return the data to the test engine so that other tests can read it if needed
			mRemoteAte.ReceiveRemoteResponse(e);
		}

		// Note: the following event is called on the app's thread
		private void InUIOnSimpleMessage(object sender, MessageEventArgs e)
		{
			// Insert IP address into the URL
			if (!string.IsNullOrEmpty(e.Url))
				e.Url = "http://" + mIpAddress + "/" + e.Url;
			
			if (SimpleMessageHandler == null)
			{
				UserMsgDlg dlg = new UserMsgDlg();
				dlg.Args = e;
				dlg.Owner = mOwner;
				e.Response = dlg.ShowDialog();
				dlg.Dispose();
			}
			else
				SimpleMessageHandler(this, e);
			mRemoteAte.ReceiveRemoteResponse(e);
		}

		private void CreateAppEventSink(string IPAddress, string applicationDirectory)
		{
			//Check the application folder for candidate assemblies
			string[] candidateFiles =  Directory.GetFiles(applicationDirectory, "*.dll");
	
			Assembly candidateAssemblyToLoad;
			MethodInfo remoteAppAccessor;
			MethodInfo remoteAppUtilitiesFactory;
			object obj;
			IRemoteAppUtilities utilities;
			MethodInfo appEventSinkFactoryMethod;
			IRemoteApp remoteApp;

			foreach (string filename in candidateFiles)
			{
				try
				{
					candidateAssemblyToLoad = Assembly.LoadFrom(filename);
				}
				catch (BadImageFormatException)
				{
					// Not a managed assembly, such as a native DLL of the application
					continue;
				}
				foreach (Type testType in candidateAssemblyToLoad.GetExportedTypes())
					foreach (Type testInterface in testType.GetInterfaces())
						// Check each type's interfaces to see if it implements the one we're looking for
						if (testInterface.FullName == "Agilent.Infiniium.AppFW.Remote.IRemoteAppUtilities")
							// Check each member to see if it has the UtilityFactoryMethodAttribute
							foreach (MemberInfo testMember in testType.GetMembers())
								if (testMember.GetCustomAttributes(typeof(UtilityFactoryMethodAttribute), false).Length > 0)
								{
									// We've found the app-defined utility factory method
									remoteAppUtilitiesFactory = testType.GetMethod(testMember.Name);
									obj = remoteAppUtilitiesFactory.Invoke(null,null);
									// See if this app-defined utility knows about the App designator that ATE has
									utilities = obj as IRemoteAppUtilities;
									if (utilities != null && utilities.ApplicationName == mRemoteAte.ApplicationName)
									{
										// We found the RemoteAppAccessor type for this app
										remoteAppAccessor = GetRemoteAppAccessor(testType);
										if (remoteAppAccessor != null)
										{
											remoteApp = remoteAppAccessor.Invoke(null,
												new object[] { IPAddress }) as IRemoteApp;
											if (remoteApp != null)
											{
												try
												{
													remoteApp.Ping();

													appEventSinkFactoryMethod = GetAppEventSinkFactoryMethod(testType);
													if (appEventSinkFactoryMethod != null)
														mAppEventSink = appEventSinkFactoryMethod.Invoke(null,
															new object[] { remoteApp, mOwner }) as EventSink;
												}
												catch (SocketException)
												{
													//No appEventsink present, reset
													if (AppEventSink != null)
														AppEventSink.Dispose();
													mAppEventSink = null;
												}
											}
										}
									}
								}
			}
		}

		private static MethodInfo GetRemoteAppAccessor(Type type)
		{
			foreach (MemberInfo m in type.GetMembers())
				if (m.GetCustomAttributes(typeof(ActivatorMethodAttribute), false).Length > 0)
					return type.GetMethod(m.Name);
			return null;
		}

		private static MethodInfo GetAppEventSinkFactoryMethod(Type type)
		{
			foreach (MemberInfo m in type.GetMembers())
				if (m.GetCustomAttributes(typeof(EventSinkFactoryMethodAttribute), false).Length > 0)
					return type.GetMethod(m.Name);
			return null;
		}
	}
} //end namespace Agilent.Infiniium.AppFW.Remote.Advanced
