/*
 * The lobby panel of a Pandora instance, with four player slots and three invite buttons.
 * InitCommpont resolves the widgets once and hides every slot, and Start binds the clicks. Each
 * invite button has its own 10-second real-time cooldown and sends CmdPandoraInstanceInviteReq
 * with type 1, 2 or 3 by button. The start button sends a force-start request and hides the panel.
 * AddPlayer and RemovePlayer fill and clear slots, and OnDisable hides them all.
 */
using System.Collections.Generic;
using Proto;
using UnityEngine;

public class MiraclePandoraSecretArea : MonoBehaviour
{
	private GameObject InviteFriendObj;

	private GameObject InviteGuildObj;

	private GameObject InviteWorldObj;

	private GameObject StartObj;

	private List<GameObject> PlayerInfo = new List<GameObject>();

	private List<UISprite> PlayerPortrait = new List<UISprite>();

	private List<UILabel> PlayerName = new List<UILabel>();

	private List<UILabel> PlayerLevel = new List<UILabel>();

	private bool init;

	/// <summary>
	/// Zero means the button was never clicked, so the first click always passes the cooldown.
	/// </summary>
	private float InviteFriendtime;

	private float InviteGuildtime;

	private float InviteWorldtime;

	public void InitCommpont()
	{
		if (!init)
		{
			init = true;
			Transform transform = base.transform;
			InviteFriendObj = transform.Find("PandoraPlaceNode/Btn_FriendsLnvitation").gameObject;
			InviteGuildObj = transform.Find("PandoraPlaceNode/Btn_AllyLnvitation").gameObject;
			InviteWorldObj = transform.Find("PandoraPlaceNode/Btn_WorldLnvitation").gameObject;
			StartObj = transform.Find("PandoraPlaceNode/Btn_Start").gameObject;
			for (int i = 0; i < 4; i++)
			{
				PlayerInfo.Add(transform.Find("PandoraPlaceNode/Sprite_PlayerInformation" + i).gameObject);
				PlayerPortrait.Add(transform.Find("PandoraPlaceNode/Sprite_PlayerInformation" + i + "/Script_PlayerPortrait/HeadShow").GetComponent<UISprite>());
				PlayerName.Add(transform.Find("PandoraPlaceNode/Sprite_PlayerInformation" + i + "/Label_PlayerName").GetComponent<UILabel>());
				PlayerLevel.Add(transform.Find("PandoraPlaceNode/Sprite_PlayerInformation" + i + "/Label_Lv").GetComponent<UILabel>());
			}
			for (int j = 0; j < PlayerInfo.Count; j++)
			{
				PlayerInfo[j].SetActive(false);
			}
		}
	}

	public void Awake()
	{
		InitCommpont();
	}

	public void Start()
	{
		BindClickFunc();
	}

	public void BindClickFunc()
	{
		UIEventListener.Get(InviteFriendObj).onClick = InviteFriendClick;
		UIEventListener.Get(InviteGuildObj).onClick = InviteGuildClick;
		UIEventListener.Get(InviteWorldObj).onClick = InviteWorldClick;
		UIEventListener.Get(StartObj).onClick = StartObjClick;
	}

	public void OnDisable()
	{
		OnMoveOut();
	}

	public void OnMoveOut()
	{
		for (int i = 0; i < PlayerInfo.Count; i++)
		{
			PlayerInfo[i].SetActive(false);
		}
	}

	public void InviteFriendClick(GameObject go)
	{
		// The window includes its end; a click at 100 s blocks clicks until 110 s inclusive, so a
		// click at 110.5 s is sent.
		if (InviteFriendtime != 0f && Time.realtimeSinceStartup - InviteFriendtime <= 10f)
		{
			MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90000031), true, false);
			return;
		}
		InviteFriendtime = Time.realtimeSinceStartup;
		MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90000025), true, false);
		SendInviteData(1u);
	}

	public void InviteGuildClick(GameObject go)
	{
		if (InviteGuildtime != 0f && Time.realtimeSinceStartup - InviteGuildtime <= 10f)
		{
			MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90000031), true, false);
			return;
		}
		InviteGuildtime = Time.realtimeSinceStartup;
		MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90000026), true, false);
		SendInviteData(2u);
	}

	public void InviteWorldClick(GameObject go)
	{
		if (InviteWorldtime != 0f && Time.realtimeSinceStartup - InviteWorldtime <= 10f)
		{
			MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90000031), true, false);
			return;
		}
		InviteWorldtime = Time.realtimeSinceStartup;
		MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90000027), true, false);
		SendInviteData(3u);
	}

	public void StartObjClick(GameObject go)
	{
		CmdInstanceForceStartReq msg = new CmdInstanceForceStartReq();
		byte[] data = Message<PandoraInstanceForceStartMessage>.Instance.GetData(msg);
		Net.NetClient.Instance.SendData(data);
		MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIPandoraPlace);
	}

	public void SendInviteData(uint type)
	{
		CmdPandoraInstanceInviteReq cmdPandoraInstanceInviteReq = new CmdPandoraInstanceInviteReq();
		cmdPandoraInstanceInviteReq.type = type;
		CmdPandoraInstanceInviteReq msg = cmdPandoraInstanceInviteReq;
		byte[] data = Message<PandoraInstanceInviteMessage>.Instance.GetData(msg);
		Net.NetClient.Instance.SendData(data);
	}

	public void AddPlayer(int i, int occ, string name, int level)
	{
		if (Singleton<MiracleHero>.Instance.OnLineHeroRole != null)
		{
			// The guild invite is clickable and white only while the hero has an alliance, and is
			// grey otherwise; the state is refreshed on each AddPlayer.
			InviteGuildObj.GetComponent<BoxCollider>().enabled = Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.HaveAllience;
			InviteGuildObj.GetComponent<UISprite>().color = (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.HaveAllience ? Color.white : Color.gray);
		}
		for (int j = 0; j < PlayerInfo.Count; j++)
		{
			// i == 0 always writes slot 0, even if it is shown; other values take the first hidden
			// slot, and the player is not shown when all four slots are active.
			if (i == 0 || !PlayerInfo[j].activeSelf)
			{
				PlayerInfo[j].SetActive(true);
				OccupationInfo info = InfoMgr<OccupationInfo>.Instance.GetInfo(occ);
				PlayerPortrait[j].spriteName = info.headIcon;
				PlayerName[j].text = name;
				// The level number is followed by surface text 719.
				PlayerLevel[j].text = level + Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(719);
				break;
			}
		}
	}

	public void RemovePlayer(string name)
	{
		// Every slot whose name label equals name is hidden, so duplicate names are all cleared.
		for (int i = 0; i < PlayerInfo.Count; i++)
		{
			if (PlayerName[i].text == name)
			{
				PlayerInfo[i].SetActive(false);
			}
		}
	}
}
