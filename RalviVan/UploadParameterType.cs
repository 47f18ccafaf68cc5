/*
 * Carries one upload request through ThreadManager's queue: URL, form fields, optional stream with
 * its form key and file name, text encoding and retry count. The constructor sets key "file",
 * UTF-8, an empty field dictionary and zero retries.
 */
using System.Collections.Generic;

using System.Text;
using System.IO;
namespace RalviVan
{
    public class UploadParameterType
    {
        public UploadParameterType()
        {
            FileNameKey = "file";
            Encoding = Encoding.UTF8;
            PostParameters = new Dictionary<string, string>();
            nRetry = 0;
        }
        public string Url { get; set; }
        public string FileNameKey { get; set; }
        public string FileNameValue { get; set; }
        public System.Text.Encoding Encoding { get; set; }
        public Stream UploadStream { get; set; }
        public IDictionary<string, string> PostParameters { get; set; }
        /// <summary>
        /// Public field that the worker reads and increments; a null reply is retried only while it
        /// is below 3.
        /// </summary>
        public int nRetry;
    }
}
