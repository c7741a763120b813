using System;
using System.Collections.Generic;
using System.IO;
using TELDAREL.Flash;
using TELDAREL.Flash.FlashExtractors;
using TELDAREL.Flash.FlashHandlers;
using TELDAREL.Flash.FlashPostSteps;
using TELDAREL.Flash.FlashPreSteps;
using TELDAREL.Flash.FlashSteps;
using TELDAREL.Flash.IntelHex;
using TELDAREL.Flash.S19;
using TELDAREL.Messaging.Results;
using Xunit;

namespace TELDAREL.Flash.Tests
{
    public class FlashFileTests
    {
        private static string Data(string name)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name);
        }

        [Fact]
        public void IntelHexFileStartsABlockAtEachExtendedAddressAndAtAGap()
        {
            using (IntelHexFile file = new IntelHexFile(Data("two_blocks.hex"), new HexRecordExtractor()))
            {
                Assert.False(file.Read().ErrorOccurred);
                Assert.Equal(3, file.BlockCount);
                Assert.Equal(0x00010000u, file.DataBlocks[0].Address);
                Assert.Equal(new byte[] { 0xDE, 0xAD, 0xBE, 0xEF, 1, 2, 3, 4 }, file.DataBlocks[0].Data);
                Assert.Equal(0x00010100u, file.DataBlocks[1].Address);
                Assert.Equal(new byte[] { 0x55, 0x66 }, file.DataBlocks[1].Data);
                Assert.Equal(0x00020010u, file.DataBlocks[2].Address);
                Assert.Equal(new byte[] { 0x11, 0x22 }, file.DataBlocks[2].Data);
            }
            using (IntelHexFile file = new IntelHexFile(Data("two_blocks.hex"), null))
            {
                HexRecord record;
                List<bool> valid = new List<bool>();
                while (!file.NextRecord(out record).ErrorOccurred)
                    valid.Add(record.IsChecksumValid());
                Assert.Equal(new[] { true, true, true, false, true, true, true }, valid);
            }
        }

        [Fact]
        public void SRecordFileReadsTypedRecordsAndSplitsBlocksAtAddressGaps()
        {
            using (SRecordFile file = new SRecordFile(Data("two_blocks.s19"), null))
            {
                SRecord header = file.NextRecord();
                Assert.True(header.IsHeaderRecord());
                Assert.Equal("HDR", ((HeaderRecord)header).HDR);
                S19.DataRecord data = (S19.DataRecord)file.NextRecord();
                Assert.Equal(0x1000u, data.Address);
                Assert.Equal(new byte[] { 0xAA, 0xBB }, data.Data);
                Assert.True(data.IsChecksumValid());
                file.NextRecord();
                Assert.False(file.NextRecord().IsChecksumValid());
            }
            HeaderRecord longHeader = (HeaderRecord)SRecord.Create("S00900004844522D563263");
            Assert.Equal("HDR-V2", longHeader.HDR);
            Assert.True(longHeader.IsChecksumValid());
            using (SRecordFile file = new SRecordFile(Data("two_blocks.s19"), new SRecordExtractor()))
            {
                Assert.False(file.Read().ErrorOccurred);
                Assert.Equal(2, file.BlockCount);
                Assert.Equal(0x1000u, file.DataBlocks[0].Address);
                Assert.Equal(new byte[] { 0xAA, 0xBB, 0xCC, 0xDD }, file.DataBlocks[0].Data);
                Assert.Equal(0x2000u, file.DataBlocks[1].Address);
                Assert.Equal(new byte[] { 0xEE, 0xFF }, file.DataBlocks[1].Data);
            }
        }

        [Fact]
        public void CorruptRecordsAreFlaggedAndAnEmptyFileGivesNoBlocks()
        {
            Assert.Null(HexRecord.Create(":0000000AF6"));

            string empty = Path.GetTempFileName();
            using (IntelHexFile file = new IntelHexFile(empty, new HexRecordExtractor()))
            {
                TeldarelResult result = file.Read();
                Assert.True(result.ErrorOccurred);
                Assert.Equal(0, file.BlockCount);
            }
            // a data record cut short after its first data byte
            File.WriteAllText(empty, ":0400000012\n");
            using (IntelHexFile file = new IntelHexFile(empty, null))
            {
                HexRecord record;
                Assert.True(file.NextRecord(out record).ErrorOccurred);
            }
            File.Delete(empty);
        }

        [Fact]
        public void BlockDataIsTakenInChunksWithAShortLastChunk()
        {
            FlashBlock block = new FlashBlock();
            block.Add(new byte[] { 1, 2, 3, 4, 5 });
            Assert.Equal(new byte[] { 1, 2 }, block.GetData(2));
            Assert.Equal(new byte[] { 3, 4 }, block.GetData(2));
            Assert.Equal(new byte[] { 5 }, block.GetData(2));
            Assert.False(block.HasData());
        }

        private class PreStep : FlashPreStep
        {
            public PreStep() : base(null) { }
            public override TeldarelResult PreDownload() { return new TeldarelResult(); }
        }

        private class Step : FlashStep
        {
            public Step() : base(null, new HexRecordExtractor()) { }
            public override TeldarelResult DownloadTune() { return new TeldarelResult(); }
        }

        private class Handler : FlashHandler
        {
            public Handler(FlashPreStep pre, FlashStep step) : base(pre, step, null) { }
        }

        [Fact]
        public void HandlerMergesStageTasksKeepingTheFirstStateOfARepeatedTask()
        {
            PreStep pre = new PreStep();
            pre.DownloadTaskStates = new Dictionary<FlashTasks, FlashTaskStateType>
            {
                { FlashTasks.SECURITY_ACCESS, FlashTaskStateType.Pass },
                { FlashTasks.ERASING_PROGRAM, FlashTaskStateType.Current },
            };
            Step step = new Step();
            step.DownloadTaskStates = new Dictionary<FlashTasks, FlashTaskStateType>
            {
                { FlashTasks.ERASING_PROGRAM, FlashTaskStateType.Fail },
                { FlashTasks.DOWNLOADING_PROGRAM, FlashTaskStateType.Idle },
            };
            FlashHandler handler = new Handler(pre, step);

            Dictionary<FlashTasks, FlashTaskStateType> all = handler.GetDownloadTaskStates();
            Assert.Equal(3, all.Count);
            Assert.Equal(FlashTaskStateType.Current, all[FlashTasks.ERASING_PROGRAM]);

            Dictionary<FlashTasks, FlashTaskStateType> download = handler.GetDownloadTaskStates(FlashTaskStates.FlashStepTasks);
            Assert.Equal(FlashTaskStateType.Fail, download[FlashTasks.ERASING_PROGRAM]);
            Assert.Equal(2, download.Count);

            FlashStatusEventArgs seen = null;
            step.ProgramTaskStatusUpdate += (s, e) => seen = e;
            step.HandleTaskUpdate(FlashTasks.DOWNLOADING_PROGRAM, FlashTaskStateType.Pass);
            Assert.Equal(FlashTaskStateType.Pass, seen.ProgrammingTaskStates[FlashTasks.DOWNLOADING_PROGRAM]);
        }
    }
}
