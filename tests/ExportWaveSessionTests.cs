/*
 * Tests saving and loading the export session file with xUnit. A shared builder makes a session of
 * two records. One test checks the stamp elements and tag fields in the serialized text, and
 * another checks that each saved value comes back on load. The remaining tests check the status
 * and null result for foreign, mismatched or malformed text, with and without the status out
 * parameter.
 */
using System.Collections.ObjectModel;
using ExportWork;
using Xunit;

namespace ExportWork.Tests
{
    /// <summary>
    /// Saving and loading the export session file.
    /// </summary>
    public class ExportWaveSessionTests
    {
        /// <summary>
        /// Builds a fresh session for each test. The first tag of dawn.wav sets every tag field
        /// while the others set only a few, so the load test can check every field on that one tag.
        /// </summary>
        private static ExportWaveSession MakeSession()
        {
            ExportWaveSession session = new ExportWaveSession();
            session.SessionPath = "/recordings/marsh";
            session.Records.Add(new ExportWaveRecord
            {
                RecordWaveFileName = "dawn.wav",
                SampleRate = 44100,
                Reviewer = "Ann",
                Operator = "Bo",
                Tags = new Collection<ExportWaveBirdTag>
                {
                    new ExportWaveBirdTag { TagIdx = 3, OffsetSamples = 4410, DurationSamples = 22050, TotalSamples = 30870,
                        FreqLow = 1500.5, FreqHigh = 6000.25, Code = "AMRO", SilenceSamples = 2205, OriginTimeSecond = 12.75 },
                    new ExportWaveBirdTag { TagIdx = 5, OffsetSamples = 88200, DurationSamples = 11025, Code = "SOSP" }
                }
            });
            session.Records.Add(new ExportWaveRecord
            {
                RecordWaveFileName = "dusk.wav",
                SampleRate = 22050,
                Tags = new Collection<ExportWaveBirdTag>
                {
                    new ExportWaveBirdTag { TagIdx = 1, OffsetSamples = 100, DurationSamples = 200, Code = "BCCH" }
                }
            });
            return session;
        }

        [Fact]
        public void SaveWritesStampAndClips()
        {
            string xml = MakeSession().SerializeToString();

            Assert.Contains("<Magic>BCSWF</Magic>", xml);
            Assert.Contains("<MainVer>1</MainVer>", xml);
            Assert.Contains("<CompVer>1</CompVer>", xml);
            Assert.Contains("<AppVersion>", xml);
            Assert.Contains("<TimeStamp>", xml);
            Assert.Contains("<RecordWaveFileName>dusk.wav</RecordWaveFileName>", xml);
            Assert.Contains("<Code>SOSP</Code>", xml);
            // TagIdx is set to 3 and 5 in the builder but must not appear anywhere in the text, so
            // it is not part of the saved file.
            Assert.DoesNotContain("TagIdx", xml);
        }

        [Fact]
        public void LoadGivesSavedRecordsBack()
        {
            ExportWaveSession.STATUS status;
            ExportWaveSession session = ExportWaveSession.LoadFromString(MakeSession().SerializeToString(), out status);

            Assert.Equal(ExportWaveSession.STATUS.eSTATUS_OK, status);
            Assert.Equal("/recordings/marsh", session.SessionPath);
            Assert.Equal(2, session.Records.Count);
            ExportWaveRecord dawn = session.Records[0];
            Assert.Equal("dawn.wav", dawn.RecordWaveFileName);
            Assert.Equal(44100, dawn.SampleRate);
            Assert.Equal("Ann", dawn.Reviewer);
            Assert.Equal("Bo", dawn.Operator);
            Assert.Equal(2, dawn.Tags.Count);
            ExportWaveBirdTag clip = dawn.Tags[0];
            // TagIdx is not saved, so the loaded tag holds 0 rather than the 3 it was built with.
            Assert.Equal(0, clip.TagIdx);
            Assert.Equal(4410, clip.OffsetSamples);
            Assert.Equal(22050, clip.DurationSamples);
            Assert.Equal(30870, clip.TotalSamples);
            Assert.Equal(1500.5, clip.FreqLow);
            Assert.Equal(6000.25, clip.FreqHigh);
            Assert.Equal("AMRO", clip.Code);
            Assert.Equal(2205, clip.SilenceSamples);
            Assert.Equal(12.75, clip.OriginTimeSecond);
            Assert.Equal("SOSP", dawn.Tags[1].Code);
            Assert.Equal("dusk.wav", session.Records[1].RecordWaveFileName);
            Assert.Equal(22050, session.Records[1].SampleRate);
            Assert.Equal(200, session.Records[1].Tags[0].DurationSamples);
        }

        /// <summary>
        /// Each case pairs an input with its expected status. A missing Magic gives
        /// eSTATUS_NO_INFO, and a MainVer of 2 or a CompVer of 0 gives eSTATUS_IN_COMPATIABLE. Text
        /// that is not XML gives eSTATUS_INVALID, and so does a document declaring a DTD entity,
        /// even though that entity would expand to the expected Magic.
        /// </summary>
        [Theory]
        [InlineData("<ExportWaveSession><MainVer>1</MainVer><CompVer>1</CompVer></ExportWaveSession>",
            ExportWaveSession.STATUS.eSTATUS_NO_INFO)]
        [InlineData("<ExportWaveSession><MainVer>2</MainVer><CompVer>1</CompVer><Magic>BCSWF</Magic></ExportWaveSession>",
            ExportWaveSession.STATUS.eSTATUS_IN_COMPATIABLE)]
        [InlineData("<ExportWaveSession><MainVer>1</MainVer><CompVer>0</CompVer><Magic>BCSWF</Magic></ExportWaveSession>",
            ExportWaveSession.STATUS.eSTATUS_IN_COMPATIABLE)]
        [InlineData("not a session file", ExportWaveSession.STATUS.eSTATUS_INVALID)]
        [InlineData("<!DOCTYPE ExportWaveSession [<!ENTITY m \"BCSWF\">]>" +
            "<ExportWaveSession><MainVer>1</MainVer><CompVer>1</CompVer><Magic>&m;</Magic></ExportWaveSession>",
            ExportWaveSession.STATUS.eSTATUS_INVALID)]
        public void LoadRefusesForeignOrOtherVersion(string text, ExportWaveSession.STATUS expected)
        {
            ExportWaveSession.STATUS status;
            // Every refused case must also return null, so a caller can check the result instead
            // of the status.
            Assert.Null(ExportWaveSession.LoadFromString(text, out status));
            Assert.Equal(expected, status);
        }

        [Fact]
        public void LoadWithoutStatusGivesSessionOrNull()
        {
            // The overload without the out parameter gives the session on success and null on a
            // failure, as the text that is not XML shows.
            Assert.NotNull(ExportWaveSession.LoadFromString(MakeSession().SerializeToString()));
            Assert.Null(ExportWaveSession.LoadFromString("not a session file"));
        }
    }
}
