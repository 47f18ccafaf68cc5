using System.IO;
using System.Net;
using System.Text;

namespace RalviVan
{
    public class HttpUtility
    {
        /// <summary>
        /// Sends the prepared request and returns the answer's body; a null encoding reads it as
        /// UTF-8. Network errors are thrown to the caller.
        /// </summary>
        public static string HttpRequest(HttpWebRequest request, Encoding encoding)
        {
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), encoding ?? Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
