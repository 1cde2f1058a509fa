/*
 * Builds request signatures by appending a comma and the secret key to the data, then hashing its
 * UTF-8 bytes with MD5 into 32 lowercase hex characters.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace cn.seltevia.csharp.utils
{
    public class SignUtil
    {

        public static string getSignature(string secretKey, string data)
        {
            data = data + "," + secretKey;
            return GetMD5(Encoding.UTF8.GetBytes(data));
        }

        public static string GetMD5(byte[] byteValue)
        {
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            byte[] bytes = md5.ComputeHash(byteValue);
            md5.Clear();
            string ret = "";
            for (int i = 0; i < bytes.Length; i++)
            {
                // X drops a leading zero, so PadLeft restores it: byte 0x0A gives A, then 0A,
                // lowercased to 0a.
                ret += bytes[i].ToString("X").PadLeft(2, '0');
            }
            return ret.ToLower();
        }
    }
}
