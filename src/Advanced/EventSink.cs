/*
 * Defines serializable argument types for remote test-engine events and an abstract base for event
 * receivers reached through .NET remoting. EventSink is passed by reference, its remoting lease
 * never expires, and it forwards real changes of the message-redirect flag to a derived class. A
 * socket failure during that forwarding is rethrown as a missing-engine exception. Disposal runs
 * once and only sets a flag.
 */
using System;
using System.ComponentModel;
using System.Security.Permissions;

namespace Agilent.Infiniium.AppFW.Remote.Advanced
{
    /// <summary>
    /// Serializable, so remoting sends a copy of it rather than a reference.
    /// </summary>
    [Serializable]
    [Browsable(false)]
    public class RemoteAteEventArgs : EventArgs
    {
        string mMessageFromServer;
        string mMessageFromClient;

        public string MessageFromServer {
            get {
                return mMessageFromServer;            
            }
            set {
                mMessageFromServer = value;            
            }
        }

        [Browsable(false)]
        public string MessageFromClient {
            get {
                return mMessageFromClient;
            }
            set {
                mMessageFromClient = value;
            }
        }

    }


    [Serializable]
    public class TestListChangedEventArgs : EventArgs{

        private TestInfo[] mAvailableTestIds;

        public TestInfo[] AvailableTestIds {
            get {
                return mAvailableTestIds;
            }
        }

        [Browsable(false)]
        public TestListChangedEventArgs(TestInfo[] availableTestIds) {
            // Keeps the caller's array itself; the elements are not copied.
            mAvailableTestIds = availableTestIds;        
        }

    }


    public abstract class EventSink : MarshalByRefObject, IDisposable
    {
        bool mAlreadyDisposed;
        bool mRedirectMessagesToClient;

        public bool RedirectMessagesToClient {
            get {
                return mRedirectMessagesToClient;
            }
            // Returns early when the value is unchanged, so the derived class sees only real
            // changes. The field is updated before the call, so it keeps the new value even if the
            // call throws.
            set {
                
                if (mRedirectMessagesToClient == value) {
                    return;
                }
                mRedirectMessagesToClient = value;
                try {
                    RedirectMessagesToClientImp = value;
                }
                catch (System.Net.Sockets.SocketException) {
                    // A socket failure while reaching the engine is reported as
                    // TestEngineNotFoundException.
                    throw new Exceptions.TestEngineNotFoundException();
                }
            }
        }

        /// <summary>
        /// Implemented by derived sinks to apply the redirect setting remotely; only the public
        /// setter calls it here.
        /// </summary>
        protected abstract bool RedirectMessagesToClientImp {
            get;
            set;
        }

        #region IDisposable Members

        [Browsable(false)]
        ~EventSink()
        {
            this.Dispose(false);
        }


        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        [Browsable(false)]
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.Infrastructure)]
        public override object InitializeLifetimeService() {
            return null;
        }

        [Browsable(false)]
        protected virtual void Dispose(bool isDisposing)
        {
            if (mAlreadyDisposed) {
                return;
            }


            try {

            }
            finally {
                mAlreadyDisposed = true;
            }

        }

        #endregion
    }


}
