/*
 * Uploads files or byte buffers to an FTP server and checks that an FTP login works. It also tests
 * whether a local file can be opened and finds the folder the running assembly was loaded from.
 * Both upload methods first call CreateDir to create each level of the target folder, ignoring
 * errors for folders that already exist, and then send the data with a binary STOR request.
 * Failures inside the upload are rethrown to the caller, while the directory and connection
 * helpers turn exceptions into silence or false.
 */
using System;
using System.Linq;
using System.IO;
using System.Net;
using System.Reflection;


namespace LANBEREX.ETLDatabaseService
{
    public class FileHandle
    {
        /// <summary>
        /// 文件上传到 FTP 上的目录
        /// </summary>
        /// <param name="filePath">可以上传的文件,比如: c:\\Soft\\UpLoadFile\\Readme.txt </param>
        /// <param name="hostname">目标主机名或IP</param>
        /// <param name="targetDir">目标文件夹</param>
        /// <param name="username">目标FTP帐号</param>
        /// <param name="password">目标FTP密码</param>
        public static void UploadFile(string filePath, string targetDir, string hostname,string port, string username, string password)
        {
            string ftpServerIP = hostname;
            string ftpUserName = username;
            string ftpPassword = password;
            string uri = "ftp://" + ftpServerIP + ":"+port+"/" + targetDir + "/";
            // CreateDir receives "host:port" as its host, so its URIs use the same port as the
            // upload.
            CreateDir(ftpServerIP+':'+port, targetDir, username, password);
            FileInfo fileInf = new FileInfo(filePath);
            string ftp = uri + fileInf.Name;
            FtpWebRequest ftpWebRequest = (FtpWebRequest)WebRequest.Create(new Uri(ftp));
            ftpWebRequest.Credentials = new NetworkCredential(ftpUserName, ftpPassword);
            ftpWebRequest.KeepAlive = false;
            ftpWebRequest.Method = "STOR";
            ftpWebRequest.UseBinary = true;
            ftpWebRequest.ContentLength = fileInf.Length;
            // Copies the file to the request stream in 2048-byte blocks until Read returns 0.
            // ContentLength is set in advance to the full file size.
            int buffLength = 2048;
            byte[] buff = new byte[buffLength];
            int contentLen;
            FileStream fs = fileInf.OpenRead();
            try
            {
                Stream strm = ftpWebRequest.GetRequestStream();
                contentLen = fs.Read(buff, 0, buffLength);
                while (contentLen != 0)
                {
                    strm.Write(buff, 0, contentLen);
                    contentLen = fs.Read(buff, 0, buffLength);
                }
                strm.Close();
                fs.Close();
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// 从内存流文件上传到 FTP 上的目录
        /// </summary>
        public static void UploadFile(byte[] filebuff, string filename, string targetDir, string hostname,string port, string username, string password)
        {
            string ftpServerIP = hostname;
            string ftpUserName = username;
            string ftpPassword = password;
            // Same URI layout as the file-based overload; the upload name comes from filename
            // instead of a local file.
            string uri = "ftp://" + ftpServerIP + ":"+port+"/" + targetDir + "/";
            CreateDir(ftpServerIP+':'+port, targetDir, username, password);
            string ftp = uri + filename;
            FtpWebRequest ftpWebRequest = (FtpWebRequest)WebRequest.Create(new Uri(ftp));
            ftpWebRequest.Credentials = new NetworkCredential(ftpUserName, ftpPassword);
            ftpWebRequest.KeepAlive = false;
            ftpWebRequest.Method = "STOR";
            ftpWebRequest.UseBinary = true;
            ftpWebRequest.ContentLength = filebuff.Length;
            try
            {
                Stream strm = ftpWebRequest.GetRequestStream();
                // Writes the whole buffer in a single call; ContentLength above must equal
                // filebuff.Length.
                strm.Write(filebuff, 0, filebuff.Length);
                strm.Close();
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// 创建目录
        /// </summary>
        private static void CreateDir(string hostname, string targetDir, string username, string password)
        {
            // Splits only on backslashes and sends one MKD request for each path prefix. For
            // example, "a\b\c" creates "a", then "a/b", then "a/b/c". Forward slashes inside a
            // segment are left as they are.
            string[] dirs = targetDir.Replace(@"\", "&").Split('&');
            string uri = string.Empty;
            string tempdir = string.Empty;
            foreach (string dir in dirs)
            {
                tempdir += dir;
                uri = "ftp://" + hostname + "/" + tempdir;
                FtpWebRequest ftpWebRequest = (FtpWebRequest)WebRequest.Create(uri);
                ftpWebRequest.Credentials = new NetworkCredential(username, password);
                ftpWebRequest.Method = WebRequestMethods.Ftp.MakeDirectory;
                try
                {
                    // An error, such as the folder already existing, is ignored so the loop can go
                    // on to the next level.
                    FtpWebResponse response = (FtpWebResponse)ftpWebRequest.GetResponse();
                    response.Close();
                }
                catch (Exception ex)
                {

                }
                ftpWebRequest.Abort();
                tempdir += "/";
            }
        }

        /// <summary>
        /// 验证FTP连接是否成功
        /// </summary>
        public static bool CheckConn(string sServerIP, string port, string user, string pwd)
        {
            try
            {
                // Lists the server root. Any successful response counts as a working login, and
                // any exception returns false.
                FtpWebRequest reqFtp = (FtpWebRequest)FtpWebRequest.Create(new Uri("ftp://" + sServerIP + ":" + port));
                reqFtp.Method = WebRequestMethods.Ftp.ListDirectory;
                reqFtp.UseBinary = true;
                reqFtp.Credentials = new NetworkCredential(user, pwd);
                FtpWebResponse response = (FtpWebResponse)reqFtp.GetResponse();
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }

        }

        /// <summary>
        /// 测试给定文件是否有权限写
        /// </summary>
        public static bool IfHaveFilePermission(string targetFileName)
        {
            try
            {
                // File.Open with only a FileMode asks for read and write access with no sharing. A
                // missing file, a file locked by another process or a read-only file therefore
                // returns false.
                System.IO.File.Open(targetFileName, FileMode.Open).Close();
                return true;
            }
            catch (Exception err)
            {
                if (err is UnauthorizedAccessException || err is IOException)
                {
                    return false;
                }
                else return true;
            }
        }

        public static string GetAssemblyPath()
        {
            string tempStr = System.Reflection.Assembly.GetExecutingAssembly().CodeBase;
            tempStr = tempStr.Substring(8, tempStr.Length - 8);
            string[] temp1 = tempStr.Split('/');
            string outStr = "";
            // Joins every segment except the file name and adds a trailing slash, giving
            // "C:/app/bin/" with forward slashes.
            for (int i = 0; i < temp1.Length - 1; i++)
                outStr = outStr + temp1[i] + "/";
            return outStr;

        }
    }
}
