using System.IO;
using DmeSchedulerServer;
using DmeSchedulerServer.Enums;
using Xunit;
using Parser = DmeSchedulerServer.CommandParser.CommandParser;

namespace gardelio.Tests.DmeSchedulerServer
{
    public class ProtocolTests
    {
        [Fact]
        public void StageTravelsAsPackedLineUnderEitherNameSet()
        {
            // The scheduled run reports under its own names; the agent reads them back as its stages.
            var line = Parser.Pack(new ProcessStage(StageType.MatchIndexing) { Status = StageStatus.Running });

            Assert.True(Parser.TryUnpack(line, out var stage));
            Assert.Equal(StageType.PrepareLoading, stage.Stage);
            Assert.Equal(StageStatus.InProgress, stage.Status);
            Assert.Equal("Index data", stage.Name);
            Assert.NotNull(stage.StatusImage);
        }

        [Fact]
        public void MalformedStageLinesAreRefused()
        {
            Assert.False(Parser.TryUnpack("INFO: not a stage line", out var none));
            Assert.Null(none);

            var stage = new ProcessStage(StageType.MatchData);
            var packed = Parser.Pack(stage);
            var prefix = packed.Substring(0, packed.Length - $"{stage.Stage},{stage.Status}".Length);
            Assert.False(Parser.TryUnpack(prefix, out _));
            Assert.False(Parser.TryUnpack(prefix + "MatchData", out _));
            Assert.False(Parser.TryUnpack(prefix + "NoSuchStage,Success", out _));
            Assert.False(Parser.TryUnpack(prefix + "MatchData,NoSuchStatus", out _));
        }

        [Fact]
        public void FramesAreLengthPrefixedUtf16()
        {
            var stream = new MemoryStream();
            Assert.Equal(6, new StreamString(stream).WriteString("ab"));
            Assert.Equal(new byte[] { 0, 4, (byte)'a', 0, (byte)'b', 0 }, stream.ToArray());

            stream.Position = 0;
            var reader = new StreamString(stream);
            Assert.Equal("ab", reader.ReadString());
            Assert.Equal(string.Empty, reader.ReadString());
        }
    }
}
