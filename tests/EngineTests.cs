using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using Agilent.Infiniium.AppFW.Remote;
using Agilent.Infiniium.AppFW.Remote.Advanced;
using Agilent.Infiniium.AppFW.Remote.Exceptions;
using Xunit;

namespace AppFW.Remote.Tests
{
    /// <summary>
    /// Drives the stand-in engine, started once in this process on 127.0.0.1, through the library
    /// as a caller joins it.
    /// </summary>
    public class EngineTests
    {
        /// <summary>
        /// Lazy runs Start at most once, because registering port 9944 a second time in this
        /// process would fail.
        /// </summary>
        static readonly Lazy<IRemoteAte> Engine = new Lazy<IRemoteAte>(() =>
        {
            RemoteAte.Program.Start("127.0.0.1");
            return RemoteAteUtilities.GetRemoteAte("127.0.0.1");
        });

        readonly IRemoteAte mAte = Engine.Value;

        public EngineTests()
        {
            mAte.ExistingResultsAction = ExistingResultsAction.Replace;
            mAte.StopMode = StopCondition.Parse("Event=RunCount;Count=1");
        }

        static IDisposable AnswerEach(Action<Form> answer)
        {
            // A Windows Forms timer ticks on the thread that created it, and only while that
            // thread pumps messages, as a modal dialog or Application.Run does. Returning it as
            // IDisposable lets a using block stop it.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += delegate
            {
                // A dialog already tagged is skipped. Otherwise the 100 ms poll could answer it
                // again before it has closed.
                Form open = Application.OpenForms.Cast<Form>().FirstOrDefault(f => (f is UserMsgDlg || f is DataInputDlg) && f.Visible && f.Tag == null);
                if (open != null)
                {
                    open.Tag = "answered";
                    answer(open);
                }
            };
            timer.Start();
            return timer;
        }

        /// <summary>
        /// Runs an owner form on a thread of its own, answering the library's dialogs there.
        /// </summary>
        static Form StartOwner(Action<Form> answer)
        {
            Form owner = null;
            ManualResetEvent shown = new ManualResetEvent(false);
            Thread ui = new Thread(() =>
            {
                owner = new Form();
                owner.Shown += delegate { shown.Set(); };
                // The timer is created on the UI thread so the answers run there. It is never
                // disposed and lives as long as that thread.
                AnswerEach(answer);
                Application.Run(owner);
            }) { IsBackground = true };
            ui.Start();
            // Waiting for Shown means owner is assigned and has a window handle before it is
            // returned, so later Invoke calls on it work.
            shown.WaitOne();
            return owner;
        }

        [Fact]
        public void ACallerConnectsAndReadsBackASetting()
        {
            mAte.StopMode = StopCondition.Parse("Event=RunCount;Count=3");

            // The test expects StopCondition to give back the same string it was parsed from.
            Assert.Equal("Event=RunCount;Count=3", mAte.StopMode.ToString());
            Assert.Equal("Stand-in ATE", mAte.ApplicationName);
        }

        [Fact]
        public void AnswersFromTheCallersHandlersReachTheEngine()
        {
            using (AteEventSink sink = new AteEventSink(mAte, null, "127.0.0.1"))
            {
                // The handlers answer by setting Data and Response on the event arguments. The
                // test expects those answers to reach the engine, so the serial number shows up in
                // the results.
                sink.DataInputMessageEvent += (s, e) => { e.Data = "SN-77"; e.Response = DialogResult.OK; };
                string urls = "";
                sink.SimpleMessageEvent += (s, e) => { urls += e.Url + " "; e.Response = DialogResult.OK; };
                mAte.SelectedTests = new[] { 1, 3 };
                mAte.StopMode = StopCondition.Parse("Event=RunCount;Count=2");

                mAte.Run();

                Assert.Equal("http://127.0.0.1/help/test1.htm http://127.0.0.1/help/test3.htm ", urls);
            }
            // Two trials each of tests 1 and 3 ran. The margin is 50 - 10 * ((id + trial) % 4):
            // test 3 trial 1 gives (4 % 4) = 0, so 50, and trial 2 gives 40. MaxTrialsPerTest=1
            // keeps only trial 1, so the worst result is trial 1, and the CSV has a header line
            // plus one row.
            ResultContainer results = mAte.GetResultsCustom(ResultOptions.Parse("TestIds=3;MaxTrialsPerTest=1;IncludeCsvData=true;IncludeXmlData=true"));

            MeasurementResult worst = Assert.Single(results.WorstResults);
            Assert.Equal(3, worst.TestId);
            Assert.Equal(1, worst.TrialNum);
            Assert.Equal("SN-77", worst.ExtraData.Single().Value);
            Assert.Equal(2, results.CsvResults.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).Length);
            Assert.Contains("SerialNumber=\"SN-77\"", results.XmlResults);
            // The unfiltered results hold a worst result for each test, in the order tests first
            // appear.
            Assert.Equal(new[] { 1, 3 }, mAte.GetResults().WorstResults.Select(r => r.TestId));
        }

        [Fact]
        public void ARunWithNothingSelectedIsRefusedWithItsCode()
        {
            mAte.SelectedTests = new int[0];

            InvalidConfigurationException e = Assert.Throws<InvalidConfigurationException>(() => mAte.Run());

            // The test expects ScpiErrorMessage to put the code 10 ahead of the engine's text.
            Assert.Equal("10, No tests are selected.", e.ScpiErrorMessage);
        }

        [Fact]
        public void TheBuiltInDialogsTakeTheAnswersOnTheOwnersThread()
        {
            int ownerThread = 0;
            Form owner = StartOwner(dialog =>
            {
                ownerThread = Thread.CurrentThread.ManagedThreadId;
                if (dialog is DataInputDlg)
                {
                    dialog.Controls.OfType<TextBox>().Single().Text = "SN-5";
                    DialogTests.Press(dialog, "OK");
                }
                else
                {
                    DialogTests.Press(dialog, "&OK");
                }
            });
            try
            {
                using (AteEventSink sink = RemoteAteUtilities.CreateAteEventSink(mAte, owner, "127.0.0.1"))
                {
                    sink.RedirectMessagesToClient = true;
                    mAte.SelectedTests = new[] { 2 };

                    mAte.Run();
                }
            }
            finally
            {
                // Invoke closes the owner on its own thread, ending that thread's Application.Run.
                // Doing it in finally ends the thread even when the run fails.
                owner.Invoke(new Action(owner.Close));
            }

            // One trial of test 2, from the constructor's Count=1, carries the serial typed into
            // the dialog.
            Assert.Equal("SN-5", mAte.GetResults().WorstResults.Single().ExtraData.Single().Value);
            Assert.NotEqual(Thread.CurrentThread.ManagedThreadId, ownerThread);
        }

        [Fact]
        public void AStopClosesAnOpenDataPrompt()
        {
            DataInputDlg prompt = null;
            Form owner = StartOwner(dialog =>
            {
                prompt = (DataInputDlg)dialog;
                // The prompt is left unanswered. Stop, called on a thread of its own, is expected
                // to close it.
                new Thread(() => mAte.Stop()).Start();
            });
            try
            {
                using (AteEventSink sink = RemoteAteUtilities.CreateAteEventSink(mAte, owner, "127.0.0.1"))
                {
                    sink.RedirectMessagesToClient = true;
                    mAte.SelectedTests = new[] { 1 };
                    Thread run = new Thread(() => mAte.Run()) { IsBackground = true };
                    run.Start();
                    bool stopped = run.Join(10000);
                    if (!stopped)
                    {
                        // If the stop did not close the prompt within 10 seconds, the prompt is
                        // closed by hand. This lets the run thread end before the assertion fails
                        // and keeps the shared engine from being left mid-run.
                        prompt.Invoke(new Action(prompt.Close));
                        run.Join();
                    }

                    Assert.True(stopped);
                }
            }
            finally
            {
                owner.Invoke(new Action(owner.Close));
            }

            Assert.Equal(DialogResult.Cancel, prompt.DialogResult);
            Assert.Equal(string.Empty, prompt.Data);
            Assert.Empty(mAte.GetResults().WorstResults);
        }

        [Fact]
        public void ThePingIsAnsweredAndShown()
        {
            using (AteEventSink sink = new AteEventSink(mAte, null, "127.0.0.1"))
            {
                string shown = null;
                using (AnswerEach(dialog => { shown = dialog.Controls.OfType<TextBox>().Single().Text; DialogTests.Press(dialog, "&OK"); }))
                {
                    Assert.True(sink.PingServer(true));
                }
                Assert.StartsWith("Stand-in ATE", shown);
            }
        }

        [Fact]
        public void APingGetsNoAnswerOnceTheEngineHasGone()
        {
            Process other = Process.Start("mono", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RemoteAte.exe") + " 127.0.0.2");
            IRemoteAte gone = RemoteAteUtilities.GetRemoteAte("127.0.0.2");
            for (int i = 0; i < 50 && Record.Exception(() => gone.Ping()) != null; i++) Thread.Sleep(100);
            AteEventSink sink = new AteEventSink(gone, null, "127.0.0.2");
            // Exit lets that process end about half a second later. The sink made before it is
            // then used against an engine that has gone.
            gone.Exit(true, false);
            other.WaitForExit(10000);
            string shown = null;
            using (AnswerEach(dialog => { shown = dialog.Controls.OfType<TextBox>().Single().Text; DialogTests.Press(dialog, "&OK"); }))
            {
                Assert.False(sink.PingServer(true));
            }
            Assert.Equal("Server not found.", shown);
        }

        [Fact]
        public void TestListChangesAndClosingReachTheCaller()
        {
            using (AteEventSink sink = new AteEventSink(mAte, null, "127.0.0.1"))
            {
                TestInfo[] tests = null;
                string closing = null;
                int calls = 0;
                sink.TestListChangedEvent += (s, e) => tests = e.AvailableTestIds;
                sink.AppClosingEvent += (s, e) => closing = e.MessageFromServer;
                // Each event has two handlers, and calls counts one delivery of each. A total of 2
                // shows that each event reached the sink exactly once.
                sink.TestListChangedEvent += (s, e) => calls++;
                sink.AppClosingEvent += (s, e) => calls++;

                mAte.DebugMode = !mAte.DebugMode;
                mAte.Exit(false, false);

                Assert.Equal(new[] { 1, 2, 3 }, tests.Select(t => t.ID));
                Assert.Equal("Stand-in ATE is closing.", closing);
                Assert.Equal(2, calls);
            }
        }

        [Fact]
        public void TheClientTellsWhoItIs()
        {
            using (new AteEventSink(mAte, null, "127.0.0.1"))
            {
                ClientReader reader = new ClientReader();
                mAte.ValidateClientsEvent += reader.OnValidateClients;

                mAte.TestPlanSettings = TestPlanOptions.Parse("TestPlanRunEnabled=true");
                mAte.ValidateClientsEvent -= reader.OnValidateClients;

                Assert.Equal(RemoteAteUtilities.GetIPAddress(), reader.Client);
                Assert.StartsWith(Dns.GetHostName() + ": ", reader.Client);
                Assert.True(mAte.TestPlanSettings.TestPlanRunEnabled);
            }
        }

        /// <summary>
        /// Subscribed after the sink; in one process the engine hands both the same arguments.
        /// </summary>
        class ClientReader : MarshalByRefObject
        {
            public string Client;

            public void OnValidateClients(object sender, RemoteAteEventArgs e)
            {
                Client = e.MessageFromClient;
            }
        }

        [Fact]
        public void TheApplicationsAccessorMakesItsEventSink()
        {
            string accessorFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "accessor");
            using (AteEventSink sink = RemoteAteUtilities.CreateAteEventSink(mAte, null, "127.0.0.1", accessorFolder))
            {
                Assert.Equal("AppAccessor.StandInAppEventSink", sink.AppEventSink.GetType().FullName);

                sink.RedirectMessagesToClient = true;

                Assert.True(sink.AppEventSink.RedirectMessagesToClient);
            }
        }

        [Fact]
        public void AFolderWithoutAnAccessorGivesNoApplicationSink()
        {
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
            // The folder holds only the library's own assembly and a native library renamed to a
            // .dll. Neither is an accessor, so the sink factory must give a null AppEventSink
            // rather than fail.
            File.Copy(typeof(IRemoteAte).Assembly.Location, Path.Combine(folder, "AppFW.Remote.dll"));
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "libShell32.so"), Path.Combine(folder, "Native.dll"));

            using (AteEventSink sink = RemoteAteUtilities.CreateAteEventSink(mAte, null, "127.0.0.1", folder))
            {
                Assert.Null(sink.AppEventSink);
            }
        }

        [Fact]
        public void AfterDisposeTheEnginesEventsNoLongerReachTheSink()
        {
            AteEventSink sink = new AteEventSink(mAte, null, "127.0.0.1");
            bool reached = false;
            sink.TestListChangedEvent += (s, e) => reached = true;
            sink.AppClosingEvent += (s, e) => reached = true;
            sink.DataInputMessageEvent += (s, e) => reached = true;

            // After Dispose no handler may run, even though the test list change, the closing
            // event and a full Run, with a prompt, all follow. A ping without a dialog is expected
            // to report failure.
            sink.Dispose();
            mAte.DebugMode = !mAte.DebugMode;
            mAte.Exit(false, false);
            mAte.SelectedTests = new[] { 1 };
            mAte.Run();

            Assert.False(reached);
            Assert.False(sink.PingServer(false));
        }
    }
}
