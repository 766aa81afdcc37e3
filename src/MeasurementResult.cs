using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace Agilent.Infiniium.AppFW.Remote
{
    /// <summary>
    /// Represents a result from the results table and contains all the information that would appear in the results table for a row.
    /// </summary>
    [Serializable]
    public class MeasurementResult
    {
        /// <summary>
        /// Contructs an empty measurement result
        /// </summary>
        [Browsable(false)]
        public MeasurementResult()
        {
            mTestId = 0;
            mParameterName = string.Empty;
            mActualValue = 0;
            mMargin = 0;
            mMarginApplicable = false;
            mPassed = false;
            mImageFiles = new ReadOnlyCollection<string>(new List<string>());
        }

        /// <summary>
        /// Constructs a measurement result for a given client, test, testnum, paramaeter, value, and margin margin is not applicable to all values.  
        /// In cases where it is not, the constructor will ignore the marginValue.
        /// </summary>
        /// <param name="testID">Original Id of the test that reported this result</param>
        /// <param name="testName">Name of test that reported this result</param>
        /// <param name="parameterName">Name of the parameter that was actually tested</param>
        /// <param name="trialNum">Trial number of this result</param>
        /// <param name="actualValue">The measured value</param>
        /// <param name="margin">Error margin</param>
        /// <param name="marginApplicable">Indicates whether or not the error margin is valid data.</param>
        /// <param name="passed">Indicates whether or not the parameter passed</param>
        /// <param name="imageFiles">Images associated with this result</param>
        [Browsable(false)]
        public MeasurementResult(int testID, string testName, string parameterName, long trialNum, double actualValue, double margin, bool marginApplicable, bool passed, ReadOnlyCollection<string> imageFiles)
        {
            mTestId = testID;
            mTestName = testName;
            mParameterName = parameterName;
            mTrialNum = trialNum;
            mActualValue = actualValue;
            mMargin = margin;
            mMarginApplicable = marginApplicable;
            mPassed = passed;
            mImageFiles = imageFiles;
        }

        /// <summary>
        /// Original Id of the measuring test
        /// </summary>
        public int TestId
        {
            get { return mTestId; }
        }

        /// <summary>
        /// Name of test that reported this result
        /// </summary>
        public string TestName
        {
            get { return mTestName; }
        }


        /// <summary>
        /// Name of the parameter that was tested
        /// </summary>
        public string ParameterName
        {
            get { return mParameterName; }
        }

        /// <summary>
        /// Trial number for this result
        /// </summary>
        public long TrialNum
        {
            get { return mTrialNum; }
        }

        /// <summary>
        /// The measured value reported for the test and parameter
        /// </summary>
        public double ActualValue
        {
            get { return mActualValue; }
        }

        /// <summary>
        /// Images associated with this result (paths can be passed to GetRemoteFile to retrieve the files).
        /// </summary>
        public string[] ImageFiles
        {
            get { string[] files = new string[mImageFiles.Count]; mImageFiles.CopyTo(files, 0); return files; }
        }

        /// <summary>
        /// Indicates the error margin reported for test.
        /// </summary>
        public double Margin
        {
            get { return mMargin; }
        }
        
        /// <summary>
        /// Indicates whether Margin is a valid number of not.
        /// </summary>
        public bool MarginApplicable
        {
            get { return mMarginApplicable; }
        }


        /// <summary>
        /// Indicates whether the parameter passed (PASS) or failed (FAIL);
        /// </summary>
        public bool Passed
        {
            get { return mPassed; }
        }

        /// <summary>
        /// Extra data contains data points that do not fit in the standard columns.  For example, individual columns for each channel would be represented
        /// by a single column in the results table, and the same parameter value is reported 4 times, once for each channels.  In the table, each channel
        /// would appear as an extra column.
        /// </summary>
        [Browsable(false)]
        public void AddExtraData(ExtraDataPoint extraDataPoint)
        {
            mExtraData.Add(extraDataPoint);
        }
        private List<ExtraDataPoint> mExtraData = new List<ExtraDataPoint>();

        /// <summary>
        /// Extra data contains data points that do not fit in the standard columns.  For example, individual columns for each channel would be represented
        /// by a single column in the results table, and the same parameter value is reported 4 times, once for each channels.  In the table, each channel
        /// would appear as an extra column.
        /// </summary>
        public ExtraDataPoint[] ExtraData
        {
            get
            {
                ExtraDataPoint[] elements = new ExtraDataPoint[mExtraData.Count];
                mExtraData.CopyTo(elements, 0);
                return elements;
            }
        }

        /// <summary>
        /// Returns a string containing all of the data in the result
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            string result = "TestID=" + TestId + ", TestName=" + TestName + ",TrialNum=" + mTrialNum + ",Passed=" + Passed;
            result += MarginApplicable ? ",Margin=" + Margin : String.Empty;
            result += ",'" + ParameterName + "'=" + ActualValue;
            foreach (ExtraDataPoint extraData in ExtraData)
            {
                result = result + ",'" + extraData.Name + "'=" + extraData.Value;
            }
            if (ImageFiles.Length > 0)
            {
                result += ",ImageFiles=";
                foreach (string file in ImageFiles)
                {
                    result = result + file + " ";
                }
            }
            result = result.TrimEnd(' ');

            return result;
        }

        double mActualValue;
        ReadOnlyCollection<string> mImageFiles;
        double mMargin;
        bool mMarginApplicable;
        string mTestName;
        string mParameterName;
        bool mPassed;
        int mTestId;
        long mTrialNum;
    }
}
