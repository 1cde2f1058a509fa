/*
 * Runs a panel of five battle-mode slots. On first show it wires the click handlers and caches
 * each slot's labels, highlight object and three sprites, then paints every slot as unlocked
 * (named) or locked (gray) and highlights the stored mode. Clicking a slot changes only the local
 * curMode. The settings data is written only after the use button passes a transformation check, a
 * three-second cooldown and a confirm box. The config button opens a settings panel for the local
 * selection and closes this one.
 */
using System.Collections.Generic;
using UnityEngine;
public class MiracleUIFightSelect :MonoBehaviour
{
    /// <summary>
    /// Mode numbers run from 1 to 5, while every array here is indexed 0 to 4, so slot index =
    /// curMode - 1.
    /// </summary>
    int curMode = 1;
    UILabel[] nameLabStr = new UILabel[5];
    UILabel[] nameLab2Str = new UILabel[5];
    GameObject[] selectStateObjStr = new GameObject[5];
    Color grayCol = new Color(22/255f, 70/255f, 85/255f);//别改
    Color normalCol = Color.white;//别改
    /// <summary>
    /// Keyed by slot index 0 to 4; each list holds Sprite, BG and BG2 in that order, and ShowMenu
    /// treats entry [0] as the colour of the whole slot.
    /// </summary>
    Dictionary<int, List<UISprite>> sprDic = new Dictionary<int, List<UISprite>>();

    bool hasInit = false;

    /// <summary>
    /// Holds the time of the last accepted use click. It starts at 0, so a use click in the first
    /// three seconds of play is also refused.
    /// </summary>
    float lastClickTime;
    private void Init()
    {
        // Init must run only once, because a second run would make sprDic.Add throw on duplicate
        // keys.
        hasInit = true;
        Transform t = transform;
        for (int i = 0; i < 5; i++)
        {
            // Slot objects are named "1" to "5"; OnClickSelectMode parses that name back into a
            // mode number.
            GameObject go = t.Find("Node/" + (i + 1).ToString()).gameObject;
            UIEventListener.Get(go).onClick = OnClickSelectMode;
            nameLabStr[i] = go.transform.Find("Label").GetComponent<UILabel>();
            nameLab2Str[i] = go.transform.Find("Sprite1/Label").GetComponent<UILabel>();
            selectStateObjStr[i] = go.transform.Find("Sprite1").gameObject;
          
            List<UISprite> lstSpr = new List<UISprite>();
            lstSpr.Add(go.transform.Find("Sprite").GetComponent<UISprite>());
            lstSpr.Add(go.transform.Find("BG").GetComponent<UISprite>());
            lstSpr.Add(go.transform.Find("BG2").GetComponent<UISprite>());
            sprDic.Add(i, lstSpr);
        }


        UIEventListener.Get(t.Find("Btn/InfoBtn").gameObject).onClick = OnClickOpenTipsObj;
        tipsObj = t.Find("GameDescription").gameObject;
        UIEventListener.Get(t.Find("GameDescription/Btn/BtnClosed").gameObject).onClick = OnClickCloseTipsObj;
        UIEventListener.Get(t.Find("Btn/BtnClosed").gameObject).onClick = OnClickClose;
        UIEventListener.Get(t.Find("Btn/BtnUse").gameObject).onClick = OnClickUseSelect;
        UIEventListener.Get(t.Find("Btn/BtnCongfigure").gameObject).onClick = OnClickOpenConfig;
    }
    public void ShowMenu()
    {
        if (!hasInit)
        {
            Init();
        }
        // Reloading from the settings data discards any slot clicked but not confirmed during a
        // previous opening.
        curMode = MiracleFightSettingData.Instance.CurMode;
        string noOpenStr = Singleton<MiracleLanguageManager>.Instance.GetText(5880);

        for (int i = 0; i < nameLabStr.Length; i++)
        {
            bool open = MiracleFightSettingData.Instance.IsUnLock(i + 1);
            if (open)
            {
                // Slot i reads ConfigList[i]. When the stored name is empty it falls back to text
                // id 7537 + i, so slot index 2 shows text 7539.
                string nameStr = Singleton<ToolHelper>.Instance.ConvertByteToString(MiracleFightSettingData.Instance.ConfigList[i].name);
                if (string.IsNullOrEmpty(nameStr))
                {
                    nameStr = Singleton<MiracleLanguageManager>.Instance.GetText(7537 + i);
                }
                nameLabStr[i].text = nameStr;

                // Only the first sprite is compared, because all three are always recoloured
                // together.
                if (sprDic[i][0].color != normalCol)
                {
                    sprDic[i][0].color = normalCol;
                    sprDic[i][1].color = normalCol;
                    sprDic[i][2].color = normalCol;
                }
            }
            else
            {
               
                if (sprDic[i][0].color != grayCol)
                {
                    sprDic[i][0].color = grayCol;
                    sprDic[i][1].color = grayCol;
                    sprDic[i][2].color = grayCol;
                }
                nameLabStr[i].text = noOpenStr;
            }
            // The highlight label copies whichever text either branch set, so both labels always
            // match.
            nameLab2Str[i].text = nameLabStr[i].text;
        }
        UpdateSelectState();
        // The tips panel always starts hidden; null is fine because the handler ignores its
        // argument.
        OnClickCloseTipsObj(null);
        gameObject.SetActive(true);
    }
    public void UpdateSelectState()
    {
        int curSelect = curMode - 1;
        for (int i = 0; i < selectStateObjStr.Length; i++)
        {
            bool state = curSelect == i;
            if (selectStateObjStr[i].activeSelf != state)
            {
                selectStateObjStr[i].SetActive(state);
            }
        }
    }
    public void OnClickSelectMode(GameObject go)
    {
        // int.Parse throws if a slot's object name is not a number.
        int select = int.Parse(go.name);
        if (!MiracleFightSettingData.Instance.IsUnLock(select))
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(1346), true, false);
            return;
        }
        if (select != curMode)
        {
            curMode = select;
            UpdateSelectState();

            DebugUtil.Log("select mode " + curMode);
        }
    }
    public void OnClickClose(GameObject go)
    {
        gameObject.SetActive(false);
    }
    public void OnClickUseSelect(GameObject go)
    {
        if (Singleton<MiracleTransformerMessage>.Instance != null && !Singleton<MiracleTransformerMessage>.Instance.CanUseUIInTransformation(true))
        {
            return;
        }
        // The timestamp changes only on accepted clicks. With the last accepted click at 10.0 and
        // a new one at 12.5, the gap of 2.5 is refused. Because it is stamped before the confirm
        // box, cancelling still starts the cooldown.
        if (Time.realtimeSinceStartup - lastClickTime < 3.0f)
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5510), true, false);
            return;
        }
        lastClickTime = Time.realtimeSinceStartup;
        MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox, Vector3.zero,
            delegate (MiracleConfirmBox box)
            {
                string textContent = Singleton<MiracleLanguageManager>.Instance.GetText(1347);
                box.ShowBox(textContent, delegate
                {
                    // The closure reads curMode when the user confirms, not when the button was
                    // clicked.
                    MiracleFightSettingData.Instance.CurMode = curMode;
                    MiracleFightSettingData.Instance.ChangeBattleConfige(MiracleFightSettingData.Instance.ConfigList[curMode - 1]);
                    OnClickClose(null);
                });
            });
    }

    public void OnClickOpenConfig(GameObject go)
    {
        if (Singleton<MiracleTransformerMessage>.Instance != null && !Singleton<MiracleTransformerMessage>.Instance.CanUseUIInTransformation(true))
        {
            return;
        }
        MiracleUIManager.Instance.ShowPanel<MiracleUIFightSettingControl>(MiracleEnumType.UIType.UIBattleConfigure, Vector3.zero,
            delegate (MiracleUIFightSettingControl fight)
            {
                MiracleFightSettingData.Instance.fightSettingControl = fight;
                // The settings panel receives the local, possibly unconfirmed selection.
                fight.ShowMenu(curMode);
            });
        // This panel closes right after the request and does not wait for the callback.
        OnClickClose(null);
    }

    GameObject tipsObj;
    public void OnClickOpenTipsObj(GameObject go)
    {
        if (!tipsObj.activeSelf)
        {
            tipsObj.SetActive(true);
        }
    }

    public void OnClickCloseTipsObj(GameObject go)
    {
        if (tipsObj.activeSelf)
        {
            tipsObj.SetActive(false);
        }
    }
}
