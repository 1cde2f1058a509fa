/*
 * Shows a reconnect countdown panel in which each attempt resets a 60-second counter, ticked once
 * a second by SubSeconds. The immediate-reconnect button unlocks after backTime seconds, and a new
 * attempt starts when the counter reaches zero. After the third attempt, or when ShowBackToGame
 * gets a reason text, the countdown stops, NetClient.NeedReconnect is cleared and only the
 * back-to-login button stays. A second class serializes an achievement draw request with protobuf
 * and wraps it in a packet for the draw command.
 */
using System.IO;
using UnityEngine;

public class MiracleUIReconnect : MonoBehaviour
{
    UILabel connectionTime;
    UILabel kickResonLab;
    UILabel m_lab01;
    GameObject upLabelObj;
    GameObject downLabelObj;
    GameObject reConnectBtnObj;
    GameObject backToLoginBtnObj;

    int waitSeconds;
    int retryTimes;
    int backTime;

    public void Awake()
    {
		Transform transform = this.transform;

        connectionTime = transform.FindChild("Label_02").GetComponent<UILabel>();
        kickResonLab = transform.FindChild("Btn_02/Text").GetComponent<UILabel>();

        upLabelObj = transform.FindChild("Label_01").gameObject;
        downLabelObj = transform.FindChild("Label_02").gameObject;

        reConnectBtnObj = transform.FindChild("Btn_01").gameObject;
        backToLoginBtnObj = transform.FindChild("Btn_02").gameObject;

        ConstData cost_412 =InfoMgr<ConstData>.Instance.GetInfo(71);
        int.TryParse(cost_412.constdata, out backTime);

        // The constant is divided by 1000; "5000" gives 5. If the text does not parse, backTime
        // stays 0.
        backTime /= 1000;

        m_lab01 = upLabelObj.GetComponent<UILabel>();
    }

    public void Start()
    {
        UIEventListener.Get(reConnectBtnObj).onClick = OnClickImmedReConnectBtn;
        UIEventListener.Get(backToLoginBtnObj).onClick = OnClickBackToLoginBtn;
    }

    public void OnEnable()
    {
        // OnEnable resets the count; the call without connectImmed counts as attempt 1 but does
        // not call ReconnectToServer.
        retryTimes = 0;
        ReConnectServer(false);
        // 立刻重连不可用
        reConnectBtnObj.GetComponent<UISprite>().color = Color.gray;
        reConnectBtnObj.GetComponent<BoxCollider>().enabled = false;
        backToLoginBtnObj.SetActive(false);
        reConnectBtnObj.SetActive(true);
        m_lab01.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(455);
        upLabelObj.SetActive(true);
        downLabelObj.SetActive(true);
    }

    public void OnDisable()
    {
        // The countdown stops while the panel is hidden.
        CancelInvoke("SubSeconds");
    }

    /// <summary>
    /// 等待重练服务器
    /// </summary>
    public void ReConnectServer( bool connectImmed = true )
    {
        // Attempt 1 comes from OnEnable and two countdown expiries bring the count to 3, which
        // shows the back-to-login state.
        retryTimes++;
        waitSeconds = 60;
        Net.NetClient.Instance.RefreshTime();
        Net.NetClient.Instance.NeedReconnect = true;
        if ( connectImmed )
        {
            MiracleGlobal.Instance.ReconnectToServer();
        }
        // The first tick comes after about 0.001 seconds and the rest every second.
        InvokeRepeating("SubSeconds", 0.001f, 1);

        if ( retryTimes >= 3 )
        {
            // 达到重连次数,停止重连
            CancelInvoke("SubSeconds");
            ShowBackToGame();
        }
    }

    /// <summary>
    /// 递减时间
    /// </summary>
    public void SubSeconds()
    {
        waitSeconds--;
        connectionTime.text = Singleton<MiracleLanguageManager>.Instance.GetText(660, waitSeconds);
        // 等待backTime秒后允许立刻重连
        if ( waitSeconds <= 60 - backTime )
        {
            reConnectBtnObj.GetComponent<UISprite>().color = Color.white;
            reConnectBtnObj.GetComponent<BoxCollider>().enabled = true;
        }

        if ( waitSeconds == 0 )
        {
            //重置状态,重新连接
            reConnectBtnObj.GetComponent<UISprite>().color = Color.gray;
            reConnectBtnObj.GetComponent<BoxCollider>().enabled = false;
            // Canceling before ReConnectServer starts a new repeat means only one SubSeconds
            // repeat runs at a time.
            CancelInvoke("SubSeconds");
            // 重连
            ReConnectServer(true);
        }
    }

    public void ShowBackToGame()
    {
        CancelInvoke("SubSeconds");
        upLabelObj.SetActive(true);
        m_lab01.text = Singleton<MiracleLanguageManager>.Instance.GetText(1125);

        downLabelObj.SetActive(false);
        reConnectBtnObj.SetActive(false);
        kickResonLab.gameObject.SetActive(false);
        backToLoginBtnObj.SetActive(true);
        Net.NetClient.Instance.NeedReconnect = false;
    }

    public void ShowBackToGame(string text)
    {
        CancelInvoke("SubSeconds");
        kickResonLab.text = text;
        kickResonLab.gameObject.SetActive(true);

        upLabelObj.SetActive(false);
        downLabelObj.SetActive(false);
        reConnectBtnObj.SetActive(false);
        backToLoginBtnObj.SetActive(true);
        Net.NetClient.Instance.NeedReconnect = false;
    }

    /// <summary>
    /// 立刻重练服务器
    /// </summary>
    /// <param name="go"></param>
    public void OnClickImmedReConnectBtn(GameObject go)
    {
        // Canceling first stops the running countdown from ticking alongside the new one that
        // ReConnectServer starts.
        CancelInvoke("SubSeconds");
        // 重连
        ReConnectServer(true);

        //重置状态,重新连接
        reConnectBtnObj.GetComponent<UISprite>().color = Color.gray;
        reConnectBtnObj.GetComponent<BoxCollider>().enabled = false;
    }

    /// <summary>
    /// 返回登录界面
    /// </summary>
    /// <param name="go"></param>
    public void OnClickBackToLoginBtn(GameObject go)
    {
        CancelInvoke("SubSeconds");

        MiracleGlobal.Instance.YAction();
        
	    // After MiracleGlobal's YAction runs, any "camFx" child of the main camera is destroyed.
	    Camera camera = Camera.main;
		if ( camera != null )
		{
			Transform camFx = camera.transform.Find("camFx");
			if ( camFx != null )
			{
				GameObject.Destroy(camFx.gameObject);
			}
		}
    }
}

public class AchievementDrawReqMessage : Message<AchievementDrawReqMessage>
{

    public override byte[] GetData<CmdAchievementDrawReq>(CmdAchievementDrawReq req)
    {
        using (MemoryStream ms = new MemoryStream()) 
        {
            ProtoBuf.Serializer.Serialize<CmdAchievementDrawReq>(ms, req);

            byte[] data = ms.ToArray();

            // The serialized request bytes are wrapped with the achievement draw command id to
            // form the outgoing packet.
            byte[] sendData = Net.MessageHelper.Instance.MakePacket((ushort)Proto.CmdAchievement.CmdAchievement_DrawReq, data);

            return sendData;
        }
    }

}

/// <summary>
/// 成就领取事件
/// </summary>
public class MiracleAchRewardGetEvt
{ }
