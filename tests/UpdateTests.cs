/*
 * End-to-end tests that run Update.exe under mono, feed it a package over a local HttpListener and
 * click its window with xdotool, checking that a served zip is downloaded, unpacked and followed
 * by launching WellerexTest.exe, that closing mid-download leaves no Update.zip files, and that
 * the official-site and manual-download buttons open their URLs in that order.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace Update.Tests
{
    // 把 Update.exe 连同输出目录复制到临时目录，作为子进程启动；更新包由 127.0.0.1 上的 HttpListener 提供
    public class UpdateTests : IDisposable
    {
        readonly string app = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        readonly HttpListener listener = new HttpListener();
        readonly string url;
        /// <summary>
        /// Keeps the slow download's response open until Dispose sets it.
        /// </summary>
        readonly ManualResetEventSlim release = new ManualResetEventSlim();
        /// <summary>
        /// Assigned by Start; Dispose reads it, so every test must call Start.
        /// </summary>
        Process update;

        public UpdateTests()
        {
            string bin = Path.GetDirectoryName(typeof(FrmMain).Assembly.Location);
            Directory.CreateDirectory(app);
            foreach (string file in Directory.GetFiles(bin))
                File.Copy(file, Path.Combine(app, Path.GetFileName(file)));
            // Port 0 makes the system choose a free port, which is then released so HttpListener
            // can bind the same number.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            url = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/";
            free.Stop();
            listener.Prefixes.Add(url);
            listener.Start();
        }

        public void Dispose()
        {
            // Set first, so a handler blocked in release.Wait can return before the listener
            // closes.
            release.Set();
            listener.Close();
            if (!update.HasExited)
                update.Kill();
            update.Dispose();
            Directory.Delete(app, true);
        }

        void Serve(Action<HttpListenerResponse> respond)
        {
            // Answers exactly one request on a pool thread; a test expecting more requests must
            // call this again.
            Task.Run(() => respond(listener.GetContext().Response));
        }

        void Start()
        {
            // Same field order as the real argument: package, manual page m, notes, official site.
            string argument = CryptoHelper.Encrypt(url + "Update.zip^" + url + "m^notes^" + url + "site");
            //Mono 6.8 的 Process.Start(网址) 不调用 xdg-open，只启动工作目录下以网址为名的程序，替身浏览器就放在那里
            foreach (string page in new[] { app + "/" + url + "site", app + "/" + url + "m" })
            {
                Directory.CreateDirectory(Path.GetDirectoryName(page));
                File.WriteAllText(page, "#!/bin/sh\necho \"${0#" + app + "/}\" >> " + app + "/opened\n");
                Process.Start("chmod", "+x " + page).WaitForExit();
            }
            // Output is redirected because the download test expects the launched main program's
            // console line in this stream.
            update = Process.Start(new ProcessStartInfo("mono", "Update.exe " + argument) { WorkingDirectory = app, UseShellExecute = false, RedirectStandardOutput = true });
        }

        //按设计尺寸 357x311 里的坐标点击窗体（Mono 会按字体缩放窗体）
        static void Click(int x, int y)
        {
            string form = "";
            // Polls every 100 ms for up to 30 s until a visible top-level window exists, and uses
            // xdotool's result as its window id.
            for (int i = 0; i < 300 && form == ""; i++, Thread.Sleep(100))
                form = Xdo("search --onlyvisible --maxdepth 1 --name .");
            string size = Xdo("getwindowgeometry --shell " + form);
            int width = int.Parse(Regex.Match(size, @"WIDTH=(\d+)").Groups[1].Value);
            int height = int.Parse(Regex.Match(size, @"HEIGHT=(\d+)").Groups[1].Value);
            // Integer scaling from the design size: in a 714x622 window, (334, 18) becomes
            // (334*714/357, 18*622/311) = (668, 36).
            Xdo(string.Format("mousemove --window {0} {1} {2} click 1", form, x * width / 357, y * height / 311));
        }

        static string Xdo(string arguments)
        {
            using (Process xdo = Process.Start(new ProcessStartInfo("xdotool", arguments) { UseShellExecute = false, RedirectStandardOutput = true }))
            {
                // Read to the end before WaitForExit, so a full output pipe cannot stall xdotool.
                string output = xdo.StandardOutput.ReadToEnd();
                xdo.WaitForExit();
                return output.Trim();
            }
        }

        [Fact]
        public async Task DownloadUnzipAndStartTheMainProgram()
        {
            MemoryStream package = new MemoryStream();
            // IsStreamOwner false keeps the MemoryStream open after the zip is finished, so its
            // Length and bytes can still be served.
            using (ZipOutputStream zip = new ZipOutputStream(package) { IsStreamOwner = false })
            {
                zip.PutNextEntry(new ZipEntry("sub/new.txt"));
                zip.Write(Encoding.ASCII.GetBytes("new"), 0, 3);
            }
            Serve(response =>
            {
                // Sending the length lets the downloader know the total size.
                response.ContentLength64 = package.Length;
                response.OutputStream.Write(package.ToArray(), 0, (int)package.Length);
                response.Close();
            });
            Start();
            // Reading starts before waiting, so a full pipe cannot hold up the process.
            Task<string> output = update.StandardOutput.ReadToEndAsync();
            Assert.True(update.WaitForExit(60000));
            Assert.Equal(0, update.ExitCode);
            Assert.Contains("WellerexTest.exe started", await output);
            Assert.Equal("new", File.ReadAllText(app + "/sub/new.txt"));
            // The downloaded zip must be removed once unpacked.
            Assert.False(File.Exists(app + "/Update.zip"));
        }

        [Fact]
        public void CloseDuringTheDownloadRemovesThePartialFiles()
        {
            Serve(response =>
            {
                // Announces 1 MiB but sends only 64 KiB and then blocks, keeping the download in
                // progress with its .td file open.
                response.ContentLength64 = 1 << 20;
                response.OutputStream.Write(new byte[65536], 0, 65536);
                response.OutputStream.Flush();
                release.Wait();
            });
            Start();
            // Waits up to 30 s for the .td file, showing the download has begun before the close
            // button is clicked.
            for (int i = 0; i < 300 && !File.Exists(app + "/Update.zip.td"); i++)
                Thread.Sleep(100);
            Click(334, 18);//imgClose
            Assert.True(update.WaitForExit(30000));
            // Neither the partial .td file nor a finished Update.zip may remain.
            Assert.Empty(Directory.GetFiles(app, "Update.zip*"));
        }

        [Fact]
        public void OfficialSiteAndManualDownloadOpenTheirUrls()
        {
            Start();
            Click(302, 284);//btnGw
            Click(220, 284);//btnSdDown
            // After a 1 s pause, %1 stands for the first visible window whose title is exactly OK,
            // and the click lands 5 px in from its corner.
            Xdo("sleep 1 search --onlyvisible --name ^OK$ mousemove --window %1 5 5 click 1");
            Assert.True(update.WaitForExit(30000));
            // One line per opened URL, in click order: official site first, then the
            // manual-download page.
            Assert.Equal(new[] { url + "site", url + "m" }, File.ReadAllLines(app + "/opened"));
        }
    }
}
