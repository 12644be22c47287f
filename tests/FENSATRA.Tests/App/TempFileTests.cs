using System;
using System.IO;
using System.Threading;
using NY.Common.Utils;
using WELMEREL.AppContract.Commands.Common;
using Xunit;
using RecordType = WELMEREL.AppContract.Commands.Common.RecordTempFileOrFolderCommand.InfoType;
using RemoveType = WELMEREL.AppContract.Commands.Common.RemoveTempFileOrFolderIfFailWithRecordCommand.InfoType;

namespace FENSATRA.Tests.App
{
    /// <summary>
    /// 临时文件记录：记下的文件和文件夹存入记录文件，清理时删除到期的并去掉其记录；删不掉的留待下次
    /// </summary>
    public class TempFileTests : IDisposable
    {
        private readonly AppBus _app = new AppBus();

        public void Dispose() => _app.Dispose();

        private string MakeFile(string name)
        {
            // Files go under "temp" in the data folder. The directory is created first so that
            // nested names such as "夹/b.data" work.
            var path = IOUtils.PathCombine(_app.Data.Folder, "temp", name);
            IOUtils.CreateDirectoryForFileIfNot(path);
            File.WriteAllText(path, name);
            return path;
        }

        private int Clear(DateTime maxDate, int? maxAmount = null)
        {
            return _app.Send(new ClearTempFileOrFolderCommand { MaxDate = maxDate, MaxAmount = maxAmount }).ReturnClearAmount;
        }

        [Fact]
        public void RecordedFilesAndFoldersAreClearedByALaterSession()
        {
            var file = MakeFile("a.data");
            var folder = Path.GetDirectoryName(MakeFile(Path.Combine("夹", "b.data")));
            _app.Send(new RecordTempFileOrFolderCommand { Type = RecordType.File, Path = file });
            _app.Send(new RecordTempFileOrFolderCommand { Type = RecordType.Folder, Path = folder });
            // A path that does not exist is still recorded, and it is counted when cleared.
            _app.Send(new RecordTempFileOrFolderCommand { Type = RecordType.File, Path = file + ".gone" });

            // A new bus over the same settings folder reads the record file, acting as a later
            // session.
            using (var later = new AppBus(_app.SettingsFolder))
            {
                // Records made just now are newer than an hour ago, so nothing is due and the file
                // stays.
                Assert.Equal(0, later.Send(new ClearTempFileOrFolderCommand { MaxDate = DateTime.Now.AddHours(-1) }).ReturnClearAmount);
                Assert.True(File.Exists(file));
                // Three are cleared: the file, the folder with its content, and the missing path.
                Assert.Equal(3, later.Send(new ClearTempFileOrFolderCommand { MaxDate = DateTime.Now }).ReturnClearAmount);
                Assert.False(File.Exists(file));
                Assert.False(Directory.Exists(folder));
                // Cleared records are dropped from the record file, so neither this bus nor the
                // next session finds any.
                Assert.Equal(0, later.Send(new ClearTempFileOrFolderCommand { MaxDate = DateTime.Now }).ReturnClearAmount);
            }
            using (var next = new AppBus(_app.SettingsFolder))
            {
                Assert.Equal(0, next.Send(new ClearTempFileOrFolderCommand { MaxDate = DateTime.Now }).ReturnClearAmount);
            }
        }

        [Fact]
        public void OldestRecordsAreClearedFirstUpToTheAmount()
        {
            var first = MakeFile("1.data");
            var second = MakeFile("2.data");
            _app.Send(new RecordTempFileOrFolderCommand { Type = RecordType.File, Path = first });
            // Keeps the two record times apart so that it is defined which one is older.
            Thread.Sleep(20);
            _app.Send(new RecordTempFileOrFolderCommand { Type = RecordType.File, Path = second });

            // With MaxAmount 1, the oldest record goes first: 1.data is deleted and 2.data is
            // kept.
            Assert.Equal(1, Clear(DateTime.Now, 1));
            Assert.Equal((false, true), (File.Exists(first), File.Exists(second)));
            // A MaxAmount of 0 still clears the remaining record and returns 1.
            Assert.Equal(1, Clear(DateTime.Now, 0));
            Assert.False(File.Exists(second));
        }

        [Fact]
        public void WhatCannotBeRemovedNowIsRecordedForLater()
        {
            var file = MakeFile("c.data");
            var emptyFolder = IOUtils.PathCombine(_app.Data.Folder, "空夹");
            Directory.CreateDirectory(emptyFolder);
            var fullFolder = Path.GetDirectoryName(MakeFile(Path.Combine("满夹", "d.data")));

            // A removal that succeeds leaves no record.
            _app.Send(new RemoveTempFileOrFolderIfFailWithRecordCommand(RemoveType.File, file));
            _app.Send(new RemoveTempFileOrFolderIfFailWithRecordCommand(RemoveType.Folder, emptyFolder));
            _app.Send(new RemoveTempFileOrFolderIfFailWithRecordCommand(RemoveType.Folder, fullFolder));
            Assert.Equal((false, false, true), (File.Exists(file), Directory.Exists(emptyFolder), Directory.Exists(fullFolder)));

            // 只有删不掉的满文件夹记下了，清理时连同内容删除
            Assert.Equal(1, Clear(DateTime.Now));
            Assert.False(Directory.Exists(fullFolder));
        }
    }
}
