/*
 * Checks that the remote settings types read and write semicolon-separated Name=Value text. Parse
 * accepts property names and enum values in any case, and ToString writes them back in their
 * declared spelling with no spaces, so the written text parses again. Parse refuses a property
 * name it does not know, and RemoteAteUtilities.ConvertParameter refuses a target type that has no
 * Parse(string).
 */
using System;
using Agilent.Infiniium.AppFW.Remote;
using Xunit;

namespace AppFW.Remote.Tests
{
    public class SettingsTextTests
    {
        [Fact]
        public void RunOptionsReadBackWithEnumNamesInAnyCase()
        {
            // Lower-case names, a lower-case enum value and a space after the semicolon are all
            // accepted here. The written text uses the declared casing and drops the space.
            RunOptions options = RunOptions.Parse("invertscopedisplay=True; AutoRecoverySave=testof");

            Assert.True(options.InvertScopeDisplay);
            Assert.Equal(AutoRecoveryType.TESTOF, options.AutoRecoverySave);
            Assert.Equal("InvertScopeDisplay=True;AutoRecoverySave=TESTOF", options.ToString());
        }

        [Fact]
        public void ResultOptionsRoundTripTheirText()
        {
            // TestIds is a comma-separated list that keeps its given order (3 before 1).
            // IncludeXmlData is absent from the text, so it keeps its default of false.
            ResultOptions options = ResultOptions.Parse("TestIds=3,1;MaxTrialsPerTest=2;IncludeCsvData=true");
            Assert.Equal(new[] { 3, 1 }, options.TestIds);
            Assert.Equal(2, options.MaxTrialsPerTest);
            Assert.True(options.IncludeCsvData);
            Assert.False(options.IncludeXmlData);

            // The default empty list means all tests; its text reads back as an empty list.
            string defaults = new ResultOptions().ToString();
            // MaxTrialsPerTest defaults to int.MaxValue, 2147483647. The empty TestIds list writes
            // nothing after its equals sign.
            Assert.Equal("TestIds=;MaxTrialsPerTest=2147483647;IncludeCsvData=False;IncludeXmlData=False", defaults);
            Assert.Empty(ResultOptions.Parse(defaults).TestIds);
        }

        [Fact]
        public void StopConditionWritesCountForRunCountOnly()
        {
            // 5000000000 is larger than int.MaxValue, so Count must be held as a long to read it
            // back exactly.
            StopCondition stop = StopCondition.Parse("Event=RunCount;Count=5000000000");
            Assert.Equal(5000000000L, stop.Count);
            Assert.Equal("Event=RunCount;Count=5000000000", stop.ToString());

            // Count is written only for RunCount, so after switching to RunForever the Count field
            // is left out of the text.
            stop.Event = StopCondition.EventType.RunForever;
            Assert.Equal("Event=RunForever", stop.ToString());
        }

        [Fact]
        public void SaveProjectOptionsDropTheProjectExtension()
        {
            // Parse strips .proj from Name. FullPath is then built as
            // BaseDirectory/Name/Name.proj, which gives /data/bench/bench.proj here.
            SaveProjectOptions options = SaveProjectOptions.Parse("Name=bench.proj;BaseDirectory=/data;OverwriteExisting=true");

            Assert.Equal("bench", options.Name);
            Assert.Equal("/data/bench/bench.proj", options.FullPath);
            Assert.Equal("Name=bench;BaseDirectory=/data;OverwriteExisting=True", options.ToString());
        }

        [Fact]
        public void OpenProjectOptionsReadBackTheirText()
        {
            // Round-trips through ToString. UseSavedTestSelection is never set here, yet it reads
            // back as true.
            OpenProjectOptions open = OpenProjectOptions.Parse(new OpenProjectOptions { FullPath = "/data/a/a.proj", DiscardUnsaved = true }.ToString());

            Assert.Equal("/data/a/a.proj", open.FullPath);
            Assert.True(open.DiscardUnsaved);
            Assert.True(open.UseSavedTestSelection);
        }

        [Fact]
        public void AnUnknownPropertyNameIsRefused()
        {
            // The error message names the property that was not recognised.
            ArgumentException e = Assert.Throws<ArgumentException>(() => ResultOptions.Parse("MaxTrials=2"));
            Assert.Contains("MaxTrials", e.Message);
        }

        [Fact]
        public void ATypeWithoutParseIsRefused()
        {
            // ConvertParameter needs the target type to have a Parse(string) method. System.Object
            // has none, so the call throws an ArgumentException that names the missing method.
            ArgumentException e = Assert.Throws<ArgumentException>(() => RemoteAteUtilities.ConvertParameter("1", typeof(object)));
            Assert.Contains("Parse(string)", e.Message);
        }
    }
}
