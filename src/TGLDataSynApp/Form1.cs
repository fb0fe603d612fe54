/*
 * Runs the background data synchronization. The constructor removes the autostart registry entry,
 * then starts SynHelper and SHUploadHelper. Form1_Load hides the form, so the process keeps
 * running with no visible window. Errors from the registry and from startup are logged and not
 * rethrown.
 */
using System;
using System.Windows.Forms;
using ZalreNex.Utils;
using TGLDataSynTool;

namespace TGLDataSynApp
{
    public partial class Form1 : Form
    {
        public Form1()
        {
            InitializeComponent();
            this.Text = string.Format("ABC库数据同步{0} 发布日期：{1}", CacheData.Version, CacheData.PublishDate);
            try
            {
                // AutoStart catches its own errors, so only a failure in the helpers reaches the
                // catch below; if SynHelper.Start throws, SHUploadHelper is never started.
                AutoStart(false);
                SynHelper.Start();
                SHUploadHelper.Start();
            }
            catch (Exception ex)
            {
                LoggerHelper.WriteErrorLog(ex);
            }
        }

        /// <summary>
        /// 开机启动
        /// </summary>
        /// <param name="isAuto"></param>
        public static void AutoStart(bool isAuto)
        {
            try
            {
                if (isAuto)
                {
                    Microsoft.Win32.RegistryKey LocalMachine = Microsoft.Win32.Registry.LocalMachine;
                    // CreateSubKey opens the Run key for writing, creating it if absent; writing
                    // under LocalMachine usually needs administrator rights, and a refusal is only
                    // logged.
                    Microsoft.Win32.RegistryKey runs = LocalMachine.CreateSubKey(
                        @"SOFTWARE\Microsoft\Windows\CurrentVersion\Run");
                    runs.SetValue("ABC库数据同步", Application.ExecutablePath);
                    runs.Close();
                    LocalMachine.Close();
                }
                else
                {
                    Microsoft.Win32.RegistryKey LocalMachine = Microsoft.Win32.Registry.LocalMachine;
                    Microsoft.Win32.RegistryKey runs = LocalMachine.CreateSubKey(
                        @"SOFTWARE\Microsoft\Windows\CurrentVersion\Run");
                    // The false argument means a value that is already absent raises no error.
                    runs.DeleteValue("ABC库数据同步", false);
                    runs.Close();
                    LocalMachine.Close();
                }
            }
            catch (Exception ex)
            {
                LoggerHelper.WriteErrorLog(ex);
            }
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            // Together with the minimized, no-taskbar settings in the designer, this keeps the
            // window out of sight.
            this.Hide();
        }
    }
}
