/*
 * Synchronous HTTP POST helpers over HttpWebRequest, one sending form fields and one a JSON
 * string; each returns the response body as text, or the literal error on any exception, including
 * the WebException that GetResponse throws for a non-success status.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Collections.Generic;

namespace cn.seltevia.csharp.utils
{
    class HttpClientUtil
    {
        public static String Post(String api_url, Dictionary<string, string> parameters)
        {
            try
            {
                /*创建连接*/
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(api_url);
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded; charset=UTF-8"; ;

                StringBuilder buffer = new StringBuilder();
                foreach (var item in parameters)
                {
                    // Fields are joined as key=value with a trailing &, which TrimEnd below
                    // removes: {a:1, b:2} becomes a=1&b=2, and an empty dictionary sends an empty
                    // body.
                    buffer.Append(String.Format("{0}={1}&", item.Key, item.Value));
                }

                byte[] data = Encoding.UTF8.GetBytes(buffer.ToString().TrimEnd('&'));
                /*发送数据*/
                using (Stream reqStream = request.GetRequestStream())
                {
                    reqStream.Write(data, 0, data.Length);
                }

                /*接收响应*/
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                using (Stream stream = response.GetResponseStream())
                {
                    /*转化成字符串*/
                    return new StreamReader(stream).ReadToEnd();
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
                return "error";
            }
        }

        public static String PostJson(String api_url, String jsonData)
        {
            try
            {
                /*创建连接*/
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(api_url);
                request.Method = "POST";
                request.ContentType = "application/json;charset=UTF-8";
                /*发送数据*/
                byte[] data = Encoding.UTF8.GetBytes(jsonData);
                // ContentLength counts UTF-8 bytes, not characters, so a two-byte é adds 2.
                request.ContentLength = data.Length;
                using (Stream reqStream = request.GetRequestStream())
                {
                    reqStream.Write(data, 0, data.Length);
                    reqStream.Close();
                }

                /*接收响应*/
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                // StreamReader decodes the body as UTF-8 unless it starts with a byte order mark.
                using (Stream stream = response.GetResponseStream())
                {
                    /*转化成字符串*/
                    return new StreamReader(stream).ReadToEnd();
                }
            }
            catch (Exception e)
            {
                // Failures go to Console rather than Unity's log before error is returned.
                Console.WriteLine(e.ToString());
                return "error";
            }
        }

    }
}
