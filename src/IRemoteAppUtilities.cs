// Ignore Spelling: Util, Utils

using System.ComponentModel;

namespace Agilent.Infiniium.AppFW.Remote
{
    /// <summary>
    /// IRemotAppUtils allow an app to implement additional remote hooks that are available when the app is run under the Remote ATE.
    /// </summary>
    /// <remarks>This interface will not be available when an app is loaded under the manual interface.</remarks>
    [Browsable(false)]
    public interface IRemoteAppUtilities
    {
        /// <summary>
        /// Retrieves the name of the test app running under the Remote ATE (ie "DDJ" or "N8829A").
        /// </summary>
        [Browsable(false)]
        string ApplicationName
        {
            get;
        }
    }
}
