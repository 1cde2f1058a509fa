/*
 * Shows the alliance instance scoreboard: five value labels, two of them as progress against
 * maxima from the instance table, plus five gate lights found in the scene. ShowInstanceInfo must
 * run before the score updates, since it zeros the values and reads maxWave and maxCount. The
 * update methods then fill slots 0-1, slot 2 and slots 3-4 from server data.
 */
using System.Collections.Generic;
using UnityEngine;
using Proto;

public class UIAllienceMonsterInva : MonoBehaviour
{
    UILabel[] valLabStr;
    uint[] valDataStr;
    bool haveInit;
    List<GameObject> tipsLightList = new List<GameObject>();
    int maxWave;
    int maxCount;
    public void Init()
    {
        valLabStr = new UILabel[5];
        valDataStr = new uint[5];
        for (int i = 0; i < 5; i++)
        {
            // Slot i reads the Value label under child i+1 of the grid.
            valLabStr[i] = transform.Find("Trans/Grid/"+(i+1).ToString()+"/Value").GetComponent<UILabel>();
        }
        haveInit = true;
    }

    public void ShowInstanceInfo(int insID)
    {
        if (!haveInit)
        {
            Init();
        }

        for (int i = 0; i < valLabStr.Length; i++)
        {
            valDataStr[i] = 0;
            valLabStr[i].text = valDataStr[i].ToString();
        }



        GuildInstInfo tempInfo=null;
        // Takes the first table entry with activityId 1 and a matching insId; if none matches,
        // tempInfo stays null and the next line throws.
        foreach (KeyValuePair<int,GuildInstInfo>pair in InfoMgr<GuildInstInfo>.Instance.InfoDic)
        {
            if (pair.Value.activityId == 1 && pair.Value.insId == insID)
            {
                tempInfo = pair.Value;
                break;
            }
        }

        maxCount = tempInfo.maxCount;
        maxWave = tempInfo.maxWave;

        // Example: with maxWave 10 this shows "0 / 10".
        valLabStr[0].text = "0" + " / " + maxWave.ToString();//tunshishu
        valLabStr[1].text = "0" + " / " + maxCount.ToString();//zhuaguai

      

    }

    public GameObject GetObj(GameObject[] objs, int gateIndex)
    {
        for (int i = 0; i < objs.Length; i++)
        {
            // Finds the object whose name is gateIndex+1 and returns null when there is none.
            if (objs[i].name.Equals((gateIndex + 1).ToString()))
            {
                return objs[i];
            }
        }

        return null;
    }

    public void ShowLightTips(int[] gateIndex)
    {
        // The light list is kept while the panel lives: the search by tag finds only active lights,
        // and those turned off here stay in it. gateIndex needs at least five entries.
        if (tipsLightList.Count == 0)
        {
            GameObject[] gos = GameObject.FindGameObjectsWithTag("BindScript");
        
            for (int i = 0; i < 5; i++)
            {
                // List index i holds the light named i+1; a light not found is stored as null.
                tipsLightList.Add(GetObj(gos,i));
            }
        }
        for (int i = 0; i < tipsLightList.Count; i++)
        {
            // Any nonzero entry turns the gate's light on, and zero turns it off.
            if (gateIndex[i] != 0)
            {
                if (!tipsLightList[i].activeInHierarchy)
                {
                    tipsLightList[i].SetActive(true);
                }
            }
            else
            {
                if (tipsLightList[i].activeInHierarchy)
                {
                    tipsLightList[i].SetActive(false);
                }
            }
        }
    }

    public void OnDestroy()
    {
        CleanLightTips();
    }

    public void CleanLightTips()
    {
        tipsLightList.Clear();
    }

    public void UpdateScoreInfo(List<uint> data)
    {
        // Uses only the first two entries, so data needs at least two.
        for (int i = 0; i < 2; i++)
        {
            valDataStr[i] = data[i];
            // Whenever slot 0 equals 1, IsPassInstance is set to false.
            if (valDataStr[0] == 1)
            {
                Singleton<MiracleInstanceMessage>.Instance.IsPassInstance = false;
            }
            if (i == 0)
            {
                valLabStr[i].text = valDataStr[i].ToString() + " / " + maxWave.ToString();
            }
            else if (i == 1)
            {
                valLabStr[i].text = valDataStr[i].ToString() + " / " + maxCount.ToString();
            }
        }
    }

    public void UpdateScoreInfo(uint data)
    {
        // Slot 2 shows a plain count with no maximum.
        valDataStr[2] = data;
        valLabStr[2].text = valDataStr[2].ToString();
    }

    public void UpdateStatInfo(CmdGuildInstanceStatInfoNtf ntf)
    {
        // Slots 3 and 4 show the exp and contribution rewards from the notification.
        valDataStr[3] = ntf.prizeExp;
        valLabStr[3].text = valDataStr[3].ToString();
        valDataStr[4] =ntf.prizeContri;
        valLabStr[4].text = valDataStr[4].ToString();
    }
}
