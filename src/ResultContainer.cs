using System;
using System.ComponentModel;

namespace Agilent.Infiniium.AppFW.Remote
{
    /// <summary>
    /// Stores all results in results table
    /// </summary>
    [Serializable]
    public class ResultContainer
    {
        /// <summary>
        /// Worst-case value for all tests tested
        /// </summary>
        public MeasurementResult[] WorstResults
        {
            get { return mWorstResults; }
        }
        [Browsable(false)]
        public MeasurementResult[] mWorstResults = new MeasurementResult[0];

        /// <summary>
        /// Complete set of XML resutls
        /// </summary>
        public string XmlResults
        {
            get { return mXmlResults; }
        }
        [Browsable(false)]
        public String mXmlResults = string.Empty;

        /// <summary>
        /// Complet set of CSV results
        /// </summary>
        public string CsvResults
        {
            get { return mCsvResults; }
        }
        [Browsable(false)]
        public String mCsvResults = string.Empty;

        /// <summary>
        /// Returns a string with all worst-values, XML data, and CSV data.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            string result = string.Empty;
            foreach (MeasurementResult mResult in WorstResults)
            {
                result = result + mResult + "\n";
            }
            result += "\n" + CsvResults + "\n" + XmlResults;
            return result;
        }
    }
}
