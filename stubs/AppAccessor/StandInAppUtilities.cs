/*
 * Stand-in for an application's accessor library, which the application's maker ships and a
 * client hands in through its own folder; none can be had here. It names the stand-in engine's
 * application, reaches that engine's application object at tcp://<ip>:9944/APPRM, and makes the
 * application's event sink, which only keeps the redirect setting it is given.
 */
using System;
using System.Windows.Forms;
using Agilent.Infiniium.AppFW.Remote;
using Agilent.Infiniium.AppFW.Remote.Advanced;

namespace AppAccessor
{
    public class StandInAppUtilities : IRemoteAppUtilities
    {
        public string ApplicationName
        {
            get { return "Stand-in ATE"; }
        }

        [UtilityFactoryMethod]
        public static StandInAppUtilities GetUtilities()
        {
            return new StandInAppUtilities();
        }

        [ActivatorMethod]
        public static IRemoteApp GetRemoteApp(string ipAddress)
        {
            return (IRemoteApp)Activator.GetObject(typeof(IRemoteApp), "tcp://" + ipAddress + ":9944/APPRM");
        }

        [EventSinkFactoryMethod]
        public static EventSink CreateEventSink(IRemoteApp remoteApp, Form owner)
        {
            return new StandInAppEventSink();
        }
    }

    public class StandInAppEventSink : EventSink
    {
        bool mRedirectMessagesToClient;

        protected override bool RedirectMessagesToClientImp
        {
            get { return mRedirectMessagesToClient; }
            set { mRedirectMessagesToClient = value; }
        }
    }
}
