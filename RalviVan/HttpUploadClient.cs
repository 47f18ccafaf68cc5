using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace RalviVan
{
    public class HttpUploadClient
    {
        /// <summary>
        /// POSTs the parameters, and the stream if there is one, as multipart/form-data to
        /// parameter.Url. Returns the server's answer, or null when the request failed.
        /// </summary>
        public static string Execute(UploadParameterType parameter)
        {
            try
            {
                string boundary = "----" + DateTime.Now.Ticks.ToString("x");
                byte[] body = GetMultipartBody(parameter, boundary);
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(parameter.Url);
                request.Method = "POST";
                request.ContentType = "multipart/form-data; boundary=" + boundary;
                request.ContentLength = body.Length;
                request.Timeout = 10000;
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(body, 0, body.Length);
                }
                return HttpUtility.HttpRequest(request, parameter.Encoding);
            }
            catch (Exception ex)
            {
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "上传失败 " + ex.Message, false, "business");
                return null;
            }
        }

        /// <summary>
        /// One part per parameter, then the file part named FileNameKey when UploadStream is set.
        /// </summary>
        private static byte[] GetMultipartBody(UploadParameterType parameter, string boundary)
        {
            MemoryStream body = new MemoryStream();
            Encoding encoding = parameter.Encoding;
            foreach (KeyValuePair<string, string> item in parameter.PostParameters)
            {
                string part = "--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + item.Key + "\"\r\n\r\n" + item.Value + "\r\n";
                byte[] bytes = encoding.GetBytes(part);
                body.Write(bytes, 0, bytes.Length);
            }
            if (parameter.UploadStream != null)
            {
                string head = "--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + parameter.FileNameKey + "\"; filename=\"" + Path.GetFileName(parameter.FileNameValue) + "\"\r\nContent-Type: application/octet-stream\r\n\r\n";
                byte[] bytes = encoding.GetBytes(head);
                body.Write(bytes, 0, bytes.Length);
                parameter.UploadStream.CopyTo(body);
                body.Write(encoding.GetBytes("\r\n"), 0, 2);
            }
            byte[] end = encoding.GetBytes("--" + boundary + "--\r\n");
            body.Write(end, 0, end.Length);
            return body.ToArray();
        }
    }
}
