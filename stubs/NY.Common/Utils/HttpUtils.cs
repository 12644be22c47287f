// Stand-in for NY.Common.Utils.HttpUtils (in-house framework): written from its callers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using NY.Common.Delegates;

namespace NY.Common.Utils
{
    public static class HttpUtils
    {
        /// <summary>
        /// 下载结果；进度回调返回 false 时为 Canceled（Stop 是同一个值）
        /// </summary>
        public enum DownloadStatus
        {
            Completed,
            Canceled,
            Stop = Canceled
        }

        /// <summary>
        /// 边下边写文件，每读一块回调一次进度 (已读字节, 总字节；未知为 -1)，回调返回 false 即停止
        /// </summary>
        public static DownloadStatus DownloadNetFile(string url, string fileName, XFunc<bool, long, long> progress, int bufferSize)
        {
            IOUtils.CreateDirectoryForFileIfNot(fileName);
            var request = (HttpWebRequest)WebRequest.Create(url);
            using (var response = request.GetResponse())
            using (var stream = response.GetResponseStream())
            using (var file = File.Create(fileName))
            {
                var totalSize = response.ContentLength;
                var readSize = 0L;
                var buffer = new byte[bufferSize];
                int count;
                while ((count = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    file.Write(buffer, 0, count);
                    readSize += count;
                    if (progress != null && !progress(readSize, totalSize))
                        return DownloadStatus.Canceled;
                }
            }
            return DownloadStatus.Completed;
        }

        /// <summary>
        /// multipart/form-data 上传：先写表单字段，最后是名为 file 的文件；出错的状态码也返回响应
        /// </summary>
        public static HttpWebResponse MultipartPostFile(string url, IDictionary<string, string> fields, string fileName, string contentType, byte[] data, int timeout)
        {
            var boundary = "----" + DateTime.Now.Ticks.ToString("x");
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.Timeout = timeout;
            request.ReadWriteTimeout = timeout;
            request.ContentType = "multipart/form-data; boundary=" + boundary;
            var head = new StringBuilder();
            foreach (var field in fields)
                head.AppendFormat("--{0}\r\nContent-Disposition: form-data; name=\"{1}\"\r\n\r\n{2}\r\n", boundary, field.Key, field.Value);
            head.AppendFormat("--{0}\r\nContent-Disposition: form-data; name=\"file\"; filename=\"{1}\"\r\nContent-Type: {2}\r\n\r\n", boundary, fileName, contentType);
            var headBytes = Encoding.UTF8.GetBytes(head.ToString());
            var tailBytes = Encoding.UTF8.GetBytes("\r\n--" + boundary + "--\r\n");
            using (var body = request.GetRequestStream())
            {
                body.Write(headBytes, 0, headBytes.Length);
                body.Write(data, 0, data.Length);
                body.Write(tailBytes, 0, tailBytes.Length);
            }
            try
            {
                return (HttpWebResponse)request.GetResponse();
            }
            catch (WebException ex) when (ex.Response is HttpWebResponse)
            {
                return (HttpWebResponse)ex.Response;
            }
        }
    }
}
