/*
 * Exercises LoggerHelper's file layout under the app base directory: logs/type/yyyyMMdd.txt for
 * plain writes and logs/folder/type/yyyyMMdd.txt for folder overloads, plus zipping of older day
 * files. Files are opened with FileShare.ReadWrite so reading works while the logger may still
 * hold them.
 */
using System;
using System.IO;
using System.Threading;
using Xunit;
using ZalreNex.Utils;

namespace TGLDataSyn.Tests
{
    public class LoggerHelperTests
    {
        [Fact]
        public void WriteLandsInTodaysFileAndOlderFilesGetZipped()
        {
            string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "logs", "OperationLog");
            Directory.CreateDirectory(dir);
            // Removing an earlier run's zip ensures the assertion sees one made now. The planted
            // old-day file is what should get zipped.
            File.Delete(Path.Combine(dir, "20200101.zip"));
            File.WriteAllText(Path.Combine(dir, "20200101.txt"), "old");

            // A single write is what triggers zipping of older .txt files in that folder.
            LoggerHelper.WriteOperationLog("操作日志测试");

            string today = Path.Combine(dir, DateTime.Now.ToString("yyyyMMdd") + ".txt");
            // Polls up to 50 × 200 ms, about 10 s, because the zip appears asynchronously.
            for (int i = 0; i < 50 && !File.Exists(Path.Combine(dir, "20200101.zip")); i++)
                Thread.Sleep(200);
            Assert.True(File.Exists(Path.Combine(dir, "20200101.zip")));
            // The source text file is removed once zipped.
            Assert.False(File.Exists(Path.Combine(dir, "20200101.txt")));
            using (var reader = new StreamReader(new FileStream(today, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                Assert.Contains("操作日志测试", reader.ReadToEnd());
        }

        [Fact]
        public void FolderLogsGoToTheirOwnFolder()
        {
            // A fresh GUID mark keeps text left by earlier runs from satisfying Contains.
            string mark = Guid.NewGuid().ToString("N");
            LoggerHelper.WriteErrorLog("错误");
            LoggerHelper.WriteErrorLog("FolderA", "错误A" + mark);
            // The assertion below shows the exception overload writes the message, a colon, then
            // the exception's message.
            LoggerHelper.WriteErrorLog("FolderB", "错误B", new Exception(mark));
            // The folder-less calls are not read back; only the folder variants are checked.
            LoggerHelper.WriteDataSynLog("同步");
            LoggerHelper.WriteDataSynLog("FolderA", "同步A" + mark);

            Assert.Contains("错误A" + mark, Read("FolderA", "ErrorLog"));
            Assert.Contains("错误B:" + mark, Read("FolderB", "ErrorLog"));
            Assert.Contains("同步A" + mark, Read("FolderA", "DataSynLog"));
        }

        private static string Read(string folder, string type)
        {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "logs", folder, type, DateTime.Now.ToString("yyyyMMdd") + ".txt");
            using (var reader = new StreamReader(new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                return reader.ReadToEnd();
        }
    }
}
