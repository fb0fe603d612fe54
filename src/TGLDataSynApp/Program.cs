/*
 * Entry point that gates startup before opening Form1. Unless the system configuration allows
 * multiple processes, a second copy shows a message and quits. A license check then runs: a status
 * of 0 shows the returned text and exits, and any other status runs Form1 as the message loop.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using Microsoft.Win32;
using ZalreNex.License.Core.Helper;
using TGLDataSynTool;

namespace TGLDataSynApp
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            SysConfig config = ConfigHelper.GetSysConfig();
            if (!config.MultiProcess)
            {
                // Only reached when MultiProcess is false, so enabling it skips the duplicate
                // check entirely.
                if (IsProcessExist())
                {
                    MessageBox.Show("ABC库数据同步软件已经运行，不能重复打开！");
                    return;
                }
            }

            LicenseCheckHelper lc = new LicenseCheckHelper();
            int iStatus = 0;
            string[] strDecrypteds = null;
            // CheckLicense fills iStatus and strDecrypteds through ref; on a status of 0 its
            // returned string is displayed as the reason.
            string invalidDate = lc.CheckLicense(ref iStatus, ref strDecrypteds, "数据同步接口工具", "", "");
            if (iStatus == 0)
            {
                MessageBox.Show(invalidDate + " 请与思伟客服人员联系，谢谢！");
                Environment.Exit(0);
            }
            else
            {
                Application.Run(new Form1());
            }
        }

        static void registForm_SerialNumberBayed(object sender, EventArgs e)
        {
            MessageBox.Show("请与开发人员联系，谢谢！");
        }

        /// <summary> 
        /// 如果进程存在则返回true，反之返回false 
        /// </summary> 
        /// <param name="proName">进程名称</param> 
        /// <returns> true : false</returns> 
        private static bool IsExistProcess(string proName)
        {
            try
            {
                Process[] myproc = Process.GetProcessesByName(proName);
                // The running process is itself one match, so fewer than two means no other copy:
                // one instance gives false, a second launch sees two and gives true.
                if (myproc == null || myproc.Length < 2)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch
            {
                // Any failure to list processes is treated as no other copy, so startup continues.
                return false;
            }
        }

        private static bool IsProcessExist()
        {
            // Each of the four names is checked separately, and any one match counts as a
            // duplicate.
            return IsExistProcess("ABC库数据同步") || IsExistProcess("ABC库数据同步.exe") || IsExistProcess("TGLDataSynApp") || IsExistProcess("TGLDataSynApp.exe");
        }
    }
}
