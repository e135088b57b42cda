/*
 * Runs the update window. The constructor decrypts its first command-line argument into a download
 * URL, a manual download URL, release notes and a home page URL separated by '^'. On load a pool
 * thread starts a download through the XL functions into Update.zip in the startup folder, while a
 * 500 ms timer polls progress on the UI thread. When the task reports completion the timer stops,
 * and GetZip unpacks the archive over the startup folder, deletes it, waits three seconds, starts
 * the main executable and closes the form. Closing stops and deletes the task and exits the
 * process, removing partial files unless the download finished.
 */
using Update.Comm;
using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace Update
{
    public partial class FrmMain : Form
    {
        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();
        [DllImport("user32.dll")]
        public static extern bool SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);

        private string GwUrl = string.Empty;
        private string DownUrl = string.Empty;
        private string SdDownUrl = string.Empty;//手动下载地址
        string DownFile = Application.StartupPath + @"\Update.zip";
        /// <summary>
        /// Stays zero if initialization fails; the timer and the closing handler pass it to the XL
        /// functions either way.
        /// </summary>
        private IntPtr xlHandle;
        /// <summary>
        /// One info object is reused for every poll of the task.
        /// </summary>
        XL.DownTaskInfo info = new XL.DownTaskInfo();
        /// <summary>
        /// Set once the download completes; it keeps FrmMain_FormClosing from deleting Update.zip
        /// and its .td side files.
        /// </summary>
        private bool IsOkDown;
        public FrmMain(string[] args)
        {
            InitializeComponent();
            SetStyles();
            CreateHandle();
            if (args.Length == 0)
            {
                MessageBox.Show("我只是更新程序，不要乱点我！");
                Application.Exit();
                return;
            }
            // The argument must decrypt to at least four '^'-separated parts; a null result or a
            // shorter array throws here, in the constructor.
            string[] strs = CryptoHelper.Decrypt(args[0]).Split('^');
            DownUrl = strs[0];
            SdDownUrl = strs[1];
            txtUpdate.Text = strs[2];
            GwUrl = strs[3];
        }
        /// <summary>
        /// 设置绘制属性,实例化属性
        /// </summary>
        void SetStyles()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer, true);
            UpdateStyles();
            this.AutoScaleMode = AutoScaleMode.None;
        }
        //窗体拖动事件
        private void FrmMain_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                ReleaseCapture();
                // 0xA1 is WM_NCLBUTTONDOWN and 2 is HTCAPTION: after mouse capture is released,
                // the form is told its caption was pressed, so Windows drags the borderless
                // window.
                SendMessage(Handle, 0xA1, 2, 0);
            }
        }

        private void FrmMain_Load(object sender, EventArgs e)
        {
            // Down sleeps and calls into the download engine, so it runs on a pool thread and
            // reaches controls only through Invoke.
            ThreadPool.QueueUserWorkItem(s =>
            {
                Down();
            });
        }

        /// <summary>
        /// 开始下载软件
        /// </summary>
        private void Down()
        {
            try
            {
                MethodInvoker refresh = () =>
                {
                    timDownTime.Start();
                    txtUpdate.AppendText("\r\n一秒后开始下载，初始化下载引擎中！");
                };
                // Starting the timer through Invoke keeps its Tick handler on the UI thread.
                Invoke(refresh);
                Thread.Sleep(1000);
                if (XL.XL_Init())
                {
                    string filename = System.IO.Path.GetFileName(DownFile);//获取指定路径的文件名和扩展名
                    string folderpath = System.IO.Path.GetDirectoryName(DownFile);//获取指定路径的字符串的目录信息。
                    XL.DownTaskParam param = new XL.DownTaskParam { IsResume = 1, szTaskUrl = DownUrl, szFilename = filename, szSavePath = folderpath };
                    xlHandle = XL.XL_CreateTask(param);
                    XL.XL_StartTask(xlHandle);
                }
                else
                    MessageBox.Show("XL_Init初始化失败，请手动下载更新解压覆盖");
            }
            catch (Exception ex)
            {
                MessageBox.Show("下载失败，请手动下载更新解压覆盖。错误信息：" + ex.ToString());
            }
        }

        private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs on every close, including the one GetZip triggers after a successful update.
            XL.XL_StopTask(xlHandle);
            XL.XL_DeleteTask(xlHandle);
            XL.XL_UnInit();
            if (!IsOkDown)
            {
                System.IO.File.Delete(DownFile);
                System.IO.File.Delete(DownFile + ".td");
                System.IO.File.Delete(DownFile + ".td.cfg");
            }
            // Environment.Exit ends the process at once, so background pool work does not keep it
            // alive.
            Environment.Exit(Environment.ExitCode);
        }

        private void timDownTime_Tick(object sender, EventArgs e)
        {
            try
            {
                XL.XL_QueryTaskInfoEx(xlHandle, info);
                // pbDown.Maximum is 120; a value above that or below zero makes the setter throw,
                // and the catch stops the timer.
                pbDown.Value = (int)(info.fPercent * 100);
                lblMsg.Tag = pbDown.Value;
                lblMsg.Text = string.Format("{0} / {1}", GetHumanReadableFileSize(Math.Abs(info.nTotalDownload)), GetHumanReadableFileSize(Math.Abs(info.nTotalSize)));
                // lblKbS.Tag holds the format "{0} / S"; a speed of 2048 fills it as "2 Kb / S".
                lblKbS.Text = string.Format(lblKbS.Tag.ToString(), GetHumanReadableFileSize(info.nSpeed));
                if (info.stat == XL.DOWN_TASK_STATUS.TSC_COMPLETE)
                {
                    IsOkDown = true;
                    lblMsg.Text = "下载完成";
                    lblKbS.Text = string.Format(lblKbS.Tag.ToString(), "- KB");
                    XL.XL_DeleteTask(xlHandle);
                    XL.XL_UnInit();
                    lblMsg.Text = "解压中...";
                    // Extraction runs on a pool thread so the window keeps repainting, and the
                    // timer stops right after so this branch runs only once.
                    ThreadPool.QueueUserWorkItem(s =>
                    {
                        GetZip();
                    });
                    timDownTime.Stop();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                this.timDownTime.Stop();
            }
        }

        /// <summary>
        /// 解压替换文件
        /// </summary>
        private void GetZip()
        {
            Thread.Sleep(800);
            // Extracts straight into the startup folder, overwriting the program's files with
            // those in the update.
            var results = Tool7Zip.UnCompress7zZip(DownFile, Application.StartupPath, "");//解压下载的文件
            if (results == UnCompressResults.Success)
            {
                IsOkDown = true;
                System.IO.File.Delete(DownFile);
                // This runs on a pool thread, so labels, the bar and the text box are changed only
                // through Invoke.
                MethodInvoker refresh = () =>
                {
                    lblKbS.Text = string.Format(lblKbS.Tag.ToString(), "- KB");
                    pbDown.Value = pbDown.Maximum;
                    txtUpdate.AppendText("\r\n更新完成，3秒后重启黑科云！");
                };
                Invoke(refresh);
                Thread.Sleep(3000);
                // Starts the main program from the startup folder, then closes the form on the UI
                // thread, which runs FrmMain_FormClosing and its process exit.
                System.Diagnostics.Process.Start(Application.StartupPath + @"\WellerexTest.exe");
                Invoke(new MethodInvoker(Close));
            }
            else
            {
                // Update.zip is kept here, and IsOkDown is already true from the timer, so closing
                // does not delete it and the user can unpack it by hand.
                MessageBox.Show("解压失败！请手动将更新包解压到黑科云目录内！");
            }
        }

        #region 单位换算...
        /// <summary>
        /// 单位换算
        /// </summary>
        ///<param name="filesize">文件long大小</param>
        /// <returns>返回按单位缩小的文件大小字符串(如：3.21 GB)</returns>
        private string GetHumanReadableFileSize(long fileSize)
        {
            // Integer division picks the largest unit with a non-zero whole count, then floating
            // division gives two decimals: 1,572,864 bytes is 1 whole MB and prints as "1.5 Mb".
            if (fileSize / 1024 / 1024 / 1024 > 0)
            {
                return string.Format("{0} Gb", Math.Round(fileSize / 1024.0 / 1024 / 1024, 2));
            }
            else if (fileSize / 1024 / 1024 > 0)
            {
                return string.Format("{0} Mb", Math.Round(fileSize / 1024.0 / 1024, 2));
            }
            else if (fileSize / 1024 > 0)
            {
                return string.Format("{0} Kb", Math.Round(fileSize / 1024.0, 2));
            }
            // Values below 1024, including zero and negatives, print as plain bytes, for example
            // "-2000 b".
            return string.Format("{0} b", fileSize);
        }
        #endregion
        private void btnSdDown_Click(object sender, EventArgs e)
        {
            // The message box offers only an OK button, so the check passes whenever the user
            // confirms it.
            if (MessageBox.Show("下载后解压覆盖到黑科云目录。") == DialogResult.OK)
            {
                // Opens the manual download URL through the shell, then exits without raising
                // FormClosing, so the task cleanup and partial-file deletion there do not run.
                System.Diagnostics.Process.Start(SdDownUrl);
                Environment.Exit(Environment.ExitCode);
            }
        }

        private void imgClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnGw_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start(GwUrl);
        }
    }
}
