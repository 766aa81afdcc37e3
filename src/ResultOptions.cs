using System;
using System.ComponentModel;

namespace Agilent.Infiniium.AppFW.Remote
{
    /// <summary>
    /// Specifies options for retrieving results
    /// </summary>
    [Serializable]
    public class ResultOptions
    {
        /// <summary>
        /// Which test ids to return in the result set
        /// </summary>
        /// <remarks>Passing in an empty array will return all test IDs</remarks>
        public int[] TestIds
        {
            get { return mTestIds; }
            set { mTestIds = value; }
        }
        int[] mTestIds = new int[0];


        /// <summary>
        /// Maximum number of trials data to return for each test
        /// </summary>
        public int MaxTrialsPerTest
        {
            get { return mMaxTrialPerTest; }
            set { mMaxTrialPerTest = value; }
        }
        int mMaxTrialPerTest = int.MaxValue;

        /// <summary>
        /// Indicates whether the result set will contain CSV data
        /// </summary>
        public bool IncludeCsvData
        {
            get { return mIncludeCsvData; }
            set { mIncludeCsvData = value; }
        }
        bool mIncludeCsvData;

        /// <summary>
        /// Indicates whether the result set will contain XML data
        /// </summary>
        public bool IncludeXmlData
        {
            get { return mIncludeXmlData; }
            set { mIncludeXmlData = value; }
        }
        bool mIncludeXmlData;


        /// <summary>
        /// Takes a string in the format "Property1=Value1;Property2=Value2;etc" and returns a new ResultOptions object assigned from the string.
        /// </summary>
        /// <param name="definition"></param>
        /// <returns></returns>
        [Browsable(false)]
        public static ResultOptions Parse(string definition)
        {
            ResultOptions opts = new ResultOptions();
            RemoteAteUtilities.ParseAndSetProperties(definition, opts);
            return opts;
        }

        /// <summary>
        /// Retruns a string containing all the options set.  The sting can be passed into the remote interface to specify the desired results.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            string testIds = "TestIds=";
            foreach (int id in mTestIds)
            {
                testIds += id + ",";
            } testIds = testIds.TrimEnd(',');

            testIds += ";MaxTrialsPerTest=" + MaxTrialsPerTest;
            testIds += ";IncludeCsvData=" + IncludeCsvData;
            testIds += ";IncludeXmlData=" + IncludeXmlData;
            return testIds;
        }

    }
}
