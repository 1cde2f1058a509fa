/*
 * Looks up localized text by key in two config tables and formats it with arguments, returning the
 * key as text instead of throwing.
 */
using UnityEngine;
using System;

public class MiracleLanguageManager : Singleton<MiracleLanguageManager>
{
    /// <summary>
    /// Always runs string.Format on the row; a missing key or a format error returns only the key,
    /// so 42 gives "42".
    /// </summary>
    public string GetSurfaceText(int key, params object[] param)
    {
        try
        {
            string result = string.Empty;
            if (InfoMgr<SurfaceLanInfo>.Instance.InfoDic.ContainsKey(key))
            {
                var row = InfoMgr<SurfaceLanInfo>.Instance.InfoDic[key];
                result = string.Format(row.cn, param);
                return result;
            }
        }
        catch (Exception ex)
        {
            return key.ToString();
        }
        return key.ToString();
    }

    /// <summary>
    /// Formats only when arguments are given, so braces in a plain row stay untouched; a missing
    /// key returns "Not fount key :" plus the key, and an exception returns the key alone.
    /// </summary>
    public string GetText(int key, params object[] param)
    {
        try
        {
            string result = string.Empty;
            if (InfoMgr<LanguageInfo>.Instance.InfoDic.ContainsKey(key))
            {
                var row = InfoMgr<LanguageInfo>.Instance.InfoDic[key];
                if (param != null && param.Length > 0)
                    result = string.Format(row.cn, param);
                else
                {
                    result = row.cn;
                }
                return result;
            }
        }
        catch(Exception ex)
        {
            return key.ToString();
        }
        return "Not fount key :" + key.ToString();
    }

    /// <summary>
    /// 字符处理
    /// </summary>
    /// <param name="val"></param>
    /// <param name="param"></param>
    /// <returns></returns>
    public string Format(string val, params object[] param)
    {
        // Replaces {0}, {1} and so on by position with no format specifiers, so "{0}/{1}" with 3
        // and 10 gives "3/10"; a null argument throws.
        for (int i = 0; i < param.Length; i++)
        {
            if (-1 != val.IndexOf("{" + i + "}"))
                val = val.Replace("{" + i + "}", param[i].ToString());
        }

        return val;
    }
}
