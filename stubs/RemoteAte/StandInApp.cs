/*
 * Stand-in for the engine's application object, which an application's accessor library reaches
 * at "APPRM" on the engine's channel. It answers Ping and gives its interface version.
 */
using System;
using Agilent.Infiniium.AppFW.Remote.Advanced;

namespace RemoteAte
{
    public class StandInApp : MarshalByRefObject, IRemoteApp
    {
        public override object InitializeLifetimeService()
        {
            return null;
        }

        public Version RemoteInterfaceVersion
        {
            get { return typeof(IRemoteApp).Assembly.GetName().Version; }
        }

        public void Ping()
        {
        }
    }
}
