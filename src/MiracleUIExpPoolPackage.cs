/*
 * Shows the sealed-experience pool panel: the limit-level name, the remaining time, the current
 * gain rate, three tier rates and a three-part progress bar. It reads its figures from the online
 * hero role and from MiracleUIExpPool.Instance, which must already hold curLevelInfo. InitView
 * fills everything when the panel opens, and FreshShow repeats the update on each countdown tick.
 * The extract button works only while the hero is below the limit level; it asks for confirmation
 * first and then sends an extract request to the server.
 */
using UnityEngine;
using enum2int;
using Proto;
using Net;

public class MiracleUIExpPoolPackage : MonoBehaviour
{
    private GameObject closeBtn;
    private GameObject extractBtn;
    private UILabel[] poolData;
    private UILabel[] scales;
    private UILabel expLabel;
	/// <summary>
	/// The background sprite's width, used as the length of a full bar.
	/// </summary>
	private int maxWidth;
	private UISprite curExpLineWidth;

    private bool init = false;

    /// <summary>
    /// The limit level last drawn, so FreshShow rewrites the level name only when it changes.
    /// </summary>
    private uint limitLvl = 0;

    // Use this for initialization
    public void Start()
    {
        InitCommpent();
    }

	/// <summary>
	/// Runs once; it is also called from InitView and FreshShow because those can run before Start.
	/// </summary>
	public void InitCommpent()
    {
        if (init)
        {
            return;
        }
        init = true;

        Transform tf = this.transform;
        closeBtn = tf.Find("BtnClose").gameObject;
        extractBtn = tf.Find("Btn_ExtractExp").gameObject;

		maxWidth = tf.Find("ExpPoolNode/UIExpLine/UI_ExpBG01").GetComponent<UISprite>().width;
		curExpLineWidth = tf.Find("ExpPoolNode/UIExpLine/UI_ExpLine").GetComponent<UISprite>();
		expLabel = tf.Find("ExpPoolNode/UIExpLine/expLabel").GetComponent<UILabel>();

        poolData = new UILabel[3];
        for(int i = 0; i < poolData.Length; i++)
        {
            // For i = 0 the path is "ExpPoolData/Data1/Container/LabelData1": level name, then
            // remaining time, then gain rate.
            poolData[i] = tf.Find("ExpPoolData/Data" + (i + 1).ToString() + "/Container/LabelData" + (i + 1).ToString()).GetComponent<UILabel>();
        }

        scales = new UILabel[3];
        for(int i = 0; i < scales.Length; i++)
        {
            // Finds the three tier labels expLabel1 to expLabel3, one for each factor entry.
            scales[i] = tf.Find("ExpPoolNode/expLabel" + (i + 1).ToString()).GetComponent<UILabel>();
        }
        
        UIEventListener.Get(extractBtn).onClick = OnClickExtractBtn;
        UIEventListener.Get(closeBtn).onClick = OnClose;
    }

	public void InitView()
    {
        InitCommpent();

        for(int i = 0; i < scales.Length; i++)
        {
            // Without a pool instance or level info, the tier labels keep their previous text.
            if(MiracleUIExpPool.Instance != null && MiracleUIExpPool.Instance.curLevelInfo != null)
            {
                scales[i].text = Singleton<MiracleLanguageManager>.Instance.GetText(5638, MiracleUIExpPool.Instance.curLevelInfo.factor[i]);
            }
        }
        limitLvl = Singleton<MiracleHero>.Instance.OnLineHeroRole.curLimitLvl;

        poolData[0].text = Singleton<ToolHelper>.Instance.GetCurLvlShowName((int)Singleton<MiracleHero>.Instance.OnLineHeroRole.curLimitLvl);
		
        // The value 9999 shows fixed text 5787 instead of a countdown.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.limitOpenTime != 9999)
        {
            poolData[1].text = SetOpenTimeShow();
        }
        else
        {
            poolData[1].text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(5787);
        }

        // Below the limit level, fixed text 5785 is shown instead of a rate. Otherwise the rate of
        // the current tier is shown, at index tier − 1, and tier 0 falls back to the first factor.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.level < Singleton<MiracleHero>.Instance.OnLineHeroRole.curLimitLvl)
        {
            poolData[2].text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText( 5785);
        }
        else if (MiracleUIExpPool.Instance.curExpGetScale != 0)
        {
			poolData[2].text = Singleton<MiracleLanguageManager>.Instance.GetText(5638, MiracleUIExpPool.Instance.curLevelInfo.factor[MiracleUIExpPool.Instance.curExpGetScale-1]);
		}
        else
        {
			poolData[2].text = Singleton<MiracleLanguageManager>.Instance.GetText(5638, MiracleUIExpPool.Instance.curLevelInfo.factor[0]);
		}
        UpdateExpLineValueShow();
    }

	public void UpdateExpLineValueShow()
    {
        int curWidth = 0;
        // Each tier fills one third of the bar. With maxWidth 300 and sealexp {100, 200, 300}, 50
        // exp gives 300 × (0.5 / 3) = 50, 150 exp gives 300 × (0.5 / 3 + 1/3) = 150, and 300 or
        // more fills the bar.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.limitSaveExp < MiracleUIExpPool.Instance.curLevelInfo.sealexp[0])
        {
            curWidth = (int)(this.maxWidth * (((float)Singleton<MiracleHero>.Instance.OnLineHeroRole.limitSaveExp / MiracleUIExpPool.Instance.curLevelInfo.sealexp[0]) / 3));
        }
        else if (Singleton<MiracleHero>.Instance.OnLineHeroRole.limitSaveExp < MiracleUIExpPool.Instance.curLevelInfo.sealexp[1])
        {
            // The cast to float makes the division fractional; the result is offset by 1/3 because
            // the first third is already full.
            curWidth = (int)(this.maxWidth * (((float)(Singleton<MiracleHero>.Instance.OnLineHeroRole.limitSaveExp - MiracleUIExpPool.Instance.curLevelInfo.sealexp[0]) / 
                                            (MiracleUIExpPool.Instance.curLevelInfo.sealexp[1] - MiracleUIExpPool.Instance.curLevelInfo.sealexp[0])) / 3 + 1f / 3f));
        }
        else if (Singleton<MiracleHero>.Instance.OnLineHeroRole.limitSaveExp < MiracleUIExpPool.Instance.curLevelInfo.sealexp[2])
        {
			curWidth = (int)(this.maxWidth * (((float)(Singleton<MiracleHero>.Instance.OnLineHeroRole.limitSaveExp - MiracleUIExpPool.Instance.curLevelInfo.sealexp[1]) / 
                                              (MiracleUIExpPool.Instance.curLevelInfo.sealexp[2] - MiracleUIExpPool.Instance.curLevelInfo.sealexp[1])) / 3 + 2f / 3f));
        }
        else
        {
            curWidth = this.maxWidth;
        }
        curExpLineWidth.width = curWidth;
        // The text shows stored exp against the last threshold, for example "150/300".
        this.expLabel.text = string.Format("{0}/{1}", Singleton<MiracleHero>.Instance.OnLineHeroRole.limitSaveExp, MiracleUIExpPool.Instance.curLevelInfo.sealexp[2]);

        uint tempScale = MiracleUIExpPool.Instance.curExpGetScale;
        // Green for tier 1, orange for 2 and dark red for 3; any other tier keeps the bar's
        // current colour.
        switch (tempScale)
        {
            case 1:
                curExpLineWidth.color = Color.green;
                break;
            case 2:
                curExpLineWidth.color = new Color(252.0f / 255.0f, 177.0f / 255.0f, 16.0f / 255.0f);
                break;
            case 3:
                curExpLineWidth.color = new Color(186.0f / 255.0f, 13.0f / 255.0f, 13.0f / 255.0f);
                break;
            default:
                return;
        }
    }
	
	/// <summary>
	/// Uses the largest whole unit of haveTime, with integer division truncating: 7200 s gives "2"
	/// plus text 6933 and 5399 s gives "1" plus text 6933. At 0 it returns "0" with no unit text.
	/// </summary>
	public string SetOpenTimeShow()
	{
        uint num = 0;
		string showString = "";
		if(MiracleUIExpPool.Instance.haveTime > 0)
		{
			if((MiracleUIExpPool.Instance.haveTime/86400) > 0)
			{
				num = (uint)(MiracleUIExpPool.Instance.haveTime / 86400);
				showString = Singleton<MiracleLanguageManager>.Instance.GetText(6932);
			}
			else if((MiracleUIExpPool.Instance.haveTime/3600) > 0)
			{
				num = (uint)(MiracleUIExpPool.Instance.haveTime / 3600);
				showString = Singleton<MiracleLanguageManager>.Instance.GetText(6933);
			}
			else if((MiracleUIExpPool.Instance.haveTime/60) > 0)
			{
				num = (uint)(MiracleUIExpPool.Instance.haveTime / 60);
				showString = Singleton<MiracleLanguageManager>.Instance.GetText(6934);
			}
			else
			{
				num = MiracleUIExpPool.Instance.haveTime;
				showString = Singleton<MiracleLanguageManager>.Instance.GetText(6935);
			}
		}
		return string.Format("{0}{1}", num, showString);
    }

    public void OnClose(GameObject go)
    {
		MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIExpPool);
    }

	public void OnClickExtractBtn(GameObject go)
    {
        // Extraction is refused with tip 1163 once the hero's level reaches the limit level.
        if(Singleton<MiracleHero>.Instance.OnLineHeroRole.level >= Singleton<MiracleHero>.Instance.OnLineHeroRole.curLimitLvl)
        {
			MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(1163));
            return;
        }

		MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox, Vector3.zero, (confirm) => 
       {
			string str = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(6525);
          // Confirming sends the request; no action is given for cancel.
          confirm.ShowBox(str, SendExtractLimitExpReq, null);
      });

    }

    public void SendExtractLimitExpReq()
    {
        // Sends a request object with no fields set here; the pool figures change only through
        // later server data.
        CmdAttrLevelSealGetExpReq proto = new CmdAttrLevelSealGetExpReq();
        byte[] data = Message<AttrLevelSealGetExpReq>.Instance.GetData<CmdAttrLevelSealGetExpReq>(proto);
        NetClient.Instance.SendData(data);
    }

    public void FreshShow()
    {
        InitCommpent();

        // The level name is rewritten only when the limit level differs from the one drawn by
        // InitView or by an earlier refresh.
        if (limitLvl != Singleton<MiracleHero>.Instance.OnLineHeroRole.curLimitLvl)
        {
            limitLvl = Singleton<MiracleHero>.Instance.OnLineHeroRole.curLimitLvl;
            poolData[0].text = Singleton<ToolHelper>.Instance.GetCurLvlShowName((int)Singleton<MiracleHero>.Instance.OnLineHeroRole.curLimitLvl);
        }

        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.limitOpenTime != 9999)
        {
            poolData[1].text = SetOpenTimeShow();
        }
        else
        {
            poolData[1].text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(5787);
        }

		if (Singleton<MiracleHero>.Instance.OnLineHeroRole.level < Singleton<MiracleHero>.Instance.OnLineHeroRole.curLimitLvl)
		{
			poolData[2].text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText( 5785);
		}
		else if (MiracleUIExpPool.Instance.curExpGetScale != 0)
		{
			poolData[2].text = Singleton<MiracleLanguageManager>.Instance.GetText(5638, MiracleUIExpPool.Instance.curLevelInfo.factor[MiracleUIExpPool.Instance.curExpGetScale-1]);
		}
		else
		{
			poolData[2].text = Singleton<MiracleLanguageManager>.Instance.GetText(5638, MiracleUIExpPool.Instance.curLevelInfo.factor[0]);
		}
        UpdateExpLineValueShow();
    }
}
