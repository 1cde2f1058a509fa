/*
 * Collects logged exceptions grouped by stack trace and posts the unsent groups, with basic device
 * details, as one form field to a fixed URL. Init must run first: it hooks the exception handler
 * through LogCallbackHandler and caches SystemInfo values. UpLoadExpection, driven as a Unity
 * coroutine, then sends each stack trace at most once.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using System;
using System.Text;

public class DebugException:Singleton<DebugException>
{
    private string url = @"http://localhost/DebugExcepetion.php/";
    private  string paramName = "data";
    private Dictionary<string, ExpectionDataStru> expectionDataDict = new Dictionary<string, ExpectionDataStru>();
    private DeviceType deviceType;
    private string deviceModel;
    private string deviceName;
    private string graphicsDeviceName;
    private string graphicsDeviceVersion;
    private List<string> hasSendKey = new List<string>();
    public void Init()
    {
        Singleton<LogCallbackHandler>.Instance.RegisterCallHandle(ExpectionLogHandle, LogType.Exception);
        deviceType = SystemInfo.deviceType;
        deviceModel = SystemInfo.deviceModel;
        deviceName = SystemInfo.deviceName;
        graphicsDeviceName = SystemInfo.graphicsDeviceName;
        graphicsDeviceVersion = SystemInfo.graphicsDeviceVersion;
    }
    /// <summary>
    /// Repeats of one stack trace only raise its count. ExpectionDataStru is a struct, so the copy
    /// read from the dictionary must be written back for the increment to stick.
    /// </summary>
    private void ExpectionLogHandle(string logString, string stackTrace)
    {
        ExpectionDataStru expectionData;
        if (expectionDataDict.ContainsKey(stackTrace))
        {
            expectionData = expectionDataDict[stackTrace];
            expectionData.count++;
            expectionDataDict[stackTrace] = expectionData;
        }
        else
        {
            expectionData = new ExpectionDataStru();
            expectionData.count++;
            expectionData.logString = logString;
            expectionData.stackTrace = stackTrace;
            expectionDataDict[stackTrace] = expectionData;
        }
    }
    /// <summary>
    /// The payload is a header line deviceType|model|name|graphicsName|graphicsVersion, then one
    /// line logString|stackTrace|count for each unsent trace. With nothing new, no request is made.
    /// </summary>
    public IEnumerator UpLoadExpection()
    {
        if (expectionDataDict != null && expectionDataDict.Count>0)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(deviceType.ToString());
            sb.Append("|");
            sb.Append(deviceModel);
            sb.Append("|");
            sb.Append(deviceName);
            sb.Append("|");
            sb.Append(graphicsDeviceName);
            sb.Append("|");
            sb.AppendLine(graphicsDeviceVersion);
            var isSendData = false;
            ExpectionDataStru expectionDataStru;
            foreach (var item in expectionDataDict)
            {
                expectionDataStru = item.Value;
                //sen one time
                if (!hasSendKey.Contains(item.Key))
                {
                    sb.Append( expectionDataStru.logString );
                    sb.Append("|");
                    sb.Append(expectionDataStru.stackTrace);
                    sb.Append("|");
                    sb.AppendLine(expectionDataStru.count.ToString());
                    isSendData =true;
                    // Keys are marked before the request runs, so a trace goes into at most one
                    // upload whatever the outcome, and counts that grow later are not reported.
                    hasSendKey.Add(item.Key);
                }
            }
            if (isSendData)
            {
                WWWForm wwwForm = new WWWForm();
                wwwForm.AddField(paramName, sb.ToString(), Encoding.UTF8);
                WWW www = new WWW(url, wwwForm);
                // Suspends until the request completes. The result goes through DebugUtil, which
                // prints only in the Windows editor.
                yield return www;
                if (www.error != null)
                {
                    DebugUtil.LogError(www.error);
                }
                else
                {
                    DebugUtil.Log(www.text);
                }
            }
        }
        
    }
    public struct ExpectionDataStru
    {
        public string logString;
        public string stackTrace;
        public int count;
    }

}
