/*
 * xUnit tests that drive Tool7Zip over a new temp tree holding src/a.txt and src/sub/b.txt,
 * checking folder and single-file round trips with and without a password, the result codes for
 * wrong passwords and missing sources, and the message box text that Boxes captures when
 * extraction fails.
 */
using System;
using System.IO;
using Update.Comm;
using Xunit;

namespace Update.Tests
{
    // Tool7Zip 在最后一个反斜杠处截断路径，所以这里的路径都带反斜杠（MONO_IOMAP=all）
    public class Tool7ZipTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance per test, so each test gets its own random folder.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public Tool7ZipTests()
        {
            Directory.CreateDirectory(dir + "/src/sub");
            File.WriteAllText(dir + "/src/a.txt", "A");
            File.WriteAllText(dir + "/src/sub/b.txt", "B");
        }

        public void Dispose()
        {
            // Recursive, so archives and extraction folders made by the test go too.
            Directory.Delete(dir, true);
        }

        [Fact]
        public void FolderWithPassword()
        {
            // The out folder does not exist yet, so this success also requires Tool7Zip to create
            // it.
            Assert.Equal(CompressResults.Success, Tool7Zip.Compress7zZip(dir + "\\src", dir + "\\out\\a.zip", "pw"));
            Assert.Equal(UnCompressResults.Success, Tool7Zip.UnCompress7zZip(dir + "\\out\\a.zip", dir + "\\x", "pw"));
            // Entries are stored relative to src, so a.txt lands directly in x and the sub folder
            // keeps its nesting.
            Assert.Equal("A", File.ReadAllText(dir + "/x/a.txt"));
            Assert.Equal("B", File.ReadAllText(dir + "/x/sub/b.txt"));

            UnCompressResults result = UnCompressResults.Success;
            // A wrong password raises a box, which would block the test without Boxes closing it.
            string box = Boxes.Dismiss(() => result = Tool7Zip.UnCompress7zZip(dir + "\\out\\a.zip", dir + "\\y", "wrong"));
            Assert.Equal(UnCompressResults.UnKnown, result);
            Assert.StartsWith("解压缩文件失败！", box);
        }

        [Fact]
        public void OneFile()
        {
            Assert.Equal(CompressResults.Success, Tool7Zip.Compress7zZip(dir + "\\src\\a.txt", dir + "\\one.zip", ""));
            Assert.Equal(UnCompressResults.Success, Tool7Zip.UnCompress7zZip(dir + "\\one.zip", dir + "\\x", ""));
            // A single-file archive extracts to exactly one file at the top level, with no folder
            // path from the source.
            Assert.Equal(new[] { dir + "/x/a.txt" }, Directory.GetFiles(dir + "/x", "*", SearchOption.AllDirectories));

            Assert.Equal(CompressResults.Success, Tool7Zip.Compress7zZip(dir + "\\src\\a.txt", dir + "\\pw.zip", "pw"));
            UnCompressResults result = UnCompressResults.Success;
            // An empty password on an encrypted archive also fails as UnKnown.
            Boxes.Dismiss(() => result = Tool7Zip.UnCompress7zZip(dir + "\\pw.zip", dir + "\\y", ""));
            Assert.Equal(UnCompressResults.UnKnown, result);
            // The failed attempt leaves the archive usable with the right password.
            Assert.Equal(UnCompressResults.Success, Tool7Zip.UnCompress7zZip(dir + "\\pw.zip", dir + "\\z", "pw"));
        }

        [Fact]
        public void MissingSources()
        {
            // Not wrapped in Boxes, so a missing source must return its code without showing a
            // box, or the test would hang.
            Assert.Equal(CompressResults.SourceObjectNotExist, Tool7Zip.Compress7zZip(dir + "\\none", dir + "\\b.zip", ""));

            UnCompressResults result = UnCompressResults.Success;
            string box = Boxes.Dismiss(() => result = Tool7Zip.UnCompress7zZip(dir + "\\none.zip", dir + "\\x", ""));
            Assert.Equal(UnCompressResults.SourceObjectNotExist, result);
            Assert.StartsWith("解压文件不存在！", box);
        }
    }
}
