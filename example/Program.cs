/*
 * The library's example: connects to a remote test engine, shows the engine's prompts in the
 * library's dialogs, runs two tests and prints their results.
 * Usage: Example <host> [folder holding the application's accessor library]
 */
using System;
using System.Collections;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Serialization.Formatters;
using System.Threading;
using System.Windows.Forms;
using Agilent.Infiniium.AppFW.Remote;
using Agilent.Infiniium.AppFW.Remote.Advanced;
using Agilent.Infiniium.AppFW.Remote.Exceptions;

namespace Example
{
    static class Program
    {
        static void Main(string[] args)
        {
            // The first argument names the engine's host. It is used to reach the engine and is
            // also handed to the sink factory.
            string host = args[0];

            // The engine calls back into this program's event sink through this channel.
            Hashtable properties = new Hashtable();
            // Port 0 asks the system for any free port. Only the engine calls in on this channel,
            // so it needs no fixed one.
            properties["port"] = 0;
            BinaryServerFormatterSinkProvider serverFormatter = new BinaryServerFormatterSinkProvider();
            // Full lets this side deserialize the object references and delegates that remote
            // event calls carry. The default Low level refuses them.
            serverFormatter.TypeFilterLevel = TypeFilterLevel.Full;
            ChannelServices.RegisterChannel(new TcpChannel(properties, new BinaryClientFormatterSinkProvider(), serverFormatter), false);

            IRemoteAte ate = RemoteAteUtilities.GetRemoteAte(host);
            Form owner = new Form();
            owner.Text = "Example: " + ate.ApplicationName;
            // When a folder is given, the overload that takes it is used. The sink's AppEventSink
            // may then be set or left null, and the next line reports which.
            AteEventSink sink = args.Length > 1
                ? RemoteAteUtilities.CreateAteEventSink(ate, owner, host, args[1])
                : RemoteAteUtilities.CreateAteEventSink(ate, owner, host);
            if (args.Length > 1)
            {
                Console.WriteLine(sink.AppEventSink == null ? "No application event sink found." : "Application event sink: " + sink.AppEventSink.GetType().FullName);
            }
            sink.RedirectMessagesToClient = true;

            // Drive runs on a worker thread, started once the form is up. Its remote calls block
            // until the engine's prompts are answered, and the dialogs for those prompts need this
            // thread's message loop free.
            owner.Shown += delegate { new Thread(() => Drive(ate, sink, owner)).Start(); };
            Application.Run(owner);
        }

        static void Drive(IRemoteAte ate, AteEventSink sink, Form owner)
        {
            try
            {
                Console.WriteLine("Engine answers: " + sink.PingServer(true));
                ate.SelectedTests = new[] { 1, 3 };
                ate.StopMode = StopCondition.Parse("Event=RunCount;Count=2");
                ate.Run();
                Console.WriteLine(ate.GetResultsCustom(ResultOptions.Parse("TestIds=;IncludeCsvData=true")));
            }
            catch (RemoteException e)
            {
                // Only RemoteException is caught here. Any other exception still passes through
                // finally, so the sink is disposed and the form closed on every path out of the
                // try.
                Console.WriteLine(e.ScpiErrorMessage);
            }
            finally
            {
                sink.Dispose();
                // The form belongs to the UI thread, so Close is posted there with BeginInvoke.
                // Closing it ends Application.Run and with it Main.
                owner.BeginInvoke(new Action(owner.Close));
            }
        }
    }
}
