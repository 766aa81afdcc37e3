/*
 * Checks the one-line text that MeasurementResult and ResultContainer produce, and the SCPI error
 * codes that the remote exception types report. A shared helper builds the same result every time,
 * so each test changes only the margin flag, the image names or the extra data it adds.
 */
using System.Collections.ObjectModel;
using Agilent.Infiniium.AppFW.Remote;
using Agilent.Infiniium.AppFW.Remote.Exceptions;
using Xunit;

namespace AppFW.Remote.Tests
{
    public class ResultTextTests
    {
        /// <summary>
        /// The expected lines show 7 as TestID, 2 as TrialNum, 25 as Margin and 1.5 as the quoted
        /// 'Rise' value; only the margin flag and the image list vary.
        /// </summary>
        static MeasurementResult Result(bool marginApplicable, params string[] images)
        {
            return new MeasurementResult(7, "Rise Time", "Rise", 2, 1.5, 25, marginApplicable, true, new ReadOnlyCollection<string>(images));
        }

        [Fact]
        public void AResultIsOneLineWithMarginOnlyWhereItApplies()
        {
            // Margin=25 appears between Passed and the measurement only when margin applies. Only
            // the separator after TestID has a following space.
            Assert.Equal("TestID=7, TestName=Rise Time,TrialNum=2,Passed=True,Margin=25,'Rise'=1.5", Result(true).ToString());
            Assert.Equal("TestID=7, TestName=Rise Time,TrialNum=2,Passed=True,'Rise'=1.5", Result(false).ToString());
        }

        [Fact]
        public void AResultLineCarriesItsExtraDataAndImages()
        {
            MeasurementResult result = Result(false, "a.png", "b.png");
            result.AddExtraData(new ExtraDataPoint("Serial", "SN1"));

            // Extra data is added after the measurement as a quoted name, equals sign and value.
            // Image names are joined by single spaces after ImageFiles=.
            Assert.Equal("TestID=7, TestName=Rise Time,TrialNum=2,Passed=True,'Rise'=1.5,'Serial'=SN1,ImageFiles=a.png b.png", result.ToString());
        }

        [Fact]
        public void AContainerListsWorstResultsThenCsvThenXml()
        {
            ResultContainer container = new ResultContainer();
            container.mWorstResults = new[] { Result(false) };
            container.mCsvResults = "csv";
            container.mXmlResults = "<xml/>";

            // With one worst result, the expected text is that result's line, then an empty line,
            // then the CSV text, then the XML text on its own line.
            Assert.Equal(Result(false) + "\n\ncsv\n<xml/>", container.ToString());
        }

        [Fact]
        public void EachExceptionCarriesItsErrorCode()
        {
            // The message is the error code, a comma, a space and the text. The configuration and
            // test-plan exceptions share 10, the unavailable and cancelled exceptions share 12,
            // and ArslCommandException gives 0.
            Assert.Equal("10, bad", new InvalidConfigurationException("bad").ScpiErrorMessage);
            Assert.Equal("10, bad", new InvalidTestPlanActionException("bad").ScpiErrorMessage);
            Assert.Equal("12, bad", new TestNotAvailableException("bad").ScpiErrorMessage);
            Assert.Equal("12, bad", new TestCancelledException("bad").ScpiErrorMessage);
            Assert.Equal("0, bad", new ArslCommandException("bad").ScpiErrorMessage);
        }
    }
}
