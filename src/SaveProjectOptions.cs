using System;
using System.ComponentModel;
using System.IO;
using System.Text;


namespace Agilent.Infiniium.AppFW.Remote
{
    /// <summary>
    /// Specifies options for saving a project
    /// </summary>
    [Serializable]
    public class SaveProjectOptions
    {
        private const string ProjectFileExtension = ".proj";

        /// <summary>
        /// Name of project to save.  Cannot be empty string or null
        /// </summary>
        /// <remarks>This is the name only and not the full path.</remarks>
        public string Name
        {
            get { return mName; }
            set
            {
                if (value.EndsWith(ProjectFileExtension))
                {
                    value = value.Substring(0, value.Length - ProjectFileExtension.Length);
                }
                mName = value;
            }
        }

        /// <summary>
        /// Directory where project should be saved
        /// </summary>
        /// <remarks>This is the directory that contains the project directory, not the directory to be contained.
        /// For example, to save a project called C:\data\myproject\myproject.proj, BaseDirectory should be set to C:\data and 
        /// Name should be set to myproject.</remarks>
        public string BaseDirectory
        {
            get { return mBaseDirectory; }
            set { mBaseDirectory = value; }
        }


        /// <summary>
        /// Gets the full path of the project
        /// </summary>
        public string FullPath
        {
            get
            {
                string path = Path.Combine(mBaseDirectory, mName);
                path = Path.Combine(path, mName + ProjectFileExtension);
                return path;
            }
        }

        /// <summary>
        /// Indicates whether or not an existing file/folder should be overwritten.  If false, method will throw an exception
        /// if the project or project directory already exists.
        /// </summary>
        public bool OverwriteExisting
        {
            get { return mOverwriteExisting; }
            set { mOverwriteExisting = value; }
        }

        private string mName = string.Empty;
        private string mBaseDirectory = string.Empty;
        private bool mOverwriteExisting = false;

        /// <summary>
        /// Takes a string in the format "Property1=Value1;Property2=Value2;etc" and returns a new SaveProjectOptions with the properties set from the string.
        /// </summary>
        /// <param name="definition"></param>
        /// <returns></returns>
        [Browsable(false)]
        public static SaveProjectOptions Parse(string definition)
        {
            SaveProjectOptions opts = new SaveProjectOptions();
            RemoteAteUtilities.ParseAndSetProperties(definition, opts);
            return opts;
        }

        /// <summary>
        /// Formats an instance so it can be passed into the remote interface
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("Name=");
            sb.Append(Name);
            sb.Append(";BaseDirectory=");
            sb.Append(BaseDirectory);
            sb.Append(";OverwriteExisting=");
            sb.Append(OverwriteExisting);
            return sb.ToString();
        }
    }
}
