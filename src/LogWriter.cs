/*
 * Appends a formatted record of an exception to a per-day log file in a ViceErrLog folder beside
 * the executable. Writes are serialized by a static lock. Every failure inside logging is
 * swallowed, so callers such as catch blocks never get a second exception from it.
 */
using System;
using System.Text;
using System.IO;
using System.Windows.Forms;

namespace ViceDisplay
{
    public static class LogWriter
    {
        /// <summary>
        /// Serializes writers in this process so records from different threads do not interleave
        /// in the file.
        /// </summary>
        private static object lockFlag = new object();

        /// <summary>
        /// 写错误日志
        /// </summary>
        /// <param name="ex">要写入的内容</param>
        public static void WriteErrLog(Exception ex)
        {
            // A null exception writes nothing.
            if (ex != null)
            {
                lock (lockFlag)
                {
                    FileStream fileStream = null;
                    try
                    {
                        string logPath = Path.Combine(Application.StartupPath, "ViceErrLog");

                        // One file per day, named from the current local date as yyyyMMdd plus
                        // .log, so a new file starts when the date changes.
                        string logFile = Path.Combine(logPath, DateTime.Now.ToString("yyyyMMdd") + ".log");//每天的记录一个日志文件

                        if (!Directory.Exists(logPath))
                        {
                            Directory.CreateDirectory(logPath);//创建文件夹
                        }
                        if (!File.Exists(logFile))
                        {
                            fileStream = File.Create(logFile);//创建文件
                        }
                        else
                        {
                            // Resets attributes such as read-only before opening; Append mode
                            // positions the stream at the end of the existing file.
                            File.SetAttributes(logFile, FileAttributes.Normal);
                            fileStream = File.Open(logFile, FileMode.Append);
                        }
                        if (fileStream != null)
                        {
                            StringBuilder logText = new StringBuilder();
                            // Record layout is a timestamp with milliseconds, the exception type,
                            // the message, the failing method name and the stack trace, each under
                            // its own heading; a missing part leaves its heading with an empty
                            // body.
                            logText.Append("出现时间：\r\n");
                            logText.Append(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss fff"));
                            logText.Append("\r\n异常类型：\r\n");
                            logText.Append(ex.GetType().ToString());
                            logText.Append("\r\n异常信息：\r\n");
                            if (!string.IsNullOrEmpty(ex.Message))
                            {
                                logText.Append(ex.Message);
                            }
                            logText.Append("\r\n异常方法：\r\n");
                            if (ex.TargetSite != null && !string.IsNullOrEmpty(ex.TargetSite.Name))
                            {
                                logText.Append(ex.TargetSite.Name);
                            }
                            logText.Append("\r\n异常堆栈：\r\n");
                            if (!string.IsNullOrEmpty(ex.StackTrace))
                            {
                                logText.Append(ex.StackTrace);
                            }

                            // Only one level of InnerException is written; exceptions nested
                            // deeper are not recorded.
                            if (ex.InnerException != null)
                            {
                                logText.Append("\r\n\r\nInnerException异常信息：\r\n");
                                if (!string.IsNullOrEmpty(ex.InnerException.Message))
                                {
                                    logText.Append(ex.InnerException.Message);
                                }
                                logText.Append("\r\nInnerException异常方法：\r\n");
                                if (ex.InnerException.TargetSite != null && !string.IsNullOrEmpty(ex.InnerException.TargetSite.Name))
                                {
                                    logText.Append(ex.InnerException.TargetSite.Name);
                                }
                                logText.Append("\r\nInnerException异常堆栈：\r\n");
                                if (!string.IsNullOrEmpty(ex.InnerException.StackTrace))
                                {
                                    logText.Append(ex.InnerException.StackTrace);
                                }
                            }


                            // A dashed line and a blank line separate consecutive records in the
                            // same file.
                            logText.Append("\r\n--------------------------------------------------------------------\r\n\r\n");
                            // Encoded as UTF-8 so the non-ASCII headings are written intact.
                            byte[] logBytes = Encoding.UTF8.GetBytes(logText.ToString());//将文本转换为字节数组
                            fileStream.Write(logBytes, 0, logBytes.Length);//向文保中写入内容
                            fileStream.Flush();
                        }
                    }
                    catch (Exception)
                    {
                    }
                    finally
                    {
                        // Closing runs even when building or writing the record failed, releasing
                        // the file handle for the next call.
                        try
                        {
                            if (fileStream != null)
                            {
                                fileStream.Close();
                                fileStream.Dispose();
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
        }
    }
}
