/*
 * Checks text against a remote moderation endpoint with one synchronous signed JSON POST and
 * reduces the reply to a bool. detectName and detect build the same request and differ in
 * application id, in how a null roleId is sent, and in detect's logging of request and reply. The
 * signature is SignUtil's MD5 over the application id, timestamp and secret key. True comes only
 * from a raw ok body or a code 200 reply whose result action is 1; an error body from
 * HttpClientUtil, any other reply and any exception give false.
 */
using System;
using UnityEngine;
using Newtonsoft.Json;
using cn.seltevia.csharp.utils;
using Proto;

namespace cn.seltevia.csharp.text
{
    internal class TextDetectApi
    {
        /// <summary>
        /// Shared by both checks and sent as the request's uid; it starts null.
        /// </summary>
        public static string roleId = null;
        private static string API_URL = "http://api.textcheck.example:8080/v2/text";
        public static bool detectName(string content)
        {
            string appId = "YOUR_NAME_APP_ID";
            string secretKey = "YOUR_APP_SECRET";
            // Milliseconds since the Unix epoch in UTC, from ToUnixTime.
            long timestamp = ToUnixTime(System.DateTime.Now);
            // Only the application id and timestamp are signed: id A with timestamp 1000 gives
            // A,1000, to which SignUtil appends the key.
            string strNeedSigned = appId + "," + timestamp;
            string signature = cn.seltevia.csharp.utils.SignUtil.getSignature(secretKey, strNeedSigned);

            TextRequestJson textRequestJson = new TextRequestJson();
            textRequestJson.appId = appId;
            textRequestJson.timestamp = timestamp;
            // The nonce is a fresh random int per call and is not part of the signature.
            textRequestJson.nonce = new System.Random().Next();
            textRequestJson.signature = signature;
            // A GUID with its hyphens removed, 32 hex characters, as a per-request id.
            textRequestJson.id = System.Guid.NewGuid().ToString().Replace("-", "");
            textRequestJson.content = content;
            textRequestJson.publishTime = ToUnixTime(System.DateTime.Now);
            // A null roleId is sent as an empty string here.
            if (roleId != null)
            {
                textRequestJson.uid = roleId;
            }
            else
            {
                textRequestJson.uid = "";
            }

            try
            {
                string json = JsonConvert.SerializeObject(textRequestJson);
                string result = HttpClientUtil.PostJson(API_URL, json);
                if (result == "ok")
                {
                    return true;
                }
                else if (result == "error")
                {
                    return false;
                }
                else
                {
                    // Any other body must be JSON; malformed text or a 200 reply without result
                    // throws, and the catch turns that into false.
                    TextReturnJson r = JsonConvert.DeserializeObject<TextReturnJson>(result);
                    if (r.code == 200)
                    {
                        if (r.result.action == 1)
                            return true;
                        else
                            return false;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch (Exception e)
            {
                Debug.LogError("Expetion msg = " + e.ToString());
            }
            return false;
        }

        public static bool detect(string content)
        {
            string appId = "YOUR_TEXT_APP_ID";
            string secretKey = "YOUR_APP_SECRET";
            long timestamp = ToUnixTime(System.DateTime.Now);
            string strNeedSigned = appId + "," + timestamp;
            string signature = cn.seltevia.csharp.utils.SignUtil.getSignature(secretKey, strNeedSigned);

            TextRequestJson textRequestJson = new TextRequestJson();
            textRequestJson.appId = appId;
            textRequestJson.timestamp = timestamp;
            textRequestJson.nonce = new System.Random().Next();
            textRequestJson.signature = signature;
            textRequestJson.id = System.Guid.NewGuid().ToString().Replace("-", "");
            textRequestJson.content = content;
            textRequestJson.publishTime = ToUnixTime(System.DateTime.Now);
            // Unlike detectName, a null roleId is copied as is, which Json.NET writes as null by
            // default.
            textRequestJson.uid = roleId;
            try
            {
                string json = JsonConvert.SerializeObject(textRequestJson);
                Debug.LogError("TextDetectApi request = " + textRequestJson);
                string result = HttpClientUtil.PostJson(API_URL, json);
                Debug.LogError("TextDetectApi result = " + result);
                if (result == "ok")
                {
                    return true;
                }
                else if (result == "error")
                {
                    return false;
                }
                else
                {
                    TextReturnJson r = JsonConvert.DeserializeObject<TextReturnJson>(result);
                    if (r.code == 200)
                    {
                        if (r.result.action == 1)
                            return true;
                        else
                            return false;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch (Exception e)
            {
                Debug.LogError("Expetion msg = " + e.ToString());
            }
            return false;
        }

        /// <summary>
        /// The date is converted to UTC first so the local time zone does not shift the result; one
        /// second after the epoch gives 1000.
        /// </summary>
        private static long ToUnixTime(DateTime date)
        {
            DateTime startTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            return Convert.ToInt64((date.ToUniversalTime() - startTime).TotalMilliseconds);
        }
    }

    /// <summary>
    /// Serialized by Json.NET under the field names; fields left unset go out as empty strings or
    /// 0.
    /// </summary>
    internal class TextRequestJson
    {
        public string appId = "";
        public string signature = "";
        public long timestamp;
        public int nonce;

        public string id = "";
        public string ip = "";
        public string uid = "";
        public string nickName = "";
        public long registerTime;
        public string registerIp = "";
        public string toUid = "";
        public long publishTime;
        public string deviceId = "";
        public string content = "";
        public string extension = "";
    }

    /// <summary>
    /// With no parameterless constructor, Json.NET binds the JSON properties code, msg and result
    /// to the constructor's parameters by name.
    /// </summary>
    internal class TextReturnJson
    {
        public long code;
        public string msg;
        public TextResult result;

        public TextReturnJson(long code, string msg, TextResult result)
        {
            this.code = code;
            this.msg = msg;
            this.result = result;
        }
    }

    internal class TextResult
    {
        public long action;
        public double score;
        public string reason;
        public TextResult(long action, double score, string reason)
        {
            this.action = action;
            this.score = score;
            this.reason = reason;
        }
    }
}
