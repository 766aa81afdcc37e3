// Ignore Spelling: ate, Util, Utils

using System;
using System.IO;
using Agilent.Infiniium.AppFW.Remote.Advanced;
using System.ComponentModel;

namespace Agilent.Infiniium.AppFW.Remote
{
    /// <summary>
    /// IRemoteAte is the interface used to control the operation of the Async App/ate under a script's control.  IRemoteAte is availalble through 
    /// one of the interop mechanisms documented in the connectivity documentation.
    /// </summary>
    /// <remarks>The IRemoteAte implementation is relatively complex, and thus some calls will have preconditions and postconditions.  For example, new project should
    /// not be called while the app/ate is running.  If a precondition has not been satisfied an exception will be thrown.  Generally (with a few notable exceptions),
    /// calls will block until the command has been executed (e.g. calling run will cause the method to return only after the run is complete). 
    /// </remarks>
    public interface IRemoteAte
    {
        /// <summary>
        /// Retrieves the version of the remote interface  (e.g. the version of this interface).
        /// </summary>
        Version RemoteInterfaceVersion
        {
            get;
        }

        /// <summary>
        /// Retrieves the version of the app/ate
        /// </summary>
        Version ApplicationVersion
        {
            get;
        }

        /// <summary>
        /// Retrieves the name of the app/ate
        /// </summary>
        string ApplicationName
        {
            get;
        }

        /// <summary>
        /// Retrieves a list of available tests ids and tests names, and description for the app/ate. 
        /// </summary>
        /// <remarks>A script would select tests by id, not by name.  Script must use the 
        /// <see cref="SelectedTests"/> 
        /// property.</remarks>
        TestInfo[] AvailableTests
        {
            get;
        }

        /// <summary>
        /// Retrieves definition of extra config vairables.
        /// </summary>
        /// <remarks>Each app defines a number of config variables that may be used to fine-tune operation.  Most config var changes will take effect at the next run.</remarks>
        [Browsable(false)]
        ConfigInfo[] ConfigsInfo
        {
            get;
        }

        /// <summary>
        /// Retrieves a value indicating whether the app/ate is running
        /// </summary>
        /// <remarks>While the app/ate is running, the remote interface allows only run-stop, results retrieval and file retrieval, all other 
        /// methods calls will throw an exception.</remarks>
        bool Running
        {
            get;
        }

        /// <summary>
        /// Gets/Sets stop condition of run.
        /// </summary>
        /// <remarks>Setting mode to RunForever is not support if debugoptions are active and/or the app/ate is headless.  Also not all
        /// apps support this mode.  See selected app's documentation for details.</remarks>
        StopCondition StopMode
        {
            get;
            set;
        }

        /// <summary>
        /// Gets/Sets the behavior of how existing results are managed at the start of a run.
        /// </summary>
        /// <remarks>With the default setting, the script must be aware that the app/ate might display a dialog asking whether it should clear the results or 
        /// add to the existing results.</remarks>
        ExistingResultsAction ExistingResultsAction
        {
            get;
            set;
        }

        /// <summary>
        /// Gets/Sets a value indicating whether all simple messages (i.e. messages that do not prompt for response) should be suppressed.
        /// </summary>
        /// <remarks>When enabled, typically the message gets stored to the results table instead of displaying.  When disabled, message get displayed.</remarks>
        bool SuppressMessages
        {
            get;
            set;
        }

        /// <summary>
        /// Gets/Sets a value indicating whether to auto-respond to prompts for connecting signals or to abort
        /// </summary>
        /// <remarks>Setting to abort has the same effect as OK beign pressed (proceed with test anyway)</remarks>
        CustomPromptAction ConnectionPromptAction
        {
            get;
            set;
        }

        /// <summary>
        /// Gets/Sets a value indicating whether to auto-respond to failed signal check prompts or to abort
        /// </summary>
        /// <remarks>When setting to abort, failed signal checks are treated as "cannot perform measurement" and the values are not recorded in the results 
        /// table.  If an app/ate does not perfrom signal checks, this vlaue is ignored.</remarks>
        CustomPromptAction SignalCheckFailAction
        {
            get;
            set;
        }

        /// <summary>
        /// Gets/Sets a value indicating whether all simple messages should be suppressed.  These are messages that do not prompt for a response. For example, a test might
        /// report progress 5% complete.  
        /// </summary>
        bool SuppressSimpleMessages
        {
            get;
            set;
        }

        /// <summary>
        /// Gets/Sets a value indjcating Whether message suppresion shoudl apply to datap input prompts
        /// </summary>
        /// <remarks>Only valid when the app/ate is running headless.</remarks>
        bool SuppressDataInputMessages
        {
            get;
            set;
        }

        /// <summary>
        /// Returns a list of messages that were suppressed based on the setting of the SuppressMessages and SuppressSimpleMessages settings.
        /// </summary>
        /// <remarks>The last set of suppressed message is automatically cleared whenever the app/ate begins a run.</remarks>
        MessageEventArgs[] SuppressedMessages
        {
            get;
        }

        /// <summary>
        /// Path to current project (if saved)
        /// </summary>
        string ProjectPath
        {
            get;
        }

        /// <summary>
        /// Indicates whether app/ate debug options are active.
        /// </summary>
        bool DebugMode
        {
            get;
            set;
        }

        /// <summary>
        /// Contains a list of test IDs indicating all the tests that are "checked" in the GUI.
        /// </summary>
        /// <remarks>If debug mode is no active, this value is only for reference purposes.  Script may not modify the value directly, but must instead
        /// modify the test checkboxes through specific GUI calls (retrieve and set selected tests).</remarks>
        int[] SelectedTests
        {
            get;
            set;
        }

        /// <summary>
        /// Gets/Sets the current test plan settings.
        /// </summary>
        /// <remarks>Setting these values has the same effect as running the app/ate with selected switch values.  TestPlanOptions will fail to initialize properly 
        /// if the clients are not validated.  See <see cref="ValidateClientsEvent"/>.</remarks>
        TestPlanOptions TestPlanSettings
        {
            get;
            set;
        }

        /// <summary>
        /// Verifies that the remote interface is operational.
        /// </summary>
        void Ping();

        /// <summary>
        /// Retrieves a configuration variable value.
        /// </summary>
        /// <param name="configVariable"></param>
        /// <returns></returns>
        /// <seealso cref="SetConfig"/>
        /// <seealso cref="ConfigsInfo"/>
        string GetConfig(string configVariable);

        /// <summary>
        /// Sets a config variable.
        /// </summary>
        /// <param name="configVariable"></param>
        /// <param name="configValue"></param>
        /// <seealso cref="GetConfig"/>
        /// <seealso cref="ConfigsInfo"/>
        void SetConfig(string configVariable, string configValue);

        /// <summary>
        /// Gets an array of test ids that are prereqs of the specified test id
        /// </summary>
        /// <param name="testId">Id of the test whose prereqs you want to get</param>
        /// <remarks>A prereq might also have prereqs of its own, and this method will return all of the prereqs.</remarks>
        int[] GetPrereqIdsForTest(int testId);

        /// <summary>
        /// Causes the application to begin a run using the current settings.
        /// </summary>
        /// <remarks>This method blocks until the app/ate is run to completion</remarks>
        /// <seealso cref="RunCustom"/>
        void Run();

        /// <summary>
        /// Begins a run using custom run options.
        /// </summary>
        /// <param name="runSpec"></param>
        /// <remarks>This method blocks until the app/ate is run to completion.</remarks>
        /// <seealso cref="Run"/>
        void RunCustom(RunOptions runSpec);

        /// <summary>
        /// Causes any active or pending runs to be canceled.
        /// </summary>
        /// <returns>True is acknowledged, false if the remote interface does not know if the stop was acknowledged or not</returns>
        /// <remarks>This method will return immediately, or return false when the stop command was asynchronous.  Run or RunCustom will return
        /// acknowledging that the run was finished.</remarks>
        bool Stop();

        /// <summary>
        /// Gets a handle to a remote file for reading.
        /// </summary>
        /// <param name="remoteFileName">Name of the remote file to get</param>
        /// <returns></returns>
        /// <remarks>This method will return a valid file handle as long as the app/ate has the file open for reading.  If the file is not open, an exception will be 
        /// thrown.</remarks>
        FileStream GetRemoteFile(string remoteFileName);


        /// <summary>
        /// Gets all results in results table.
        /// </summary>
        /// <returns></returns>
        /// <seealso cref="GetResultsCustom"/>
        ResultContainer GetResults();

        /// <summary>
        /// Gets results in results table based on specified options.
        /// </summary>
        /// <param name="resultSpec">Which results to return</param>
        /// <returns></returns>
        ResultContainer GetResultsCustom(ResultOptions resultSpec);

        /// <summary>
        /// Clears all results in the results table (in-memory only).  To save the zero'ed out results table, call 
        /// <see cref="SaveProject"/>.
        /// </summary>
        void ClearAllResults();

        /// <summary>
        /// Performs a "save project as".  Returns the fully qualified path of the project that was actually saved.
        /// </summary>
        /// <param name="projectName"></param>
        /// <returns></returns>
        string SaveProject(string projectName);

        /// <summary>
        /// Performs save project with the specified options.  Returns the fully qualified path of the project that was actually saved.
        /// </summary>
        /// <returns></returns>
        string SaveProjectCustom(SaveProjectOptions saveProjectOptions);


        /// <summary>
        /// Opens a project (if saved before, it is saved before loading).
        /// </summary>
        /// <param name="projectName"></param>
        void OpenProject(string projectName);

        /// <summary>
        /// Opens a project using project options.
        /// </summary>
        /// <param name="openProjectOptions"></param>
        void OpenProjectCustom(OpenProjectOptions openProjectOptions);

        /// <summary>
        /// Performs a new project.
        /// </summary>
        void NewProject(bool discardUnsavedSettingsAndResults);

        /// <summary>
        /// Performs app/ate exit cleanup.
        /// </summary>
        /// <param name="discardUnsavedChangesAndResults"></param>
        /// <param name="restorePreviousScopeSetup"></param>
        /// <remarks>Call Exit to programatically exit the app/ate gracefully.  If called while the app/ate is finishing a lengthly run (for example, while a multi-hour run is 
        /// shutting down and finishing the results table), it will set the app/ate with skip runout cleanup flag.</remarks>
        void Exit(bool discardUnsavedChangesAndResults, bool restorePreviousScopeSetup);

        /// <summary>
        /// Executes an ARSL command.
        /// </summary>
        /// <param name="commandLine">ARSL comand to execute</param>
        /// <returns></returns>
        /// <remarks>When apps are running headless this command should not be sent because it is possible that the view of the Infiniium's data model at the time of running the ARSL command differs from
        /// what the customer thinks it is.</remarks>
        string ExecuteArsl(string commandLine);

        
        /// <summary>
        /// Event that fires when remote clients must call ValidateClient when running under the ATE to check for validate remote clients.  Client must respond by calling ValidateClient with a unique client ID.
        /// </summary>
        [Browsable(false)]
        event EventHandler<RemoteAteEventArgs> ValidateClientsEvent;

        /// <summary>
        /// Event that fires when the remote interface is pinged.  Controller responds normally to prove link still active.
        /// </summary>
        [Browsable(false)]
        event EventHandler<RemoteAteEventArgs> PingEvent;

        /// <summary>
        /// Fires when the app/ate has a message to display to the user.
        /// </summary>
        [Browsable(false)]
        event EventHandler<MessageEventArgs> MessageEvent;

        /// <summary>
        /// Fires when the test list has been changed.
        /// </summary>
        /// <remarks>This event fires whenever debug options are toggled on or off, tests are added or removed dynamically through API's, or a project is opened or closed.</remarks>
        [Browsable(false)]
        event EventHandler<TestListChangedEventArgs> TestListChangedEvent;

        /// <summary>
        /// Fires when the app/ate is stopping.  (Fires immedaitely after Stop called)
        /// </summary>
        [Browsable(false)]
        event EventHandler<RemoteAteEventArgs> RunStoppingEvent;

        /// <summary>
        /// Fires when the application is closing or has started the exit() process.
        /// </summary>
        [Browsable(false)]
        event EventHandler<RemoteAteEventArgs> ClosingEvent;

        /// <summary>
        /// When auto-respond to prompt for input is set, this method can be called in place of the normal window.prompt call to have the App/ate respond.
        /// </summary>
        /// <param name="args"></param>
        /// <exception cref="Exception">This method is not supported by this application.</exception>
        [Browsable(false)]
        void ReceiveRemoteResponse(MessageEventArgs args);
    }

}
