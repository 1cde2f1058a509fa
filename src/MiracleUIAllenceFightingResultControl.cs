/*
 * Fills the end-of-battle result panel for the alliance territory fight. ShowMenu first runs Init,
 * which finds the widgets and wires the buttons only once. It then loads the win or loss logo
 * asynchronously and sets the winner text, up to three ranked names with their owners, the score
 * and kill count, and up to three reward slots. Each reward slot is renamed to its item id so the
 * click handler can read the id back from the object name. OK closes any item box and then the
 * panel.
 */
using UnityEngine;
using System.Collections.Generic;

public class MiracleUIAllenceFightingResultControl : MonoBehaviour
{
	private UITexture winResultSpr;
	private UILabel winAllenceNameLab;
	private List<UILabel> keymonNameList = new List<UILabel>();
	private List<UILabel> keymonOwnerList = new List<UILabel>();
	private List<UILabel> datatInfoList = new List<UILabel>();
	private List<GameObject> itemList = new List<GameObject>();
	
    public void Init()
    {
		// itemList is filled only here, so a non-empty list means Init already ran; repeated
		// ShowMenu calls then add no duplicate entries or handlers.
		if (itemList.Count > 0)
			return;

		winResultSpr = this.transform.Find("AccountLogo").GetComponent<UITexture>();

		UIEventListener.Get(transform.Find("Btn_OK").gameObject).onClick = OnClickConfirmLeave;

		winAllenceNameLab = this.transform.Find("Label_Result").GetComponent<UILabel>();

		for(int i = 1; i < 4; i++){
            keymonNameList.Add(transform.Find("Label_Ranking/Label_Name" + i.ToString()).GetComponent<UILabel>());
			keymonOwnerList.Add(transform.Find("Label_Ranking/Label_Num" + i.ToString()).GetComponent<UILabel>());
		}

		datatInfoList.Add(transform.Find("Label_Reward/Label_IndividualScore/Label_Score").GetComponent<UILabel>());
		datatInfoList.Add(transform.Find("Label_Reward/Label_Killer/Label_KillerNum").GetComponent<UILabel>());

        for (int i = 1; i < 4; i++)
        {
            GameObject go = transform.Find("Label_Reward/Label_VictoryReward/" + i.ToString()).gameObject;
            itemList.Add(go);
            UIEventListener.Get(go).onClick = OnClickOpenItemDetial;
        }

        UIEventListener.Get(transform.Find("MainBG").gameObject).onClick = OnClickCloseItemDetial;
    }

	public void ShowMenu(bool isWin,string winerName,string[] keyMonName,string[] keyMonOwner,string[] myScore, int[] rewardId,int[] rewardCount)
	{
	    Init();

		if(isWin)
		{
            MiracleResourceManager.Instance.LoadAssetBundle("ui_wininglogo", MiracleEnumType.TargetType.TEXTURE, typeof(Texture), delegate(Object asset)
		    {
		        // The load finishes later. A destroyed component compares equal to null in Unity,
		        // and in that case the texture is not applied and the bundle load is removed.
		        if (this != null)
                {
                    Texture s = (Texture)asset;
                    if (s != null)
                    {
                        winResultSpr.mainTexture = s;
                    }
                    else
                    {
                        Debug.LogError("cant find npc icon in Resources/Texture/UI_WiningLogo.png");
                    }
                }
                else
                {
                    MiracleResourceManager.Instance.RemoveLoadAssetBundle("ui_wininglogo", MiracleEnumType.TargetType.TEXTURE, false);
                }
                
            });
		}
		else
		{
            MiracleResourceManager.Instance.LoadAssetBundle("ui_failurelogo", MiracleEnumType.TargetType.TEXTURE, typeof(Texture), delegate(Object asset)
            {
                if (this != null)
                {
                    Texture s = (Texture)asset;
                    if (s != null)
                    {
                        winResultSpr.mainTexture = s;
                    }
                    else
                    {
                        Debug.LogError("cant find npc icon in Resources/Texture/UI_FailureLogo");
                    }
                }
                else
                {
                    MiracleResourceManager.Instance.RemoveLoadAssetBundle("ui_failurelogo", MiracleEnumType.TargetType.TEXTURE, false);
                }

            });
		}
	
		// A null or empty name uses text 6095; otherwise text 1314 is formatted with the winner's
		// name.
		if(string.IsNullOrEmpty(winerName))
		{
			winAllenceNameLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(6095);
		}
		else
		{
			winAllenceNameLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(1314,winerName);
		}

		for(int i = 0;i < keymonNameList.Count;i++)
		{
			// keyMonOwner must have at least as many entries as keyMonName. Rows past the given
			// names are blanked.
			if(i < keyMonName.Length)
			{
				keymonNameList[i].text = keyMonName[i];
				keymonOwnerList[i].text = keyMonOwner[i];
			}
			else
			{
				keymonNameList[i].text = string.Empty;
				keymonOwnerList[i].text = string.Empty;
			}
		}

		// myScore needs at least two entries: the first goes to the individual score label and the
		// second to the kill count.
		datatInfoList[0].text = myScore[0];
		datatInfoList[1].text = myScore[1];

		for (int i = 0; i < itemList.Count; i++)
		{
		    if (i < rewardId.Length)
		    {
		        ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(rewardId[i]);
		        // Renaming the slot to the item id lets OnClickOpenItemDetial parse the id back
		        // from go.name. rewardCount is read at the same index as rewardId.
		        this.itemList[i].name = info.itemId.ToString();
		        this.itemList[i].gameObject.SetActive(true);

		        UISprite tempSpr = itemList[i].transform.Find("Sprite_VictoryRewardItem").GetComponent<UISprite>();
		        UILabel tempLab = itemList[i].transform.Find("Label_Num").GetComponent<UILabel>();

                Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(info, tempSpr, 0);
                // The lock marker exists only on some slots and is shown when the item's atlasType
                // is 1.
                if (tempSpr.transform.FindChild("UI_PetLock") != null)
                    tempSpr.transform.FindChild("UI_PetLock").gameObject.SetActive(info.atlasType == 1);
		        tempSpr.spriteName = info.icon;
		        tempLab.text = rewardCount[i].ToString();
					
                tempSpr = this.itemList[i].transform.Find("Sprite_ItemBg").GetComponent<UISprite>();
		        Singleton<ToolHelper>.Instance.SetItemStaticQulity(info.color, tempSpr);
		    }
		    else
		    {
		        this.itemList[i].gameObject.SetActive(false);
		    }
		}
	}

	public void OnClickOpenItemDetial(GameObject go)
	{
		int tempIndex = int.Parse(go.name);
		MiracleTaskMoveControl.Instance.ShowItemDetial(tempIndex, Vector3.zero, true);
	}

	public void OnClickCloseItemDetial(GameObject go)
	{
		MiracleUIManager.Instance.CloseItemBox();
	}

	public void OnClickConfirmLeave(GameObject go)
	{
		// Closes any open item detail before closing the result panel.
		MiracleUIManager.Instance.CloseItemBox();
		MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIAllianceTerritoryResult);
	}
}
