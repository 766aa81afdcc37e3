using System;
using System.ComponentModel;

namespace Agilent.Infiniium.AppFW.Remote
{
	/// <summary>
	/// Defines the message event args dialog
	/// </summary>
	[Serializable]
	[Category("Advanced Remote Messaging")]
	[Browsable(true)]
	public class MessageEventArgs : EventArgs
	{
        #region "Message Event"
        private string mData;
		private bool mDataRequired;
		private System.Windows.Forms.DialogResult mResponse;
		private string mMessage;
		private string mCaption;
		private System.Windows.Forms.MessageBoxButtons mButtons;
		private System.Windows.Forms.MessageBoxDefaultButton mDefaultButton;
		private System.Windows.Forms.MessageBoxIcon mIcon;
		/// <summary>
		/// The IRemoteApplication message event message text
		/// </summary>
		public string Message
		{
			get { return mMessage; }
			set { mMessage = value; }
		}
		/// <summary>
		/// Message box title. 
		/// </summary>
		public string Caption
		{
			get { return mCaption; }
			set { mCaption = value; }
		}
		/// <summary>
		/// Message Box Buttons which may include Yes, No, Ok,Cancel,etc.
		/// </summary>
		public System.Windows.Forms.MessageBoxButtons Buttons
		{
			get { return mButtons; }
			set { mButtons = value; }
		}
		/// <summary>
		/// Message Box Icon which may include Question, Error, Warning, Information,etc.
		/// </summary>
		public System.Windows.Forms.MessageBoxIcon Icon
		{
			get { return mIcon; }
			set { mIcon = value; }
		}
		/// <summary>
		/// Message Box Default Button which may include Button1, Button2, Button3,etc.
		/// </summary>
		public System.Windows.Forms.MessageBoxDefaultButton DefaultButton
		{
			get { return mDefaultButton; }
			set { mDefaultButton = value; }
		}
		/// <summary>
		/// Message Box Response which may include Yes, No, Ok,Cancel,etc.
		/// </summary>
		public System.Windows.Forms.DialogResult Response
		{
			get { return mResponse; }
			set { mResponse = value; }
		}
		/// <summary>
		/// True if the user is asked to enter data in response to the message.
		/// </summary>
		[Browsable(false)]
		public bool DataRequired
		{
			get { return mDataRequired; }
		    set { mDataRequired = value; }
		}
		/// <summary>
		/// Get the data from MessageEventArgs 
		/// </summary>
		public string Data
		{
			get { return mData; }
		    set { mData = value; }
		}
        /// <summary>
        /// Display this URL when user clicks the "tell me more" button
        /// </summary>
        public string Url
		{
			get { return mUrl; }
			set { mUrl = value; }
		}
        private string mUrl;
		#endregion

		/// <summary>
		/// Format the paramters of MessageEventArgs as a string.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			string retVal = string.Empty;
			retVal = "Message='" + Message + "'" +
				" Caption='" + Caption + "'" +
				" Buttons=" + Buttons +
				" Icon=" + Icon +
				" DefaultButton=" + DefaultButton +
				" Response=" + Response +
				" DataRequired=" + DataRequired + 
				" Data=" + Data;
			return retVal;
		}
	} // end public class MessageEventArgs 

	[Serializable]
	public class RunOptions
	{
		#region "public members"

		public bool InvertScopeDisplay
		{
			set { mInvertScopeDisplay = value; }
			get { return mInvertScopeDisplay; }
		}
		public AutoRecoveryType AutoRecoverySave
		{
			set { mAutoRecoverySave = value; }
			get { return mAutoRecoverySave; }
		}

		[Browsable(false)]
		public static RunOptions Parse(string propertyValuePairs)
		{
			RunOptions options = new RunOptions();
			RemoteAteUtilities.ParseAndSetProperties(propertyValuePairs, options);
			return options;
		}

		public override string ToString()
		{
			string retVal = string.Empty;
			retVal += "InvertScopeDisplay=" + InvertScopeDisplay;
			retVal += ";AutoRecoverySave=" + AutoRecoverySave;
			return retVal;
		}
		#endregion
		#region "private members"

		private bool mInvertScopeDisplay;
		private AutoRecoveryType mAutoRecoverySave;
		#endregion
	}
	[Serializable]
	public class OpenProjectOptions
	{
		#region "public members"
		/// <summary>
		/// The full path name of the stored project file.
		/// </summary>
		public string FullPath
		{
			set { mFullPathName = value; }
			get { return mFullPathName; }
		}

		/// <summary>
		/// Set to true to discard unsaved test and project settings.
		/// </summary>
		public bool DiscardUnsaved
		{
			set { mDiscardUnsaved = value; }
			get { return mDiscardUnsaved; }
		}

		/// <summary>
		/// Set to true to launch project using saved test selection, if any, false to launch project using default test selection.
		/// </summary>
		public bool UseSavedTestSelection
		{
			set { mUseSavedTestSelection = value; }
			get { return mUseSavedTestSelection; }
		}

		[Browsable(false)]
		public static OpenProjectOptions Parse(string definition)
		{
			OpenProjectOptions options = new OpenProjectOptions();
			RemoteAteUtilities.ParseAndSetProperties(definition, options);
			return options;
		}

		public override string ToString()
		{
			string retVal = string.Empty;
			retVal += "FullPath=" + FullPath;
			retVal += ";DiscardUnsaved=" + DiscardUnsaved;
			retVal += ";UseSavedTestSelection=" + UseSavedTestSelection;
			return retVal;
		}
		#endregion
		#region "private members"

		private string mFullPathName = string.Empty;
		private bool mDiscardUnsaved;
		private bool mUseSavedTestSelection = true;
		#endregion
	}
	[Serializable]
	public class TestPlanOptions
	{
		#region "public members"
		public bool TestPlanRunEnabled
		{
			set { mTestPlanRunEnabled = value; }
			get { return mTestPlanRunEnabled; }
		}

		public bool SkipCompletedPermutations
		{
			set { mSkipCompletedPermutations = value; }
			get { return mSkipCompletedPermutations; }
		}

		[Browsable(false)]
		public static TestPlanOptions Parse(string definition)
		{
			TestPlanOptions options = new TestPlanOptions();
			RemoteAteUtilities.ParseAndSetProperties(definition, options);
			return options;
		}

		public override string ToString()
		{
			string retVal = string.Empty;
			retVal += "TestPlanRunEnabled=" + TestPlanRunEnabled;
			retVal += ";SkipCompletedPermutations=" + SkipCompletedPermutations;
			return retVal;
		}
		#endregion
		#region "private members"

		private bool mTestPlanRunEnabled;
		private bool mSkipCompletedPermutations;
		#endregion
	}
} // end namespace Agilent.Infiniium.AppFW.Remote
