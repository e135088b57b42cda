/*
 * Wraps the SevenZip library to pack a directory or a single file into a Zip archive and to
 * extract an archive into a directory, optionally with a password. Each method first points the
 * library at 7z.dll in the application's startup folder, so that DLL must sit beside the
 * executable. Results come back as CompressResults or UnCompressResults values instead of
 * exceptions: any exception is caught, shown in a message box and reported as UnKnown. In this
 * program the update form calls UnCompress7zZip with an empty password to unpack the downloaded
 * update over the startup folder.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace Update.Comm
{
    public class Tool7Zip
    {
        #region 7Z压缩
        /// <summary>
        /// 7Z压缩
        /// </summary>
        /// <param name="objectPathName">源文件目录路径或文件绝对路径</param>
        /// <param name="objectZipPathName">目标文件绝对路径(两种文件格式都可以)</param>
        /// <param name="strPassword">加压密码</param>
        /// <returns>是否执行成功</returns>
        public static CompressResults Compress7zZip(string objectPathName, string objectZipPathName, string strPassword)
        {
            try
            {
                //设置7Z动态链接库位置
                string _dllPath = Application.StartupPath + "\\7z.dll";
                // The library location is set before the compressor object is created, on every
                // call.
                SevenZip.SevenZipCompressor.SetLibraryPath(_dllPath);

                //创建对象
                SevenZip.SevenZipCompressor tmpCompressor = new SevenZip.SevenZipCompressor();
                // Despite the 7z naming, the output is a Zip archive written at the fast
                // compression level.
                tmpCompressor.CompressionLevel = SevenZip.CompressionLevel.Fast;
                tmpCompressor.ArchiveFormat = SevenZip.OutArchiveFormat.Zip;
                //判断待压缩目录或文件是否存在
                int ipos = objectPathName.LastIndexOf('\\');
                // A source path with no backslash gives ipos -1, so Substring throws and the
                // method returns UnKnown through the catch.
                string pathDir = objectPathName.Substring(0, ipos);
                if (!Directory.Exists(objectPathName) && !File.Exists(objectPathName))
                    return CompressResults.SourceObjectNotExist;

                //创建目标文件目录
                ipos = objectZipPathName.LastIndexOf('\\');
                string _path = objectZipPathName.Substring(0, ipos);
                // A missing target folder is created; if the folder exists, any file already at
                // the archive path is deleted before writing.
                if (!Directory.Exists(_path))
                    Directory.CreateDirectory(_path);
                else
                    if (File.Exists(objectZipPathName))
                        File.Delete(objectZipPathName);

                //压缩目标目录或文件
                if (Directory.Exists(objectPathName))
                {
                    // A null or empty password selects the unencrypted overload; any other value
                    // is passed to the directory compressor.
                    if (string.IsNullOrEmpty(strPassword))
                        tmpCompressor.CompressDirectory(objectPathName, objectZipPathName);
                    else
                        tmpCompressor.CompressDirectory(objectPathName, objectZipPathName, strPassword);
                }
                else
                {
                    // The argument order differs from CompressDirectory: the archive path comes
                    // first, then the password, then the source file.
                    if (string.IsNullOrEmpty(strPassword))
                        tmpCompressor.CompressFiles(objectZipPathName, objectPathName);
                    else
                        tmpCompressor.CompressFilesEncrypted(objectZipPathName, strPassword, objectPathName);
                }

                return CompressResults.Success;
            }
            catch (Exception er)
            {
                // The failure is shown to the user here as well as returned, so callers do not
                // need their own message.
                MessageBox.Show("压缩文件失败！" + er.Message);
                return CompressResults.UnKnown;
            }
        }
        #endregion

        #region 7Z解压
        /// <summary>
        /// 7Z解压
        /// </summary>
        /// <param name="zipFilePathName">要解压文件的绝对路径</param>
        /// <param name="unCompressDir">要解压的目录</param>
        /// <param name="strPassword">解压密码</param>
        /// <returns>是否执行成功</returns>
        public static UnCompressResults UnCompress7zZip(string zipFilePathName, string unCompressDir, string strPassword)
        {
            try
            {
                //设置7Z动态链接库位置
                string _dllPath = Application.StartupPath + "\\7z.dll";
                SevenZip.SevenZipCompressor.SetLibraryPath(_dllPath);

                //判断压缩文件是否存在
                if (!File.Exists(zipFilePathName))
                {
                    // A missing archive is reported both by a message box and by
                    // SourceObjectNotExist, and nothing is created or extracted.
                    MessageBox.Show("解压文件不存在！" + zipFilePathName);
                    return UnCompressResults.SourceObjectNotExist;
                }

                //对指定的只读等特殊属性的压缩文件解压
                File.SetAttributes(zipFilePathName, FileAttributes.Normal);

                //压缩文件存放目录
                if (!Directory.Exists(unCompressDir))
                    Directory.CreateDirectory(unCompressDir);

                //解压缩目标文件
                SevenZip.SevenZipExtractor tmpExtractor;
                // An empty string counts as no password and uses the single-argument constructor.
                if (string.IsNullOrEmpty(strPassword))
                    tmpExtractor = new SevenZip.SevenZipExtractor(zipFilePathName);
                else
                    tmpExtractor = new SevenZip.SevenZipExtractor(zipFilePathName, strPassword);
                // The using block disposes the extractor once ExtractArchive returns, including
                // when it throws.
                using (tmpExtractor)
                    tmpExtractor.ExtractArchive(unCompressDir);

                return UnCompressResults.Success;
            }
            catch (Exception er)
            {
                // Any exception from opening or extracting the archive ends here and is reported
                // as UnKnown.
                MessageBox.Show("解压缩文件失败！" + er.Message);
                return UnCompressResults.UnKnown;
            }
        }
        #endregion
    }

}
