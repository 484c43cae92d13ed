/*
 * Sends a string as a UTF-8, form-encoded POST body and returns the whole response body decoded as
 * UTF-8. Every failure is returned as text rather than thrown, so callers must inspect the
 * returned string to tell an error from data.
 */
using System;
using System.IO;
using System.Net;
using System.Text;

namespace CampusGiveLessonsCommon
{
    public class HttpAccessHelper
    {

        public static string SendPostHttpRequest(string url, string Data)
        {
            try
            {
                WebRequest request = WebRequest.Create(url);
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                byte[] sendBytes = UTF8Encoding.UTF8.GetBytes(Data);
                // The length must be the UTF-8 byte count rather than the character count; "名=1"
                // is 3 characters but 5 bytes.
                request.ContentLength = sendBytes.Length;
                // The body is fully written and its stream is closed before GetResponse is called.
                using (Stream reqStream = request.GetRequestStream())
                {
                    reqStream.Write(sendBytes, 0, sendBytes.Length);
                }

                string responseData = string.Empty;
                using (WebResponse response = request.GetResponse())
                {
                    if (response != null)
                    {
                        using (Stream sr = response.GetResponseStream())
                        {
                            using (StreamReader srReader = new StreamReader(sr, Encoding.UTF8))
                            {
                                responseData = srReader.ReadToEnd();
                            }
                        }
                    }
                }
                return responseData;
            }
            catch (Exception ex)
            {
                // Any exception, such as a connection failure or a non-success status raising
                // WebException, gives this same prefix followed by the exception message.
                return string.Format("error_code：访问服务超时；{0}", ex.Message);
            }
           
        }

    }
}
