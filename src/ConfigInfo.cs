using System;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace Agilent.Infiniium.AppFW.Remote
{
    /// <summary>
    /// Provides information about configuration variables that may be used to adjust the operation of the app/ate. These options are only visible
    /// on computers from the build/debug team
    /// </summary>
    [Serializable]
    public class ConfigInfo
    {
        /// <summary>
        /// Constructs ConfigInfo for a given variable, values, label, description, UI location (i.e. what section it appears under), and 
        /// indicator whether it's debug only.
        /// </summary>
        /// <param name="guiLocation"></param>
        /// <param name="variable"></param>
        /// <param name="values"></param>
        /// <param name="label"></param>
        /// <param name="description"></param>
        /// <param name="debugOnly"></param>
        /// <param name="includeInRemoteDocs"></param>
        [Browsable(false)]
        public ConfigInfo(string guiLocation, string variable, ReadOnlyCollection<string> values, string label, string description, bool debugOnly, bool includeInRemoteDocs)
        {
            mGuiLocation = guiLocation;
            mVariable = variable;
            mValues = values;
            mLabel = label;
            mDescription = description;
            if (!string.IsNullOrEmpty(mDescription))
            {
                mDescription = mDescription.Replace('\n', ' '); 
            }
            mDebugOnly = debugOnly;
            mIncludeInRemoteDocs = includeInRemoteDocs;
        }

        /// <summary>
        /// Description of the config variable
        /// </summary>
        public string Description
        {
            get { return mDescription; }
        }

        /// <summary>
        /// Indicates whether the config variable should only be visible with debug options are enabled.
        /// </summary>
        public bool DebugOnly
        {
            get { return mDebugOnly; }
        }

        /// <summary>
        /// Label for the config variable
        /// </summary>
        public string Label
        {
            get { return mLabel; }
        }

        /// <summary>
        /// The section under which the config variable should appear in the UI.
        /// </summary>
        public string GuiLocation
        {
            get { return mGuiLocation; }
        }

        /// <summary>
        /// The valid values to use with the config variable
        /// </summary>
        public ReadOnlyCollection<string> Values
        {
            get { return mValues; }
        }

        /// <summary>
        /// The name of the variable to use when setting the value
        /// </summary>
        public string Variable
        {
            get { return mVariable; }
        }

        /// <summary>
        /// The IncludeInRemoteDocs option specifyies whether or not to include details of the ConfigInfo in the IRemoteAte and connectivity docs.
        /// Default value is true when loaded from config files from build
        /// </summary>
        [Browsable(false)]
        public bool IncludeInRemoteDocs
        {
            get { return mIncludeInRemoteDocs; }
        }

        private bool mDebugOnly = false;
        private string mGuiLocation = string.Empty;
        private string mLabel = string.Empty;
        private string mDescription = string.Empty;
        private ReadOnlyCollection<string> mValues;
        private string mVariable = string.Empty;
        private bool mIncludeInRemoteDocs;
    }
}
