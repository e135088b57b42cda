// SevenZipSharp 与 7z.dll 的替身：只有 Tool7Zip 调用的成员，
// 压缩和解压交给 SharpZipLib 做（zip 格式，给了密码就加密）。这里没有 7z.dll 可加载。
using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using Deflater = ICSharpCode.SharpZipLib.Zip.Compression.Deflater;

namespace SevenZip
{
    public enum CompressionLevel { Fast }

    public enum OutArchiveFormat { Zip }

    public class SevenZipCompressor
    {
        public CompressionLevel CompressionLevel { get; set; }
        public OutArchiveFormat ArchiveFormat { get; set; }

        /// <summary>
        /// Empty here; in SevenZipSharp this sets which 7z library later compressors and extractors
        /// load.
        /// </summary>
        public static void SetLibraryPath(string libraryPath)
        {
        }

        public void CompressDirectory(string directory, string archiveName)
        {
            CompressDirectory(directory, archiveName, null);
        }

        public void CompressDirectory(string directory, string archiveName, string password)
        {
            // ArchiveFormat and CompressionLevel are ignored here, unlike in SevenZipSharp: the
            // archive is always zip at the fastest deflate level.
            FastZip zip = new FastZip { Password = password, CreateEmptyDirectories = true, CompressionLevel = Deflater.CompressionLevel.BEST_SPEED };
            zip.CreateZip(archiveName, directory, true, null);
        }

        public void CompressFiles(string archiveName, params string[] fileFullNames)
        {
            CompressFilesEncrypted(archiveName, null, fileFullNames);
        }

        public void CompressFilesEncrypted(string archiveName, string password, params string[] fileFullNames)
        {
            using (ZipFile zip = ZipFile.Create(archiveName))
            {
                zip.Password = password;
                zip.BeginUpdate();
                foreach (string file in fileFullNames)
                    zip.Add(file, Path.GetFileName(file.Replace('\\', '/')));
                zip.CommitUpdate();
            }
        }
    }

    public class SevenZipExtractor : IDisposable
    {
        private readonly string archiveName;
        private readonly string password;

        public SevenZipExtractor(string archiveFullName) : this(archiveFullName, null)
        {
        }

        public SevenZipExtractor(string archiveFullName, string password)
        {
            archiveName = archiveFullName;
            this.password = password;
        }

        public void ExtractArchive(string directory)
        {
            new FastZip { Password = password }.ExtractZip(archiveName, directory, null);
        }

        public void Dispose()
        {
        }
    }
}
