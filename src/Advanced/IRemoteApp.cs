using System;
using System.ComponentModel;

namespace Agilent.Infiniium.AppFW.Remote.Advanced
{
    /// <summary>
    /// The IRemoteApp interface is part of the Advanced Remote Solution.
    /// </summary>
    /// <remarks>Only apps that support the advanced remote interface will have the IRemoteApp interface defined and available.</remarks>
    [Browsable(false)]
    public interface IRemoteApp
    {
        /// <summary>
        /// Retrieves the version of the remote interface  (e.g. the version of this interface).
        /// </summary>
        Version RemoteInterfaceVersion
        {
            get;
        }

        /// <summary>
        /// Verify that the computer is responding
        /// </summary>
        [Browsable(false)]
        void Ping();

    }
}
