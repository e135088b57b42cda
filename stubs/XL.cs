// 迅雷下载引擎 xldl.dll（类 XL）的替身：只有 FrmMain 调用的成员，
// 用 .NET 自带的 HttpWebRequest 在后台线程里真实下载，下载中写入 文件名.td，完成后改名。
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;

namespace Update
{
    public static class XL
    {
        public enum DOWN_TASK_STATUS { NOITEM, TSC_ERROR, TSC_PAUSE, TSC_DOWNLOAD, TSC_COMPLETE }

        public class DownTaskParam
        {
            /// <summary>
            /// Ignored here: every start downloads from the first byte into a newly created .td
            /// file, whereas xldl.dll uses this flag to resume an existing one.
            /// </summary>
            public int IsResume;
            public string szTaskUrl;
            public string szFilename;
            public string szSavePath;
        }

        public class DownTaskInfo
        {
            public DOWN_TASK_STATUS stat;
            public float fPercent;
            public long nTotalDownload;
            public long nTotalSize;
            public long nSpeed;
        }

        class DownTask
        {
            public DownTaskParam Param;
            public DownTaskInfo Info = new DownTaskInfo();
            public HttpWebRequest Request;
            public Thread Worker;
            public volatile bool Stopped;
            public long LastDownload;
            public DateTime LastTime = DateTime.Now;
        }

        static readonly Dictionary<IntPtr, DownTask> tasks = new Dictionary<IntPtr, DownTask>();
        static int lastId;

        /// <summary>
        /// Does nothing and reports success, while xldl.dll's XL_Init starts the download engine
        /// that later tasks run in.
        /// </summary>
        public static bool XL_Init()
        {
            return true;
        }

        public static bool XL_UnInit()
        {
            return true;
        }

        public static IntPtr XL_CreateTask(DownTaskParam param)
        {
            lock (tasks)
            {
                IntPtr handle = new IntPtr(++lastId);
                tasks[handle] = new DownTask { Param = param };
                return handle;
            }
        }

        public static bool XL_StartTask(IntPtr handle)
        {
            DownTask task = Find(handle);
            if (task == null)
                return false;
            task.Worker = new Thread(() => Download(task)) { IsBackground = true };
            task.Worker.Start();
            return true;
        }

        //结束传输并等待 .td 文件关闭，之后才能删除它
        public static bool XL_StopTask(IntPtr handle)
        {
            DownTask task = Find(handle);
            if (task == null)
                return false;
            task.Stopped = true;
            task.Info.stat = DOWN_TASK_STATUS.TSC_PAUSE;
            if (task.Request != null)
                task.Request.Abort();
            if (task.Worker != null)
                task.Worker.Join(5000);
            return true;
        }

        public static bool XL_DeleteTask(IntPtr handle)
        {
            lock (tasks)
                return tasks.Remove(handle);
        }

        public static bool XL_QueryTaskInfoEx(IntPtr handle, DownTaskInfo info)
        {
            DownTask task = Find(handle);
            if (task == null)
                return false;
            DateTime now = DateTime.Now;
            long done = task.Info.nTotalDownload;
            double seconds = (now - task.LastTime).TotalSeconds;
            if (seconds > 0)
                task.Info.nSpeed = (long)((done - task.LastDownload) / seconds);
            task.LastDownload = done;
            task.LastTime = now;
            info.stat = task.Info.stat;
            info.fPercent = task.Info.fPercent;
            info.nTotalDownload = done;
            info.nTotalSize = task.Info.nTotalSize;
            info.nSpeed = task.Info.nSpeed;
            return true;
        }

        static DownTask Find(IntPtr handle)
        {
            DownTask task;
            lock (tasks)
                return tasks.TryGetValue(handle, out task) ? task : null;
        }

        static void Download(DownTask task)
        {
            string file = Path.Combine(task.Param.szSavePath, task.Param.szFilename);
            try
            {
                task.Request = (HttpWebRequest)WebRequest.Create(task.Param.szTaskUrl);
                using (WebResponse response = task.Request.GetResponse())
                using (Stream input = response.GetResponseStream())
                using (FileStream output = File.Create(file + ".td"))
                {
                    task.Info.nTotalSize = response.ContentLength;
                    task.Info.stat = DOWN_TASK_STATUS.TSC_DOWNLOAD;
                    byte[] buffer = new byte[8192];
                    int read;
                    while (!task.Stopped && (read = input.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        output.Write(buffer, 0, read);
                        task.Info.nTotalDownload += read;
                        if (task.Info.nTotalSize > 0)
                            task.Info.fPercent = (float)task.Info.nTotalDownload / task.Info.nTotalSize;
                    }
                }
                if (task.Stopped)
                    return;
                File.Delete(file);
                File.Move(file + ".td", file);
                task.Info.fPercent = 1;
                task.Info.stat = DOWN_TASK_STATUS.TSC_COMPLETE;
            }
            catch (Exception)
            {
                if (!task.Stopped)
                    task.Info.stat = DOWN_TASK_STATUS.TSC_ERROR;
            }
        }
    }
}
