/*
 * Stand-in for the remote test engine's IRemoteAte object. Plain in-memory state: three tests of
 * its own, two config variables, the settings that clients set, and results worked out from test
 * id and trial instead of measured on an instrument. A run asks for the serial number of the
 * device under test and to connect each selected test, through MessageEvent, and takes the
 * answers that come back through ReceiveRemoteResponse.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Agilent.Infiniium.AppFW.Remote;
using Agilent.Infiniium.AppFW.Remote.Advanced;
using Agilent.Infiniium.AppFW.Remote.Exceptions;

namespace RemoteAte
{
    public class StandInEngine : MarshalByRefObject, IRemoteAte
    {
        public const string Name = "Stand-in ATE";

        readonly TestInfo[] mTests =
        {
            new TestInfo(1, "Rise Time", "Rise time of the first edge"),
            new TestInfo(2, "Fall Time", "Fall time of the first edge"),
            new TestInfo(3, "Amplitude", "Peak-to-peak amplitude")
        };
        readonly ConfigInfo[] mConfigs =
        {
            new ConfigInfo("Run", "ProbeAttenuation", new ReadOnlyCollection<string>(new[] { "1", "10" }), "Probe attenuation", "Attenuation of the probe", false, true),
            new ConfigInfo("Run", "Averaging", new ReadOnlyCollection<string>(new[] { "Off", "On" }), "Averaging", "Average each measurement", false, true)
        };
        readonly Dictionary<string, string> mConfigValues;
        readonly List<MeasurementResult> mResults = new List<MeasurementResult>();
        readonly List<MessageEventArgs> mSuppressed = new List<MessageEventArgs>();
        int[] mSelectedTests = new int[0];
        bool mDebugMode;
        TestPlanOptions mTestPlanSettings = new TestPlanOptions();
        MessageEventArgs mAnswer;
        volatile bool mRunning;
        volatile bool mStopRequested;

        public readonly ManualResetEvent Closed = new ManualResetEvent(false);

        public StandInEngine()
        {
            // Each config variable starts at its first value.
            mConfigValues = mConfigs.ToDictionary(c => c.Variable, c => c.Values[0]);
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }

        public Version RemoteInterfaceVersion { get { return typeof(IRemoteAte).Assembly.GetName().Version; } }
        public Version ApplicationVersion { get { return GetType().Assembly.GetName().Version; } }
        public string ApplicationName { get { return Name; } }
        public TestInfo[] AvailableTests { get { return mTests; } }
        public ConfigInfo[] ConfigsInfo { get { return mConfigs; } }
        public bool Running { get { return mRunning; } }
        public StopCondition StopMode { get; set; } = new StopCondition();
        public ExistingResultsAction ExistingResultsAction { get; set; }
        public bool SuppressMessages { get; set; }
        public CustomPromptAction ConnectionPromptAction { get; set; } = CustomPromptAction.Display;
        public CustomPromptAction SignalCheckFailAction { get; set; } = CustomPromptAction.Display;
        public bool SuppressSimpleMessages { get; set; }
        public bool SuppressDataInputMessages { get; set; }
        public MessageEventArgs[] SuppressedMessages { get { return mSuppressed.ToArray(); } }
        public string ProjectPath { get; private set; } = string.Empty;

        public bool DebugMode
        {
            get { return mDebugMode; }
            set { mDebugMode = value; RaiseTestListChanged(); }
        }

        public int[] SelectedTests
        {
            get { return mSelectedTests; }
            set { mSelectedTests = value ?? new int[0]; }
        }

        public TestPlanOptions TestPlanSettings
        {
            get { return mTestPlanSettings; }
            set
            {
                Raise(ValidateClientsEvent, new RemoteAteEventArgs { MessageFromServer = "Validate clients" });
                mTestPlanSettings = value;
            }
        }

        public event EventHandler<RemoteAteEventArgs> ValidateClientsEvent;
        public event EventHandler<RemoteAteEventArgs> PingEvent;
        public event EventHandler<MessageEventArgs> MessageEvent;
        public event EventHandler<TestListChangedEventArgs> TestListChangedEvent;
        public event EventHandler<RemoteAteEventArgs> RunStoppingEvent;
        public event EventHandler<RemoteAteEventArgs> ClosingEvent;

        public void Ping()
        {
            Raise(PingEvent, new RemoteAteEventArgs { MessageFromServer = Name + " " + ApplicationVersion + " answers." });
        }

        public string GetConfig(string configVariable)
        {
            CheckConfig(configVariable);
            return mConfigValues[configVariable];
        }

        public void SetConfig(string configVariable, string configValue)
        {
            CheckConfig(configVariable);
            mConfigValues[configVariable] = configValue;
        }

        void CheckConfig(string configVariable)
        {
            if (!mConfigValues.ContainsKey(configVariable))
            {
                throw new ArgumentException("Unknown config variable: " + configVariable);
            }
        }

        public int[] GetPrereqIdsForTest(int testId)
        {
            return new int[0];
        }

        public void Run()
        {
            RunCustom(new RunOptions());
        }

        public void RunCustom(RunOptions runSpec)
        {
            int[] selected = mSelectedTests;
            if (selected.Length == 0)
            {
                throw new InvalidConfigurationException("No tests are selected.");
            }
            foreach (int id in selected)
            {
                if (!mTests.Any(t => t.ID == id))
                {
                    throw new TestNotAvailableException("Test " + id + " is not available.");
                }
            }
            TestInfo[] tests = selected.Select(id => mTests.First(t => t.ID == id)).ToArray();

            mRunning = true;
            mStopRequested = false;
            mSuppressed.Clear();
            try
            {
                if (ExistingResultsAction == ExistingResultsAction.Replace)
                {
                    mResults.Clear();
                }
                MessageEventArgs serial = Ask(new MessageEventArgs { Caption = "Device under test", Message = "Enter the serial number of the device under test.", DataRequired = true, Buttons = MessageBoxButtons.OKCancel });
                if (serial == null)
                {
                    return;
                }
                foreach (TestInfo test in tests)
                {
                    MessageEventArgs connect = new MessageEventArgs { Caption = "Connect", Message = "Connect the probe for test " + test.ID + " (" + test.Name + ").", Buttons = MessageBoxButtons.OKCancel, Icon = MessageBoxIcon.Information, Url = "help/test" + test.ID + ".htm" };
                    if (Ask(connect) == null)
                    {
                        return;
                    }
                }
                long trials = StopMode.Event == StopCondition.EventType.RunForever ? 1 : StopMode.Count;
                foreach (TestInfo test in tests)
                {
                    for (long trial = 1; trial <= trials; trial++)
                    {
                        mResults.Add(Measure(test, trial, serial.Data));
                    }
                }
            }
            finally
            {
                mRunning = false;
            }
        }

        /// <summary>
        /// Shows a prompt to the subscribers, or holds it back where the settings say so; returns
        /// the answer handed back through ReceiveRemoteResponse (the prompt itself where nobody
        /// subscribes), or null where there was none, it was Cancel or the run was stopped.
        /// </summary>
        MessageEventArgs Ask(MessageEventArgs prompt)
        {
            bool suppress = prompt.DataRequired ? SuppressDataInputMessages : SuppressMessages || SuppressSimpleMessages;
            if (suppress)
            {
                mSuppressed.Add(prompt);
                prompt.Data = prompt.Data ?? string.Empty;
                return prompt;
            }
            if (MessageEvent == null)
            {
                return prompt;
            }
            mAnswer = null;
            MessageEvent(this, prompt);
            MessageEventArgs answer = mAnswer;
            return answer == null || answer.Response == DialogResult.Cancel || mStopRequested ? null : answer;
        }

        static MeasurementResult Measure(TestInfo test, long trial, string serialNumber)
        {
            double margin = 50 - 10 * ((test.ID + trial) % 4);
            MeasurementResult result = new MeasurementResult(test.ID, test.Name, test.Name, trial, test.ID + trial / 10.0, margin, true, margin > 0, new ReadOnlyCollection<string>(new string[0]));
            result.AddExtraData(new ExtraDataPoint("Serial Number", serialNumber));
            return result;
        }

        public void ReceiveRemoteResponse(MessageEventArgs args)
        {
            mAnswer = args;
        }

        public bool Stop()
        {
            mStopRequested = true;
            Raise(RunStoppingEvent, new RemoteAteEventArgs { MessageFromServer = "Stopping" });
            return true;
        }

        public FileStream GetRemoteFile(string remoteFileName)
        {
            return new FileStream(remoteFileName, FileMode.Open, FileAccess.Read);
        }

        public ResultContainer GetResults()
        {
            return GetResultsCustom(new ResultOptions());
        }

        public ResultContainer GetResultsCustom(ResultOptions resultSpec)
        {
            List<MeasurementResult> chosen = mResults
                .Where(r => resultSpec.TestIds.Length == 0 || resultSpec.TestIds.Contains(r.TestId))
                .GroupBy(r => r.TestId)
                .SelectMany(g => g.Take(resultSpec.MaxTrialsPerTest))
                .ToList();
            ResultContainer container = new ResultContainer();
            container.mWorstResults = chosen.GroupBy(r => r.TestId).Select(g => g.OrderBy(r => r.Margin).First()).ToArray();
            if (resultSpec.IncludeCsvData)
            {
                StringBuilder csv = new StringBuilder("TestID,TestName,TrialNum,Passed,Margin,Parameter,Value,Serial Number\n");
                foreach (MeasurementResult r in chosen)
                {
                    csv.Append(string.Join(",", r.TestId, r.TestName, r.TrialNum, r.Passed, r.Margin, r.ParameterName, r.ActualValue, r.ExtraData[0].Value)).Append('\n');
                }
                container.mCsvResults = csv.ToString();
            }
            if (resultSpec.IncludeXmlData)
            {
                container.mXmlResults = new XElement("Results", chosen.Select(r => new XElement("Result",
                    new XAttribute("TestID", r.TestId), new XAttribute("TestName", r.TestName), new XAttribute("TrialNum", r.TrialNum),
                    new XAttribute("Passed", r.Passed), new XAttribute("Margin", r.Margin), new XAttribute("Parameter", r.ParameterName),
                    new XAttribute("Value", r.ActualValue), new XAttribute("SerialNumber", r.ExtraData[0].Value)))).ToString();
            }
            return container;
        }

        public void ClearAllResults()
        {
            mResults.Clear();
        }

        public string SaveProject(string projectName)
        {
            return SaveProjectCustom(new SaveProjectOptions { Name = projectName, BaseDirectory = Path.GetTempPath() });
        }

        public string SaveProjectCustom(SaveProjectOptions saveProjectOptions)
        {
            string path = saveProjectOptions.FullPath;
            if (File.Exists(path) && !saveProjectOptions.OverwriteExisting)
            {
                throw new IOException("The project " + path + " already exists.");
            }
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, string.Join(",", mSelectedTests));
            ProjectPath = path;
            return path;
        }

        public void OpenProject(string projectName)
        {
            OpenProjectCustom(new OpenProjectOptions { FullPath = projectName });
        }

        public void OpenProjectCustom(OpenProjectOptions openProjectOptions)
        {
            string path = openProjectOptions.FullPath;
            if (!File.Exists(path))
            {
                throw new FileNotFoundException("No project at " + path, path);
            }
            int[] saved = (int[])RemoteAteUtilities.ConvertParameter(File.ReadAllText(path), typeof(int[]));
            mSelectedTests = openProjectOptions.UseSavedTestSelection ? saved : new int[0];
            mResults.Clear();
            ProjectPath = path;
            RaiseTestListChanged();
        }

        public void NewProject(bool discardUnsavedSettingsAndResults)
        {
            mSelectedTests = new int[0];
            mResults.Clear();
            ProjectPath = string.Empty;
            RaiseTestListChanged();
        }

        public void Exit(bool discardUnsavedChangesAndResults, bool restorePreviousScopeSetup)
        {
            Raise(ClosingEvent, new RemoteAteEventArgs { MessageFromServer = Name + " is closing." });
            Closed.Set();
        }

        public string ExecuteArsl(string commandLine)
        {
            throw new ArslCommandException("The stand-in engine runs no ARSL commands: " + commandLine);
        }

        void RaiseTestListChanged()
        {
            Raise(TestListChangedEvent, new TestListChangedEventArgs(mTests));
        }

        void Raise<T>(EventHandler<T> handler, T args)
        {
            if (handler != null)
            {
                handler(this, args);
            }
        }
    }
}
