/*
 * Boots the client from the first scene. It caches the logo and UI pool, loads config tables and
 * managers, and creates a persistent Global object. It then loads the guide and HUD prefabs and,
 * from an asset bundle, the lobby scene. Once that scene is loaded it either starts the guide
 * story or begins login, which in SDK mode opens the SDK login view and account panel, and
 * otherwise first shows a downloaded notice. Closing the notice fetches the server list, retrying
 * through FailAction before offering retry or quit, and the loading label and progress bar can be
 * updated meanwhile.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using Net;

public class MiracleFirst : MonoBehaviour
{
	public GameObject surface;
	public UILabel m_loadLab;
	public UILabel m_downLab;
	public UISprite m_Sprite;
    public GameObject UIPool;

    public GameObject m_hudroot;
    /// <summary>
    /// Server-list retries used so far; CloseNotice resets it and FailAction counts it up.
    /// </summary>
    private int connectcount = 0;
	/// <summary>
	/// The first instance to wake is kept; later copies leave it unchanged.
	/// </summary>
	public static MiracleFirst instance;
	private int frameCount;
	private int index = 0;

    private static Action<MiracleUIAccountManager> cir;

	public void Awake()
	{      
		// Logo and PoolManagerUI must exist as children; the logo is destroyed once the lobby
		// scene finishes loading.
		surface = transform.FindChild("Logo").gameObject;
		UIPool = transform.Find("PoolManagerUI").gameObject;

		Singleton<ToolHelper>.Instance.AddComponent<MiracleUISpawnPool>(UIPool);
		Singleton<ToolHelper>.Instance.AddComponent<MiracleResizeTextureBG>(surface.gameObject);


		if (null == instance)
			instance = this;
    }

	public void Start()
	{
		Singleton<MiracleUISocialVoiceUtil>.Instance.YunVa_Init(false);
		Begin();
	}

	/// <summary>
	/// Picks one server-list URL: by SDK game id when it is nonzero, else by the key from
	/// LoadServerConfigURL, then starts GetServerConfig with faction, which callers here set to
	/// FailAction. An unknown game id only logs and the fetch still starts with an empty list; a
	/// negative or unknown local key returns without fetching or calling faction.
	/// </summary>
	public void LoginSucessGetServerList(Action faction)
	{
        DebugUtil.Log("<color=red>SDKController.Instance.Gameid :" + SDKController.Instance.Gameid.ToString() + "</color>");
        List<string> i_urlList = new List<string>();
        if (SDKController.Instance.Gameid != 0)
        {
            if (Singleton<ToolHelper>.Instance.gameIdAndServerCoinfig.ContainsKey(SDKController.Instance.Gameid))
            {
                i_urlList.Add(Singleton<ToolHelper>.Instance.gameIdAndServerCoinfig[SDKController.Instance.Gameid]);
            }
            else
            {
                DebugUtil.LogError(string.Format("SDK gameId:{0} 没有配置服务器列表的URL", SDKController.Instance.Gameid));

            }
        }
        else
        {
            int _key = Singleton<ToolHelper>.Instance.LoadServerConfigURL();
            DebugUtil.Log("WorldConfigUrl key:" + _key);
            if (_key < 0 || !Singleton<ToolHelper>.Instance.gameIdAndServerCoinfig.ContainsKey(_key))
            {
                DebugUtil.LogError("WorldConfigUrl Get Failed!");
                return;
            }
            DebugUtil.Log(Singleton<ToolHelper>.Instance.gameIdAndServerCoinfig[_key]);
            i_urlList.Add(Singleton<ToolHelper>.Instance.gameIdAndServerCoinfig[_key]);
        }
        StartCoroutine(Singleton<ToolHelper>.Instance.GetServerConfig(i_urlList, faction));
        SDKController.Instance.Unity2Java_SDKBreakPoint(7);

    }

	/// <summary>
	/// Global is created and kept across scenes before SubBegin, because LoadLobbyScene reads
	/// MiracleGlobal.Instance.Lobby_All.
	/// </summary>
	public void Begin()
	{
        Singleton<ToolHelper>.Instance.PreLoadData();
		Singleton<ToolHelper>.Instance.LoadConfigTable();		
		MiracleGameManager.Instance.InitShadowMat();
		MiracleGameManager.Instance.InitCampColor();
        MiracleUIManager.Instance.InitUIFaceSound();
		GameObject go = new GameObject("Global");
		DontDestroyOnLoad(go);
		MiracleGlobal.Instance = go.AddComponent<MiracleGlobal>();
		SubBegin();
	}

	public void SubBegin()
	{
		if (MiracleGameManager.Instance != null)
			MiracleGameManager.Instance.InitItemWithModelDic();

		// Each callback parents its prefab under PanelRoot with identity rotation and unit scale;
		// the guide root sits at z -5000 on the Guild layer, the HUD root at z 100.
		MiracleResourceManager.Instance.LoadUIAssetBundle("NewGuild", MiracleEnumType.TargetType.UI, typeof(GameObject), (asset) => {
			GameObject prefab = asset as GameObject;
			GameObject goc = MiracleResourceManager.Instance.Instantiate(prefab, "NewGuild");
			Transform t = goc.transform;
			t.parent = transform.FindChild("PanelRoot").transform;
			t.localPosition = new Vector3(0, 0, -5000);
			t.localRotation = Quaternion.identity;
			t.localScale = Vector3.one;
			goc.layer = LayerMask.NameToLayer("Guild");
			goc.name = "NewGuild";
			goc.SetActive(true);
		});


		MiracleResourceManager.Instance.LoadUIAssetBundle("HUDRoot", MiracleEnumType.TargetType.UI, typeof(GameObject), (asset) => {
			GameObject prefab = asset as GameObject;
			GameObject goc = MiracleResourceManager.Instance.Instantiate(prefab, "HUDRoot");
			Transform t = goc.transform;
			t.parent = transform.FindChild("PanelRoot").transform;
			t.localPosition = new Vector3(0, 0, 100);
			t.localRotation = Quaternion.identity;
			t.localScale = Vector3.one;

			goc.name = "HUDRoot";
		});

		LoadLobbyScene();
	}

	public void LoadLobbyScene()
	{
		StartCoroutine(LoadLoginScene(MiracleGlobal.Instance.Lobby_All));
	}

	public IEnumerator LoadLoginScene(string nextScene)
	{
		if (Application.loadedLevelName != nextScene)
		{
			string fromFileName = FileHelper.Instance.readOnlyPath + nextScene.ToLower() + ".unity.a";
			string filePath = string.Empty;

			if (FileHelper.Instance.Exists(fromFileName))
			{
				filePath = "file:///" + fromFileName;
			}
			else
			{
				filePath = FileHelper.Instance.datapath + nextScene.ToLower() + ".unity.a";
			}

			using (WWW www = new WWW(filePath))
			{
				yield return www;

				if (www.error != null)
				{
					DebugUtil.LogError("LoadLogineScene file = " + filePath + " Error = " + www.error);
				}
				else
				{
					// The bundle stays loaded until LoadLevelAsync finishes; Unload(false) then
					// frees the bundle but keeps the objects already loaded from it.
					AssetBundle loginBundle = www.assetBundle;
					AsyncOperation asynLoadScene = Application.LoadLevelAsync(nextScene);
					yield return asynLoadScene;
					Singleton<ToolHelper>.Instance.DestroyGameObject(surface);
					loginBundle.Unload(false);
				}

				// Runs even when the bundle failed to load, so the guide story or login still
				// starts.
				if (SDKController.Instance.IsGuideStoryOpen)
				{
					ClientServer.MiracleClientServer.Instance.StartGuideScene();
				}
				else
				{
					Login();
				}
			}
		}
	}

	public void DownNotic()
	{
		StartCoroutine(DownLoadNotice());
		// ConfirmPro is set to 1 as soon as the download starts, before the notice arrives.
		PlayerPrefs.SetInt("ConfirmPro", 1);
	}

	public IEnumerator DownLoadNotice()
	{
		string url = "https://notice.example/Interface/Notice?zone=" + SDKController.Instance.Gameid.ToString() + "&channelid=" + SDKController.Instance.ChannelID.ToString();
		//强制公告为本地
        
        if (!SDKController.Instance.UseSDKModle)
        {
            // Outside SDK mode the notice is read from notice.txt under datapath instead of the
            // web.
            url = FileHelper.Instance.datapath + "notice.txt"; 
        }


		using (WWW www = new WWW(url))
		{
			yield return www;
			string text = "";
			// A failed request leaves text empty, which NoticeShow treats as no notice, going
			// straight on to CloseNotice.
			if (www.error != null)
			{
				DebugUtil.Log("address can not reach:" + www.error + "  " + url);
			}
			else
			{
				text = www.text;
			}
			NoticeShow(text);

		}
	}

	#region SDK
	//打开登录界面
	public void Login()
	{
		// SDK mode skips the notice here; otherwise the notice comes first and CloseNotice
		// continues to the server list.
		if (SDKController.Instance.UseSDKModle)
		{
            SDKController.Instance.OpenLoginView();
			SetAccountPanelState();
        }
        else
        {
            DownNotic();
        }
		
	}

	/// <summary>
	/// 关闭公告面
	/// </summary>
	public void CloseNotice()
	{
		// Reset so each notice close starts with a full set of retries.
		connectcount = 0;
		MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UISysAnnouncement);
		LoginSucessGetServerList(new Action(FailAction));
        if (!SDKController.Instance.UseSDKModle)
        {
            SetAccountPanelState();
        }
	}

	/// SDK登陆成功回调函数
	public void SuccessAction()
	{
        SetAccountPanelState();
    }

    /// SDK连接服务器失败回调函数
    public void FailAction()
	{
		// With connectcount starting at 0, the list is requested up to four times in all, the
		// first try plus 3 retries, before the prompt appears.
		if (connectcount < 3)
		{
			connectcount++;
            LoginSucessGetServerList(new Action(FailAction));
			return;
		}
		MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox, Vector3.zero, callBack: (box) =>
		{
			string name = MiracleLanguageManager.Instance.GetText(90000129);
			// Confirm retries the fetch; Cancel exits through the SDK or Application.Quit.
			box.ShowBox(name, Confirm, Cancel, false, null, false, 0, "", "", MiracleLanguageManager.Instance.GetSurfaceText(158), NGUIText.Alignment.Center);
		});

	}

	public void Confirm()
	{
        // connectcount is not reset here, so if this retry fails the prompt comes back at once.
        LoginSucessGetServerList(new Action(FailAction));
        if (!SDKController.Instance.UseSDKModle)
        {
            SetAccountPanelState();
        }
    }

	/// 登陆失败，点击关闭按钮关闭游戏
	public void Cancel()
	{
		if (SDKController.Instance.UseSDKModle)
		{
			SDKController.Instance.Unity2SDK_ExitGame();
		}
		else
		{
			Application.Quit();
		}
		
	}
	#endregion

	/// <summary>
	/// 显示公告面
	/// </summary>
	/// <param name="text"></param>

	public void NoticeShow(string text)
	{
		// Null or empty text skips the notice panel entirely.
		if (string.IsNullOrEmpty(text))
		{
			CloseNotice();
			return;
		}
		MiracleUIManager.Instance.ShowPanel<MiracleSystemNotice>(MiracleEnumType.UIType.UISysAnnouncement, Vector3.zero, callBack: (notice) =>
		{
			// Text is kept on MiracleGameManager, and closing the panel calls CloseNotice.
			MiracleGameManager.Instance.Notice = text;
			notice.NoticeUpdate(text);
			notice.action = CloseNotice;
		});
	}

    public void SetAccountPanelState()
    {
        MiracleUIManager.Instance.ShowPanel<MiracleUIAccountManager>(MiracleEnumType.UIType.UIAccountState, callBack: (accountMana) =>
        {
            var loginCtr = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIAccountLogin>(accountMana.m_loginPanel);
            loginCtr.SetLoginInfo();
            accountMana.UpdateState(MiracleEnumType.AccountUIPanel.Login);
        });
    }

   
    /// <summary>
    /// 进度条百分比
    /// </summary>
    /// <param name="down"></param>
    /// <param name="total"></param>
    /// <param name="slider"></param>
    public void Process(int down, int total, float slider)
	{
		// Each widget is optional and is shown the first time it updates; with down 3 and total 10
		// the label reads "(3/10)", and slider becomes the sprite's fill amount.
		if (null != m_downLab)
		{
			if (!m_downLab.gameObject.activeSelf)
			{
				m_downLab.gameObject.SetActive(true);
			}
			m_downLab.text = "(" + down + "/" + total + ")";
		}
		if (null != m_Sprite)
		{
			if (!m_Sprite.gameObject.activeSelf)
			{
				m_Sprite.gameObject.SetActive(true);
			}
			m_Sprite.fillAmount = slider;
		}
	}

	/// <summary>
	/// 显示正在加载
	/// </summary>
	public void SetStateLab(string text)
	{
		if (null != m_loadLab)
		{
			if (!m_loadLab.gameObject.activeSelf)
			{
				m_loadLab.gameObject.SetActive(true);
			}
			m_loadLab.text = text;
		}
	}

	/// <summary>
	/// 重置加载条
	/// </summary>
	/// <param name="slider"></param>
	public void ResetSlider(float slider)
	{
		if (null != m_Sprite)
		{
			if (!m_Sprite.gameObject.activeSelf)
			{
				m_Sprite.gameObject.SetActive(true);
			}
			m_Sprite.fillAmount = slider;
		}
	}

}
