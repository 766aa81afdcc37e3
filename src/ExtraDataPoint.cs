using System;
using System.ComponentModel;

namespace Agilent.Infiniium.AppFW.Remote
{
    /// <summary>
    /// Represents all the extra data that accompanies a test.  The result table contains columns for standard output like
    /// test id, test name, etc, but also may contain extra columns for specific tests (or groups of tests).  
    /// </summary>
    [Serializable]
    public class ExtraDataPoint
    {
        /// <summary>
        /// Constructs ExtraDataPoint for a given name and value.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        [Browsable(false)]
        public ExtraDataPoint(string name, object value)
        {
            mName = name;
            mValue = value;
        }

        /// <summary>
        /// Name of the extra data point
        /// </summary>
        public string Name
        {
            get { return mName; }
        }

        /// <summary>
        /// Extra data value
        /// </summary>
        /// <remarks>Value provided (eg double, string, etc) and whether the value is valid availalbe in the .Value property will depend on the test.  Developers should
        /// consult the documentation for each test for information on what extra data is available.</remarks>
        public object Value
        {
            get { return mValue; }
        }

        readonly string mName;
        readonly object mValue;
    }
}
