/*
 * Keeps warehouse state in a singleton and copies text to the Android clipboard.
 */
using UnityEngine;
using System.Collections.Generic;
using Proto;


public class MiracleWareHouseMessage:Singleton<MiracleWareHouseMessage>
{
    public uint PageNum = 0;
    /// <summary>
    /// Maps a uint key to item lists; the getter creates an empty map on first use, and again after
    /// null is assigned.
    /// </summary>
    private Dictionary<uint, List<MiracleItemInfo>> warehouseItem;
    public Dictionary<uint, List<MiracleItemInfo>> WarehouseItem
    {
        get
        {
            if (warehouseItem == null)
            {
                warehouseItem = new Dictionary<uint, List<MiracleItemInfo>>();
            }
            return warehouseItem;
        }
        set
        {
            warehouseItem = value;
        }
    }
}


public class ClipboardManager
{
    // 实现复制到剪贴板功能
    public static void CopyToClipboard(string input)
    {
        using (var jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        using (var jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
        {
            if (jo == null)
            {
                return;
            }
            // Calls a Java method of this name on the current activity, which must define it; the
            // using blocks release both Java handles.
            jo.Call("copyTextToClipboard", input);
        }
    }
}
