/*
 * Writes timestamped text logs into one file per day under a logs folder beside the application,
 * archives earlier days as zip files, and deletes files past a retention period. LoggerHelper is
 * the static entry point: each Write method takes its category's lock, creates a Logger for a
 * string key on first use, caches it in a shared dictionary, and passes the line to it. A Logger
 * owns one append-mode writer for the current day's file. When the date in the computed file name
 * changes, it closes that writer, restarts its archiving thread if the last run has ended, and
 * opens the new day's file. The archiving thread zips every .txt file in its folder except the one
 * in use, then removes old files.
 */
using System;
using System.IO;
using System.Threading;
using ICSharpCode.SharpZipLib.Checksum;
using ICSharpCode.SharpZipLib.Zip;
using System.Collections.Generic;
using System.Collections.Concurrent;

namespace ZalreNex.Utils
{
    /// <summary>
    /// 日志帮助类
    /// 调用函数后会在启动目录下创建目录logs
    /// </summary>
    public static class LoggerHelper
    {
        /// <summary>
        /// Root for all categories; Logger later joins it to folder names with more backslashes, so
        /// paths are Windows-style and may contain doubled separators, which Windows treats as one.
        /// </summary>
        private static String LOGPATH = System.AppDomain.CurrentDomain.BaseDirectory + @"\logs\";// 日志存储路径
        /// <summary>
        /// Read only when a Logger is constructed, so changing it affects loggers created
        /// afterwards and leaves cached ones with the value they started with; zero or less turns
        /// off deletion of expired files.
        /// </summary>
        public static int LOGSAVEDAYS = 180;// 日志文件保存天数
        private static IDictionary<string, Logger> loggers = new ConcurrentDictionary<string, Logger>(); // 用于保存各种不同日志的对象，各类日志用各自的锁，所以须可并发访问

        #region 写日志锁对象
        /// <summary>
        /// One lock per category, so writers of different categories never block each other, while
        /// the lazy create-then-add on the shared dictionary stays serialized for each key, because
        /// every key belongs to exactly one category.
        /// </summary>
        private static Object asynErrorLog = new object();
        private static Object asynOperationLog = new object();
        private static Object asynSystemLog = new object();
        private static Object asynUpgradeLog = new object();
        private static Object asynComLog = new object();
        private static Object asynResumeLog = new object();
        private static Object asynDataSynLog = new object();
        private static Object asynSHUploadLog = new object();
        #endregion

        /// <summary>
        /// 写错误日志
        /// </summary>
        /// <param name="errorLog">错误日志字符串</param>
        public static void WriteErrorLog(string errorLog)
        {
            // Without this lock two first callers could both see the key missing and both call
            // Add, and the second Add would throw for the duplicate key.
            lock (asynErrorLog)
            {
                // The Logger constructor opens today's file and starts an archiving thread, so
                // this runs once per key for the life of the process.
                if (!loggers.ContainsKey(EnumLogType.ErrorLog.ToString()))
                    loggers.Add(EnumLogType.ErrorLog.ToString(), new Logger(LOGPATH, EnumLogType.ErrorLog.ToString(), LOGSAVEDAYS));

                loggers[EnumLogType.ErrorLog.ToString()].WriterLine(errorLog);
            }
        }

        /// <summary>
        /// 错误日志记录
        /// </summary>
        /// <param name="ex">错误对象</param>
        public static void WriteErrorLog(Exception ex)
        {
            // An empty remark makes the message start directly with the exception text, with no
            // leading colon.
            WriteErrorLog(string.Empty, ex);
        }

        /// <summary>
        /// 错误日志记录
        /// </summary>
        /// <param name="remark">错误的位置或简要描述</param>
        /// <param name="ex">错误对象</param>
        public static void WriteErrorLog(string remark, Exception ex)
        {
            lock (asynErrorLog)
            {
                if (!loggers.ContainsKey(EnumLogType.ErrorLog.ToString()))
                    loggers.Add(EnumLogType.ErrorLog.ToString(), new Logger(LOGPATH, EnumLogType.ErrorLog.ToString(), LOGSAVEDAYS));

                // Example: remark "Save" with an inner exception gives "Save:" + inner message +
                // newline + "StackTrace:" + the outer exception's stack trace. Only one level of
                // InnerException is read, and the stack trace always comes from the outer
                // exception.
                string strErrorMes = string.IsNullOrEmpty(remark) ? "" : remark + ":";
                strErrorMes += ex.InnerException != null ? ex.InnerException.Message : ex.Message;
                strErrorMes += Environment.NewLine + "StackTrace:" + ex.StackTrace;
                loggers[EnumLogType.ErrorLog.ToString()].WriterLine(strErrorMes);
            }
        }

        /// <summary>
        /// 写错误日志，存放在LOGPATH下的folder文件夹中
        /// </summary>
        /// <param name="folder">日志子文件夹</param>
        /// <param name="errorLog">错误日志字符串</param>
        public static void WriteErrorLog(string folder, string errorLog)
        {
            lock (asynErrorLog)
            {
                // The key includes the folder so that each subfolder gets its own Logger, and
                // files go under logs\folder\ErrorLog\. These keys cannot collide with the plain
                // "ErrorLog" key used by the overloads without a folder.
                string key = folder + @"\" + EnumLogType.ErrorLog.ToString();
                if (!loggers.ContainsKey(key))
                    loggers.Add(key, new Logger(LOGPATH + folder + @"\", EnumLogType.ErrorLog.ToString(), LOGSAVEDAYS));

                loggers[key].WriterLine(errorLog);
            }
        }

        /// <summary>
        /// 错误日志记录
        /// </summary>
        /// <param name="folder">日志子文件夹</param>
        /// <param name="ex">错误对象</param>
        public static void WriteErrorLog2(string folder, Exception ex)
        {
            // This method has a separate name because an overload WriteErrorLog(string folder,
            // Exception ex) would have the same signature as WriteErrorLog(string remark,
            // Exception ex).
            WriteErrorLog(folder, string.Empty, ex);
        }

        /// <summary>
        /// 错误日志记录
        /// </summary>
        /// <param name="folder">日志子文件夹</param>
        /// <param name="remark">错误的位置或简要描述</param>
        /// <param name="ex">错误对象</param>
        public static void WriteErrorLog(string folder, string remark, Exception ex)
        {
            lock (asynErrorLog)
            {
                // Same message layout as the remark-only overload, but stored under the
                // folder-specific key and directory.
                string key = folder + @"\" + EnumLogType.ErrorLog.ToString();
                if (!loggers.ContainsKey(key))
                    loggers.Add(key, new Logger(LOGPATH + folder + @"\", EnumLogType.ErrorLog.ToString(), LOGSAVEDAYS));

                string strErrorMes = string.IsNullOrEmpty(remark) ? "" : remark + ":";
                strErrorMes += ex.InnerException != null ? ex.InnerException.Message : ex.Message;
                strErrorMes += Environment.NewLine + "StackTrace:" + ex.StackTrace;

                loggers[key].WriterLine(strErrorMes);
            }
        }

        /// <summary>
        /// 写操作日志
        /// </summary>
        /// <param name="operationLog">操作日志字符串</param>
        public static void WriteOperationLog(string operationLog)
        {
            // Operation, system, upgrade, data-sync and upload logs all follow the same pattern:
            // lazily create under the category lock, then write. Each one lands in logs\<category
            // name>\.
            lock (asynOperationLog)
            {
                if (!loggers.ContainsKey(EnumLogType.OperationLog.ToString()))
                    loggers.Add(EnumLogType.OperationLog.ToString(), new Logger(LOGPATH,
                        EnumLogType.OperationLog.ToString(), LOGSAVEDAYS));

                loggers[EnumLogType.OperationLog.ToString()].WriterLine(operationLog);
            }
        }

        /// <summary>
        /// 写系统日志
        /// </summary>
        /// <param name="systemLog">系统日志字符串</param>
        public static void WriteSystemLog(string systemLog)
        {
            lock (asynSystemLog)
            {
                if (!loggers.ContainsKey(EnumLogType.SystemLog.ToString()))
                    loggers.Add(EnumLogType.SystemLog.ToString(), new Logger(LOGPATH,
                        EnumLogType.SystemLog.ToString(), LOGSAVEDAYS));

                loggers[EnumLogType.SystemLog.ToString()].WriterLine(systemLog);
            }
        }

        /// <summary>
        /// 写升级日志
        /// </summary>
        /// <param name="upgradeLog">升级日志字符串</param>
        public static void WriteUpgradeLog(string upgradeLog)
        {
            lock (asynUpgradeLog)
            {
                if (!loggers.ContainsKey(EnumLogType.UpgradeLog.ToString()))
                    loggers.Add(EnumLogType.UpgradeLog.ToString(), new Logger(LOGPATH,
                        EnumLogType.UpgradeLog.ToString(), LOGSAVEDAYS));

                loggers[EnumLogType.UpgradeLog.ToString()].WriterLine(upgradeLog);
            }
        }

        /// <summary>
        /// 写通道通讯日志，每个通道一个文件夹
        /// </summary>
        /// <param name="channelId">通道编号</param>
        /// <param name="comLogStr">通讯日志字符串</param>
        public static void WriteComLog(int channelId, string comLogStr)
        {
            lock (asynComLog)
            {
                // The key is just the channel number, and the Logger root is logs\ComLog, so
                // channel 3 writes to logs\ComLog\3\<yyyyMMdd>.txt.
                if (!loggers.ContainsKey(channelId.ToString()))
                    loggers.Add(channelId.ToString(), new Logger(LOGPATH + EnumLogType.ComLog.ToString(),
                        channelId.ToString(), LOGSAVEDAYS));

                loggers[channelId.ToString()].WriterLine(comLogStr);
            }
        }

        /// <summary>
        /// 记录数据恢复日志
        /// </summary>
        /// <param name="resumeLog">数据恢复日志字符串</param>
        public static void WriteResumeLog(string resumeLog)
        {
            lock (asynResumeLog)
            {
                // Resume entries are stored under the OtherLog category name, so they land in
                // logs\OtherLog\ rather than a folder named after resume.
                if (!loggers.ContainsKey(EnumLogType.OtherLog.ToString()))
                    loggers.Add(EnumLogType.OtherLog.ToString(), new Logger(LOGPATH,
                        EnumLogType.OtherLog.ToString(), LOGSAVEDAYS));

                loggers[EnumLogType.OtherLog.ToString()].WriterLine(resumeLog);
            }
        }

        /// <summary>
        /// 写DATASYN数据同步日志
        /// </summary>
        /// <param name="log">同步日志字符串</param>
        public static void WriteDataSynLog(string log)
        {
            lock (asynDataSynLog)
            {
                if (!loggers.ContainsKey(EnumLogType.DataSynLog.ToString()))
                    loggers.Add(EnumLogType.DataSynLog.ToString(), new Logger(LOGPATH,
                        EnumLogType.DataSynLog.ToString(), LOGSAVEDAYS));

                loggers[EnumLogType.DataSynLog.ToString()].WriterLine(log);
            }
        }

        /// <summary>
        /// 写DATASYN数据同步日志，存放在LOGPATH下的folder文件夹中
        /// </summary>
        /// <param name="folder">日志子文件夹</param>
        /// <param name="log">同步日志字符串</param>
        public static void WriteDataSynLog(string folder,string log)
        {
            lock (asynDataSynLog)
            {
                // The key includes the folder so that each subfolder has its own data-sync Logger,
                // writing to logs\folder\DataSynLog\.
                string key = folder + @"\" + EnumLogType.DataSynLog.ToString();
                if (!loggers.ContainsKey(key))
                    loggers.Add(key, new Logger(LOGPATH + folder + @"\",
                        EnumLogType.DataSynLog.ToString(), LOGSAVEDAYS));

                loggers[key].WriterLine(log);
            }
        }

        /// <summary>
        /// 写上传日志
        /// </summary>
        /// <param name="log">上传日志字符串</param>
        public static void WriteSHUploadLog(string log)
        {
            lock (asynSHUploadLog)
            {
                if (!loggers.ContainsKey(EnumLogType.SHUploadLog.ToString()))
                    loggers.Add(EnumLogType.SHUploadLog.ToString(), new Logger(LOGPATH,
                        EnumLogType.SHUploadLog.ToString(), LOGSAVEDAYS));

                loggers[EnumLogType.SHUploadLog.ToString()].WriterLine(log);
            }
        }
    }

    /// <summary>
    /// 日志实体类
    /// </summary>
    internal class Logger
    {
        private StreamWriter sw;
        private String filePath;
        /// <summary>
        /// Guards the writer and the rollover check inside WriterLine, independently of the
        /// category lock held by LoggerHelper.
        /// </summary>
        private object myLock = new object();
        private string logFolderName = "";
        private string logPathName = "";
        /// <summary>
        /// Created with default settings, so it is a foreground thread and can keep the process
        /// running until its archiving pass ends.
        /// </summary>
        private Thread compressFileThread = null;
        private int saveDays = 0;

        /// <summary>
        /// 在启动目录下创建日志
        /// </summary>
        /// <param name="folderName">日志文件夹名称</param>
        /// <param name="saveLogDays">日志保存天数</param>
        public Logger(string folderName, int saveLogDays)
        {
            // The writer is opened before the archiving thread starts, so CompressFile can read
            // filePath and skip the file currently in use.
            this.logPathName = AppDomain.CurrentDomain.BaseDirectory;
            this.logFolderName = folderName;
            this.saveDays = saveLogDays;
            this.CreateStreamWriter();

            // Each new Logger starts an archiving pass at once, so earlier days' files left from
            // previous runs are zipped on first use.
            compressFileThread = new Thread(CompressFile);
            compressFileThread.Start();
        }

        /// <summary>
        /// 在指定路径下创建日志
        /// </summary>
        /// <param name="path">日志根路径</param>
        /// <param name="folderName">日志文件夹名称</param>
        /// <param name="saveLogDays">日志保存天数</param>
        public Logger(string path, string folderName, int saveLogDays)
        {
            this.logPathName = path;
            this.logFolderName = folderName;
            this.saveDays = saveLogDays;

            this.CreateStreamWriter();

            compressFileThread = new Thread(CompressFile);
            compressFileThread.Start();
        }

        /// <summary>
        /// 创建日志文件
        /// </summary>
        private void CreateStreamWriter()
        {
            // filePath records the name the writer was opened for. WriterLine compares it with the
            // current date's name to detect the day change.
            this.filePath = GetFileName(DateTime.Now);
            try
            {
                // Opens in append mode, so restarting the process continues the same day's file. A
                // failure is swallowed and leaves sw as it was, so later writes fail silently
                // inside WriterLine's catch.
                this.sw = new StreamWriter(this.filePath, true);
                this.sw.AutoFlush = true;
            }
            catch
            {
            }
        }

        /// <summary>
        /// 获取文件名称:时间
        /// </summary>
        /// <param name="dt">日志时间</param>
        /// <returns>日志文件路径</returns>
        private string GetFileName(DateTime dt)
        {
            string date = dt.ToString("yyyyMMdd");
            // Example: logPathName "...\logs\" and folder "ErrorLog" give
            // "...\logs\\ErrorLog\yyyyMMdd.txt". The directory is created on every call if
            // missing, so deleting the folder while running does not stop logging.
            string path = this.logPathName + @"\" + this.logFolderName + @"\" + date + ".txt";

            string dir = Path.GetDirectoryName(path);
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }

            return path;
        }

        /// <summary>
        /// 写日志
        /// </summary>
        /// <param name="logContent">日志内容</param>
        public void WriterLine(string logContent)
        {
            // The file name is recomputed on every write, which is what drives the daily rollover,
            // with no timer involved.
            lock (myLock)
            {
                var dt = DateTime.Now;
                var filePath = GetFileName(dt);
                // This is true for the first write after midnight, when the yyyyMMdd part no
                // longer matches the open file.
                if (this.filePath != filePath)
                {
                    this.CloseStreamWriter();
                    // If the previous archiving pass is still running, no new one is started, so
                    // the file just closed is only zipped by a later pass.
                    if (compressFileThread.ThreadState == ThreadState.Stopped)
                    {
                        compressFileThread = new Thread(CompressFile);
                        compressFileThread.Start();
                    }
                    this.CreateStreamWriter();
                }

                try
                {
                    // The timestamp comes from the same DateTime used to choose the file, so a
                    // line never carries a date different from its file name.
                    logContent = dt.ToString("yyyy-MM-dd HH:mm:ss.fff") + "\t" + logContent;
                    this.sw.WriteLine(logContent);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// 关闭日志文件
        /// </summary>
        private void CloseStreamWriter()
        {
            try
            {
                if (this.sw != null)
                    this.sw.Close();
            }
            catch
            {
            }
        }

        /// <summary>
        /// 析构函数
        /// </summary>
        ~Logger()
        {
            try
            {
                // Releases the file handle if the Logger is collected. Loggers cached by
                // LoggerHelper stay referenced, so this mainly matters for loggers created
                // elsewhere.
                if (this.sw != null)
                    this.sw.Close();
            }
            catch
            {
            }
        }

        ////////////////////////////daemon方法///////////////////////////////////////////
        /// <summary>
        /// 删除超过保存天数的文件
        /// </summary>
        /// <param name="files">日志目录下的文件</param>
        private void DelExpiredFile(FileInfo[] files)
        {
            // The files array is taken before zipping. Entries for .txt files already moved into
            // archives point to missing paths, and File.Delete does nothing for a path that does
            // not exist.
            DateTime dtNow = DateTime.Now;
            foreach (FileInfo f in files)
            {
                DateTime filetime = f.CreationTime;
                try
                {
                    // Files whose creation time is later than now, such as after a clock change,
                    // are skipped.
                    if (dtNow >= filetime)
                    {
                        // The added day counts partial days as a whole day. With saveDays 180, a
                        // file created 179.5 days ago gives 180.5, which is over 180, so it is
                        // deleted; one created exactly 179 days ago gives 180 and is kept.
                        double iDiffDay = TimeDiffOfDays(dtNow, filetime) + 1;
                        if (iDiffDay > this.saveDays)
                        {
                            File.Delete(f.FullName);
                        }
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// 计算两个时间相差的天数
        /// </summary>
        /// <param name="DateTime1"></param>
        /// <param name="DateTime2"></param>
        /// <returns></returns>
        private double TimeDiffOfDays(DateTime DateTime1, DateTime DateTime2)
        {
            // Converting both tick counts to TimeSpans and subtracting gives the interval.
            // Duration then makes it non-negative, so the argument order does not matter, and
            // TotalDays keeps the fraction.
            TimeSpan ts1 = new TimeSpan(DateTime1.Ticks);
            TimeSpan ts2 = new TimeSpan(DateTime2.Ticks);
            TimeSpan ts = ts1.Subtract(ts2);

            ts = ts.Duration();
            return ts.TotalDays;
        }

        /// <summary>
        /// 后台压缩日志文件
        /// </summary>
        private void CompressFile()
        {
            // The short delay happens before the folder is listed. The call does not block the
            // constructor because it runs on the archiving thread.
            Thread.Sleep(1000);

            string strDefaultPath = this.logPathName + @"\" + this.logFolderName + @"\";
            if (!Directory.Exists(strDefaultPath))
            {
                Directory.CreateDirectory(strDefaultPath);
            }

            DirectoryInfo diD = new DirectoryInfo(strDefaultPath);
            // The listing includes .zip files from earlier passes. They are not zipped again, but
            // they are checked for expiry below.
            FileInfo[] files = diD.GetFiles();

            if (files == null || files.Length == 0)
                return;
            foreach (FileInfo file in files)
            {
                try
                {
                    // The match on a name ending in TXT ignores case. The comparison with the
                    // current filePath keeps the open, appended file from being moved. A failure
                    // on one file is swallowed so the rest are still processed.
                    if (file.FullName.ToUpper().EndsWith("TXT") &&
                        !(Path.GetFullPath(this.filePath).ToUpper().Equals(file.FullName.ToUpper())))
                    {
                        ZipFile(file.FullName);
                    }
                }
                catch
                {
                }
            }

            // Expiry runs only after zipping and only for a positive retention, so LOGSAVEDAYS of
            // zero keeps every file.
            if (this.saveDays > 0)
                DelExpiredFile(files);
        }

        /// <summary>
        /// 压缩（适用于目录下只有一个文件）
        /// </summary>
        /// <param name="strPath">需压缩的文件路径</param>
        private void ZipFile(string strPath)
        {
            //检查文件是否存在。
            if (File.Exists(strPath))
            {
                try
                {
                    //获取文件名
                    string strFileName = System.IO.Path.GetFileNameWithoutExtension(strPath);
                    // Example: "...\ErrorLog\D.txt" gives temporary folder "...\ErrorLog\D", inner
                    // file "...\ErrorLog\D\D.txt" and archive "...\ErrorLog\D.zip".
                    string strFilePath = System.IO.Path.GetDirectoryName(strPath);
                    //定义压缩的文件夹
                    string strTempPath = strFilePath + "\\" + strFileName;
                    //定义压缩的文件夹里的文件
                    string strTempFilePath = strTempPath + "\\" + strFileName + ".txt";

                    //如果存在将文件先剪切到指定文件夹里
                    if (Directory.Exists(strTempPath))
                    {
                        // Any leftover temporary folder is removed with its contents first, so the
                        // archive contains only the file moved in here.
                        Directory.Delete(strTempPath, true);
                        Directory.CreateDirectory(strTempPath);
                    }
                    else
                    {
                        Directory.CreateDirectory(strTempPath);
                    }
                    // The source file is moved rather than copied, so after this step the original
                    // .txt no longer exists outside the temporary folder.
                    if (System.IO.File.Exists(strTempFilePath))
                    {
                        File.Delete(strTempFilePath);
                        File.Move(strPath, strTempFilePath);
                    }
                    else
                    {
                        File.Move(strPath, strTempFilePath);
                    }

                    //定义压缩包名和路径

                    string strZipFileName = strTempPath + ".zip";

                    //开始压缩
                    string strFile = strTempPath + "\\";
                    // File.Create overwrites an existing zip with the same name, so archiving a
                    // day twice replaces the earlier archive.
                    ZipOutputStream s = new ZipOutputStream(File.Create(strZipFileName));
                    //压缩质量和压缩速度的平衡点
                    s.SetLevel(6);
                    //压缩文件目录
                    zip(strFile, s, strFile);

                    //最后删除临时文件夹
                    if (Directory.Exists(strTempPath) && File.Exists(strZipFileName))
                    {
                        // The temporary folder, including the moved .txt, is removed only when the
                        // zip file exists, so the entries already written to the stream are the
                        // only remaining copy of the log.
                        Directory.Delete(strTempPath, true);
                    }

                    // Finish writes the zip directory; without it the archive would not be
                    // readable.
                    s.Finish();
                    s.Close();
                }
                catch (Exception e)
                {
                    // The rethrown exception carries only the message and loses the original type
                    // and stack. CompressFile catches it for each file.
                    throw new Exception(e.Message);
                }
            }
        }
        /// <summary>
        /// 递归压缩文件
        /// </summary>
        /// <param name="strFile">待压缩的文件或文件夹</param>
        /// <param name="s">用于压缩文件的 ZipOutputStream 对象</param>
        /// <param name="staticFile">压缩根目录，用于计算压缩包内的相对路径</param>
        private void zip(string strFile, ZipOutputStream s, string staticFile)
        {
            // A trailing separator is ensured so that GetFileSystemEntries returns full paths
            // under this folder, whether the caller passed one or not.
            if (strFile[strFile.Length - 1] != Path.DirectorySeparatorChar)
                strFile += Path.DirectorySeparatorChar;
            Crc32 crc = new Crc32();
            // Subfolders are zipped recursively with the same staticFile, so their entries keep
            // paths relative to the archive root.
            string[] filenames = Directory.GetFileSystemEntries(strFile);
            try
            {
                foreach (string file in filenames)
                {
                    if (Directory.Exists(file))
                    {
                        zip(file, s, staticFile);
                    }
                    else // 否则直接压缩文件
                    {
                        //打开压缩文件
                        FileStream fs = File.OpenRead(file);

                        // Each file is read into one buffer of its full length, so the CRC and the
                        // size can be set on the entry before its data is written.
                        byte[] buffer = new byte[fs.Length];
                        fs.Read(buffer, 0, buffer.Length);
                        // staticFile ends with a backslash, so this takes the part of the path
                        // after the root. For root "...\D\" and file "...\D\D.txt" the entry name
                        // is "D.txt".
                        string tempfile = file.Substring(staticFile.LastIndexOf("\\") + 1);

                        // One Crc32 instance is reused across files, so it must be reset before
                        // each file to compute that file's checksum.
                        crc.Reset();
                        crc.Update(buffer);
                        ZipEntry entry = new ZipEntry(tempfile)
                        {
                            DateTime = DateTime.Now,
                            Size = fs.Length,
                            Crc = crc.Value
                        };
                        fs.Close();
                        s.PutNextEntry(entry);
                        s.Write(buffer, 0, buffer.Length);
                    }
                }
            }
            catch (Exception e)
            {
                // Like ZipFile, this wraps any error in a new exception that keeps only the
                // message, which ends the whole archive for this file.
                throw new Exception(e.Message);
            }
        }
    }
}
