/*
 * Stand-in for the remote test engine (the test application that runs on an instrument and
 * commands it), which can't be had here. A plain console program: it publishes one IRemoteAte
 * object as "ATERM", and its application object as "APPRM", on a TCP channel on port 9944, bound to the loopback address given as its
 * first argument (default 127.0.0.1), and runs until a client calls Exit.
 */
using System;
using System.Collections;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Serialization.Formatters;
using System.Threading;

namespace RemoteAte
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string address = args.Length > 0 ? args[0] : "127.0.0.1";
            StandInEngine engine = Start(address);
            Console.WriteLine("Stand-in engine listening at tcp://" + address + ":9944/ATERM");
            engine.Closed.WaitOne();
            // Lets the reply to the Exit call reach its caller before the program ends.
            Thread.Sleep(500);
        }

        /// <summary>
        /// Registers the channel and publishes the engine; the channel stays until the process ends.
        /// </summary>
        public static StandInEngine Start(string address)
        {
            Hashtable properties = new Hashtable();
            properties["port"] = 9944;
            properties["bindTo"] = address;
            properties["machineName"] = address;
            BinaryServerFormatterSinkProvider serverFormatter = new BinaryServerFormatterSinkProvider();
            serverFormatter.TypeFilterLevel = TypeFilterLevel.Full;
            ChannelServices.RegisterChannel(new TcpChannel(properties, new BinaryClientFormatterSinkProvider(), serverFormatter), false);

            StandInEngine engine = new StandInEngine();
            RemotingServices.Marshal(engine, "ATERM");
            RemotingServices.Marshal(new StandInApp(), "APPRM");
            return engine;
        }
    }
}
