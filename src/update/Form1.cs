/*
 * Runs hidden, keeps a sibling program up to date, then starts it. The program's name comes from
 * the first .ini file in the startup folder. On load, a pending name.zip is unpacked when the ini
 * key newVer is "y". A missing name.exe makes it download the zip and unpack it. When the exe
 * exists, its MD5 is stored, a timer runs, and the exe is launched. On each tick, downNewFile
 * compares that MD5 with the version page, downloads a new zip and sets newVer to "y" when they
 * differ, and the application exits.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Security.Cryptography;
using hangNamespace;


namespace update
{
    public partial class Form1 : Form
    {
        private string[] args = null; //记录命令行参数
        private string iniFileName = null;//记录ini的文件名
        private string iniFileFullPath = null;
        private string exeFileFullPath = null;
        private string zipFileFullPath = null;
        private string thisPath = Application.StartupPath;//记录当前启动路径
        /// <summary>
        /// Stays empty when the exe is missing or hashing fails, so downNewFile then treats any
        /// listed hash as different.
        /// </summary>
        private string fileMD5 = "";//当前执行文件的MD5
        private string newVer;

        public Form1(string[] args)
        {
            InitializeComponent();
            this.args = args;
        }



        /// <summary>
        /// 获取最新文件功能
        /// </summary>
        private void downNewFile()
        {
            try {

                string html = hang.GetHtml("http://www.update-host.example/softwareUpdate/version.html");
                // The page lists entries such as "app=abc123&". With iniFileName "app", the start
                // index falls just past "app=" and the substring runs up to the next '&', giving
                // "abc123". If no '&' follows, Substring throws and the empty catch ends the check
                // without downloading.
                int iniFileMD5Index = html.IndexOf(iniFileName + "=") + iniFileName.Length + 1;
                int iniFileMD5EndIndex = html.IndexOf('&', iniFileMD5Index);
                string iniFileMD5 = html.Substring(iniFileMD5Index, iniFileMD5EndIndex - iniFileMD5Index);
                if (iniFileMD5 != fileMD5)
                {
                    hang.DownloadFile(Path.Combine("http://www.update-host.example/softwareUpdate", iniFileName + ".zip"), Path.Combine(thisPath, iniFileName + ".zip"), downPercentPB, downPercentLb);//下载最新zip文件
                    // Marking newVer "y" is what makes the next Form1_Load unpack this zip, since
                    // nothing here unpacks it.
                    hang.IniWriteValue(iniFileName, "newVer", "y", iniFileFullPath);
                    checkNewVerTimer.Stop();
                }
            }
            catch { }
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            this.Hide();
            this.ShowInTaskbar = false;
            this.WindowState = FormWindowState.Minimized;

            List<string> fl = hang.GetFileName(thisPath, ".ini", "Name");
            // Drops the last four characters, so "app.ini" becomes "app". If no .ini file exists,
            // fl[0] throws.
            this.iniFileName = fl[0].Substring(0, fl[0].Length - 4);
            this.iniFileFullPath = Path.Combine(thisPath, iniFileName + ".ini");
            this.exeFileFullPath = thisPath + "\\" + iniFileName + ".exe";
            this.zipFileFullPath = Path.Combine(thisPath, iniFileName + ".zip");

            newVer = hang.IniReadValue(iniFileName, "newVer", iniFileFullPath);
            if ((File.Exists(zipFileFullPath)) && (newVer == "y"))
            {
                try
                {
                    //不管原文件是否被修改，直接解压
                    hang.UnZip(zipFileFullPath, thisPath, "ZIP_PASSWORD_PLACEHOLDER", true);
                    //更改ini设置为n
                    hang.IniWriteValue(iniFileName, "newVer", "n", iniFileFullPath);
                }
                catch
                {
                    // If unpacking fails, a fresh zip is fetched and unpacked once more. An
                    // exception on this second try is not caught here.
                    downNewFile();
                    hang.UnZip(zipFileFullPath, thisPath, "ZIP_PASSWORD_PLACEHOLDER", true);
                    hang.IniWriteValue(iniFileName, "newVer", "n", iniFileFullPath);
                }

                Application.Exit();
            }
            if (File.Exists(exeFileFullPath))
            {
                try
                {
                    this.fileMD5 = hang.GetMD5HashFromFile(exeFileFullPath);
                }
                catch { }
            }
            else
            {
                //没有下载zip；没有解压；要么被电脑保护，要么就是没有联网；
                downNewFile();
                try
                {
                    hang.UnZip(zipFileFullPath, thisPath, "ZIP_PASSWORD_PLACEHOLDER", true);
                    hang.IniWriteValue(iniFileName, "newVer", "n", iniFileFullPath);
                }
                catch
                {
                    MessageBox.Show("原文件被修改，请更正或连接网络尝试更新！");
                }

                Application.Exit();
                // Application.Exit returns to this method, so this check is what stops the launch
                // below when the exe is still missing.
                if (!File.Exists(exeFileFullPath)) return;
            }

            Thread.Sleep(20);
            this.checkNewVerTimer.Start();
            // Starts the updated program with the "-hangsoftware" argument.
            Process.Start(exeFileFullPath, "-hangsoftware");
        }


        private void checkNewVerTimer_Tick(object sender, EventArgs e)
        {
            try //计时器的主体代码
            {
                string html = hang.GetHtml("http://www.update-host.example/softwareUpdate/version.html");
                html = hang.GetHtml("http://www.update-host.example/softwareUpdate/version.html");
            }
            catch { }
            // Every tick ends the application whether or not a new zip arrived. A downloaded zip
            // is applied through the newVer flag on the next run.
            downNewFile();
            Application.Exit();
        }
    }
}
