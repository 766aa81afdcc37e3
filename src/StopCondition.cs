using System;
using System.ComponentModel;

namespace Agilent.Infiniium.AppFW.Remote
{
    /// <summary>
    /// Specifies when a runnign test should stop (in addition to the test self-determining that it should stop).
    /// </summary>
    [Serializable]
    public class StopCondition
    {
        /// <summary>
        /// Define when to stop the test
        /// </summary>
        public enum EventType
        {
            /// <summary>
            /// Test will run forever until it determines that it is done (or user hits stop button).  
            /// </summary>
            RunForever,

            /// <summary>
            /// Run test a specified number of times
            /// </summary>
            RunCount
        }

        /// <summary>
        /// Stop condition
        /// </summary>
        /// <remarks>The <see cref="Count"/> property is only valid for certain stop conditions.  See the EventType for more information.</remarks>
        public EventType Event
        {
            get { return mEvent; }
            set { mEvent = value; }
        }

        ///<summary>
        ///The count to use for the stop condition (if it uses a count).
        ///</summary>
        public long Count
        {
            get { return mCount; }
            set { mCount = value; }
        }

        EventType mEvent = EventType.RunCount;
        long mCount = 1;

        /// <summary>
        /// Takes a string in the format "Property1=Value1;Property2=Value2;etc" and returns a new StopCondition with the properties set from the string.
        /// </summary>
        /// <param name="definition"></param>
        /// <returns></returns>
        [Browsable(false)]
        public static StopCondition Parse(string definition)
        {
            StopCondition opts = new StopCondition();
            RemoteAteUtilities.ParseAndSetProperties(definition, opts);
            return opts;
        }

        /// <summary>
        /// Formats an instance so it can be passed into the remote interface
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            string result = "Event=" + Event;
            if (Event == EventType.RunCount)
            {
                result += ";Count=" + Count;
            }
            return result;
        }
    }
}
