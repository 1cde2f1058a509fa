/*
 * Shows one alliance monster-invasion instance mode as a card. UpdateInfo runs Init on first use,
 * then fills in the difficulty, the unlock condition and the recommended level range. It then
 * switches between the open button and the finished tip, based on finish state in
 * MiracleAllienceData. OnClickOpenThis checks permission, story state and finish state before it
 * shows a confirm box. Confirming sends operation 12 with the instance id.
 */
using UnityEngine;

public class MiracleUIAllienceMonsterInvaItem : MonoBehaviour {

	private UILabel harderLab = null;
	private UISprite logoSpr = null;
	private UILabel lvLab = null;
	private UILabel desLab = null;
	private GameObject openBtn = null;

	/// <summary>
	/// The last instance passed to UpdateInfo; OnClickOpenThis reads its insId and mode, so
	/// UpdateInfo must run before any click.
	/// </summary>
	private GuildInstInfo data;

	private bool haveInit = false;

	private GameObject finishTipsObj=null;
	public void Init()
	{
		haveInit = true;

		Transform selfTransform = this.transform;
		harderLab = selfTransform.Find("Label_DegreeDifficulty").GetComponent<UILabel>();
		logoSpr = selfTransform.Find("Sprite_EventIcon").GetComponent<UISprite>();
		lvLab = selfTransform.Find("Label_RecommendLv").GetComponent<UILabel>();
		desLab = selfTransform.Find("Label_Condition").GetComponent<UILabel>();
		openBtn = selfTransform.Find("UI_Btn_Open").gameObject;
        finishTipsObj = selfTransform.Find("Label3").gameObject;
        // The finished tip text is set once here and is not refreshed in UpdateInfo.
        finishTipsObj.GetComponent<UILabel>().text = Singleton<MiracleLanguageManager>.Instance.GetText(5281);
		UIEventListener.Get (openBtn).onClick = OnClickOpenThis;
	}

	public void UpdateInfo(GuildInstInfo ins)
	{
		if(!haveInit)
		{
			Init();
		}
		data = ins;
		harderLab.text = data.mode.ToString();
		// The condition text is cleared only when the mode is no higher than the value from
		// MonsterInvaHaveActiveID and the alliance level has reached openLevel.
		if (ins.mode <= Singleton<MiracleAllienceData>.Instance.MonsterInvaHaveActiveID() && 
			Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurAllenceInfo.level >= data.openLevel)
		{
			desLab.text = string.Empty;
		}
		else
		{
			// Otherwise text 856 gets openLevel and mode minus one; for example, mode 3 with
			// openLevel 5 passes "5" and "2".
			desLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(856, data.openLevel.ToString(), (data.mode - 1).ToString());
		}
		// Joins the display names of minLevel and maxLevel with a hyphen.
		lvLab.text = Singleton<ToolHelper>.Instance.GetCurLvlShowName(data.minLevel) + "-" + Singleton<ToolHelper>.Instance.GetCurLvlShowName(data.maxLevel);
		if (Singleton<MiracleAllienceData>.Instance.IsHaveFinish(data.activityId))
		{
			if(Singleton<MiracleAllienceData>.Instance.IsHaveMonsterInvaID(1))
			{
				// Returns early and leaves the button and tip exactly as they were before, not
				// switched either way.
				return ;
			}
			openBtn.SetActive(false);
			// The activeInHierarchy check skips SetActive when the tip is already showing.
			if(!finishTipsObj.activeInHierarchy)
			{
				
				finishTipsObj.SetActive(true);
			}
		}
		else
		{
			openBtn.SetActive(true);
			if(finishTipsObj.activeInHierarchy)
			{
				finishTipsObj.SetActive(false);
			}
		}
	}

	public void OnClickOpenThis(GameObject go)
	{
		if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.canOpenInstance)
		{
			MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5378));
			return;
		}
		if(Singleton<MiracleHero>.Instance.OnLineHeroRole.isInStory)
		{
			MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5217));
			return;
		}
		// Shows an error for an instance that is finished and not among the current invasion ids.
		if(Singleton<MiracleAllienceData>.Instance.IsHaveFinish(data.insId)&&!Singleton<MiracleAllienceData>.Instance.IsHaveMonsterInvaID(data.insId))
		{
			MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90003710));
			return ;
		}
		// The confirm text is built inside the panel callback; the send happens only in the
		// callback passed to ShowBox.
		MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIConfirmBox, Vector3.zero, (box) =>
		{
			string text = Singleton<MiracleLanguageManager>.Instance.GetText(785, Singleton<MiracleLanguageManager>.Instance.GetText(751), Singleton<MiracleLanguageManager>.Instance.GetText(560001006, data.mode));
			box.ShowBox(text, () =>
			{
				DebugUtil.Log("GuildOptType_OpenInstance " + data.insId);
				// Operation code 12, with "0" as the string argument and insId widened to ulong.
				Singleton<MiracleAllienceData>.Instance.SendOperateAllienceMsg(12, "0", (ulong)data.insId, 0);
			});
		});
	}
}
