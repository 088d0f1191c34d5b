/*
 * Downloads a URL into the install directory on the UI thread, copying the response in 8 KB chunks
 * while updating a progress bar and a byte counter and pumping window messages between chunks. The
 * request and response are held in the form's fields, and the response is closed in every outcome.
 */
using System;
using System.IO;
using System.Net;
using System.Windows.Forms;
using App.Startup;
using App.Strings;

namespace RendaVik
{
    public partial class FormDownloadDialog
    {
        // [摘要]
        // 把url指向的文件下载到安装目录，显示进度；成功返回0，失败或取消返回非0
        public int DownloadFile(string url)
        {
            // Only the last segment of the path names the file; any query string is dropped.
            string fileName = Path.GetFileName(new Uri(url).LocalPath);
            string path = AppServices.GetInstance().GetInstallDirectory() + fileName;
            label1.Text = url;
            try
            {
                webRequest = (HttpWebRequest)WebRequest.Create(url);
                webResponse = (HttpWebResponse)webRequest.GetResponse();
                long total = webResponse.ContentLength;
                long received = 0;
                // FileMode.Create overwrites an existing file of the same name.
                using (Stream input = webResponse.GetResponseStream())
                using (FileStream output = new FileStream(path, FileMode.Create))
                {
                    byte[] buffer = new byte[8192];
                    int count;
                    while ((count = input.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        output.Write(buffer, 0, count);
                        received += count;
                        // ContentLength is -1 when the server sends no length, so this guard
                        // avoids a bad percentage; 4096 received of 16384 gives 25.
                        if (total > 0)
                        {
                            progressBar1.Value = (int)(received * 100 / total);
                        }
                        label2.Text = string.Format(StringTable.GetString250(), received, total);
                        // Lets queued UI events, such as clicks, run between chunks.
                        Application.DoEvents();
                    }
                }
                progressBar1.Value = 100;
                label1.Text = path;
                return 0;
            }
            catch (Exception e) when (e is WebException || e is IOException || e is ObjectDisposedException || e is UnauthorizedAccessException)
            {
                // The error text replaces the URL in label1, so the dialog shows why the download
                // failed.
                label1.Text = e.Message;
                return 1;
            }
            finally
            {
                if (webResponse != null)
                {
                    webResponse.Close();
                }
            }
        }
    }
}
