/*
 * Runs the four-card reward flip shown at the end of a team instance. SetData resets the cards,
 * stores one real reward and three other item ids, and starts two server-time deadlines. Before
 * the auto-flip deadline the player may pick a card. Otherwise Update picks one at random. A pick
 * sends the reward request and starts a flip coroutine. When the picked card finishes turning, it
 * shows the real item and then flips the other three to show the remaining ids. After that, Update
 * counts down to the quit time and closes the panel. m_IsUpdate gates all timing, and m_IsOpenCard
 * marks that the picked card has been revealed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Proto;

public class MiracleUIDrawCard : MonoBehaviour {
    /// <summary>
    /// 是否初始化
    /// </summary>
    public bool m_IsInit = false;
    /// <summary>
    /// 是否更新
    /// </summary>
    public bool m_IsUpdate = false;
    /// <summary>
    /// 强制退出时间
    /// </summary>
    public uint m_QuitTime;
    /// <summary>
    /// vip副本自动翻牌时间
    /// </summary>
    public uint m_ShelterTime;
    /// <summary>
    /// 翻牌时间
    /// </summary>
    public uint m_OpenCardTime;
    /// <summary>
    /// 所有牌都都翻了吗
    /// </summary>
    public bool m_IsOpenCard = false;
    /// <summary>
    /// 随机出来的道具中奖励的道具id
    /// </summary>
    public int m_realItemId;
    /// <summary>
    /// 盒子装中心点
    /// 盒子翻转时间
    /// </summary>
    public float m_LeftToCenterTime = 0.1f;
    /// <summary>
    /// Flip speed in degrees per second; at 600 a half turn of 90 degrees takes about 0.15 seconds.
    /// </summary>
    public float m_RotateSpeed = 600;
    /// <summary>
    /// 显示道具ID列表
    /// </summary>
    public List<int> m_randomItemIdList = new List<int>();
    /// <summary>
    /// 常用精灵名称显示
    /// </summary>
    public string m_OpenSpriteName = "UI_CardPositive_01";
    public string m_NoramlSpriteName = "UI_CardRear_01";
    /// <summary>
    /// spriteList
    /// </summary>
    public Dictionary<UISprite, UISprite> m_Sprite_CardDic = new Dictionary<UISprite, UISprite>();
    /// <summary>
    /// Keyed by the inner icon sprite, not the card, and maps it to its quality frame;
    /// SetUISpriteItemIcon looks it up with the icon sprite.
    /// </summary>
    public Dictionary<UISprite, UISprite> m_Sprite_CardColorDic = new Dictionary<UISprite, UISprite>();
    /// <summary>
    /// Card back sprite mapped to the light particle shown on that card.
    /// </summary>
    public Dictionary<UISprite, GameObject> m_Sprite_CardLightDic = new Dictionary<UISprite, GameObject>();
    /// <summary>
    /// 倒数计时提示文本框
    /// </summary>
    public UILabel m_Label_Click;
    public UILabel m_Label_ExitCountDown;
    public UILabel m_Label_ChooseCountDown;
    /// <summary>
    /// 最后点击的盒子
    /// </summary>
    public GameObject m_Object_LastClickCar;
    /// <summary>
    /// 单次打开特效
    /// vip翻牌特效
    /// </summary>
    public GameObject m_Object_Fx_UI_fanpai_01;
    /// <summary>
    /// 多次打开特效
    /// </summary>
    public GameObject m_Object_Fx_UI_fanpai_02;
    /// <summary>
    /// 翻牌动作特效
    /// </summary>
    public GameObject m_Object_Fx_UI_fanpai_03;
    public void Awake()
    {
        Init();
    }
    public void Start()
    {
        foreach (var data in m_Sprite_CardDic)
        {
            // Card colliders are turned on only by SetUICard, so these clicks do nothing until
            // data has been set.
            UIEventListener.Get(data.Key.gameObject).onClick = OnClick_m_Sprite_CardList;
        }
        UIEventListener.Get(m_Label_Click.gameObject).onClick = OnClick_m_Label_Click;
    }
    public void OnEnable() {
    
    }
    public void OnDisable()
    {
        m_IsUpdate = false;
        MiracleUIManager.Instance.UIShowTargetPanle(MiracleEnumType.UIType.UINone);
    }
    public void Update ()
    {
        //计时
        if (m_IsUpdate)
        {
            //自动翻牌时间
            if (m_OpenCardTime != 0 && !m_IsOpenCard)
            {
                if (m_OpenCardTime <= Singleton<MiracleTime>.Instance.CurServerTime)
                {
                    // Picks any one of the cards at random.
                    int index = Random.Range(0,m_Sprite_CardDic.Count);
                    int count = 0;
                    foreach (var data in m_Sprite_CardDic)
                    {
                        if (count == index)
                        {
                            OnClick_m_Sprite_CardList(data.Key.gameObject);
                            break;
                        }
                        count++;
                    }
                }
                else
                {
                    if (m_Label_ChooseCountDown.gameObject.activeSelf)
                    { 
                        // Remaining seconds until the auto flip, computed in unsigned server time;
                        // this branch is reached only while the deadline is still in the future.
                        m_Label_ChooseCountDown.text = Singleton<MiracleLanguageManager>.Instance.GetText(964, m_OpenCardTime - Singleton<MiracleTime>.Instance.CurServerTime);
                    }
                }
            }
            else//退出副本时间
            {
                if (m_QuitTime <= Singleton<MiracleTime>.Instance.CurServerTime)
                {
                    // Passes through the same check as the exit click, so the panel closes only
                    // after the picked card is revealed.
                    OnClick_m_Label_Click(null);
                }
                else
                {
                    if (m_Label_ExitCountDown.gameObject.activeSelf)
                    {
                        m_Label_ExitCountDown.text = Singleton<MiracleLanguageManager>.Instance.GetText(729, m_QuitTime - Singleton<MiracleTime>.Instance.CurServerTime);
                    }
                }
            }
        }
    }
    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        // Guard so Awake and both SetData overloads can all call Init; the lookups and dictionary
        // fills run once.
        if (m_IsInit)
            return;
        m_IsInit = true;
        Transform tf = transform;
        m_Label_Click = tf.FindChild("Label_Click").GetComponent<UILabel>();
        m_Label_ExitCountDown = tf.FindChild("Label_ExitCountDown").GetComponent<UILabel>();
        m_Label_ChooseCountDown = tf.FindChild("Label_ChooseCountDown").GetComponent<UILabel>();
        m_Object_Fx_UI_fanpai_01 = tf.FindChild("Fx_UI_fanpai_01").gameObject;
        m_Object_Fx_UI_fanpai_02 = tf.FindChild("Fx_UI_fanpai_02").gameObject;
        m_Object_Fx_UI_fanpai_03 = tf.FindChild("Card/UI_CardRear_01/Fx_UI_fanpai_03").gameObject;
        m_Sprite_CardDic.Clear();
        m_Sprite_CardLightDic.Clear();
        m_Sprite_CardColorDic.Clear();
        // Cards 1 to 4; each card back is linked to its inner icon, its frame (through the icon)
        // and its particle object.
        for (int index = 1; index < 5; index++)
        {
            var key = tf.FindChild("Card/UI_CardRear_0" + index.ToString()).GetComponent<UISprite>();
            m_Sprite_CardDic.Add(key, tf.FindChild("Card/UI_CardRear_0" + index.ToString() + "/Sprite").GetComponent<UISprite>());
            m_Sprite_CardColorDic.Add(m_Sprite_CardDic[key], tf.FindChild("Card/UI_CardRear_0" + index.ToString() + "/Frame").GetComponent<UISprite>());
            m_Sprite_CardLightDic.Add(key, tf.FindChild("Fx_UI_fanpai_02/Particle System" + index.ToString()).gameObject);
        }
        // The two effects get different particle render queues, and the second effect's value is
        // higher.
        Singleton<ToolHelper>.Instance.SetParticleRenderQ(m_Object_Fx_UI_fanpai_01, 3210);
        Singleton<ToolHelper>.Instance.SetParticleRenderQ(m_Object_Fx_UI_fanpai_02, 3220);
        // Needs the lookups above, because it touches every label, effect and card.
        SetUIReset();
    }

    /// <summary>
    /// 退出并返回
    /// </summary>
    /// <param name="go"></param>
    public void OnClick_m_Label_Click(GameObject go)
    {
        if (m_IsOpenCard)
            Close();
    }
    /// <summary>
    /// 关闭
    /// </summary>
    public void Close()
    {
        m_IsUpdate = false;
        // Hidden through the manager while still on screen, so its surface stack gives the HUD back;
        // HidePanel ignores a panel that is already inactive.
        MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIDrawCard);
        gameObject.SetActive(false);
    }
    /// <summary>
    /// 点击宝箱发送给服务器消息
    /// </summary>
    /// <param name="go"></param>
    public void OnClick_m_Sprite_CardList(GameObject go)
    {
        // Clearing the deadline stops Update from auto-picking a second card.
        m_OpenCardTime = 0;
        m_Object_LastClickCar = go;
        // All colliders are turned off so only one card can be picked.
        SetUICardBoxCollider(false);
        m_Label_ChooseCountDown.gameObject.SetActive(false);
        // The flip effect is moved under the chosen card and centred on it.
        m_Object_Fx_UI_fanpai_03.transform.parent = go.transform;
        m_Object_Fx_UI_fanpai_03.transform.localPosition = Vector3.zero;
        m_Object_Fx_UI_fanpai_03.SetActive(true);
        StartCoroutine(SetUICardRotate(go.GetComponent<UISprite>()));
        SendTeamInstanceRewardReq();
    }
    /// <summary>
    /// 向服务器发送消息（请求奖励选项）
    /// </summary>
    public void SendTeamInstanceRewardReq()
    { 
        Proto.CmdTeamInstanceRandRewardReq _packet = new Proto.CmdTeamInstanceRandRewardReq();
        // insInfoId is filled only when a reward id is known; otherwise the packet keeps its
        // default.
        if (Singleton<MiracleInstanceMessage>.Instance.TeamInsRewardID != 0)
        {
            _packet.insInfoId = Singleton<MiracleInstanceMessage>.Instance.TeamInsRewardID;
        }
        byte[] _byte = Message<TeamInstanceRandRewardReq>.Instance.GetData(_packet);

        Net.NetClient.Instance.SendData(_byte, true);
    }
    /// <summary>
    /// 翻牌动作
    /// </summary>
    /// <param name="key"></param>
    /// <returns></returns>
    public IEnumerator SetUICardRotate(UISprite key)
    {
        // The start angle is read but then reset to 0, so every flip starts from 0 degrees
        // whatever the current rotation.
        float rotateY = key.transform.eulerAngles.y ;
        rotateY = 0;

        while (rotateY < 90)
        {
            // The angle advances once per frame by elapsed time times speed, so the turn takes the
            // same time at any frame rate; the last step can pass 90 or 180.
            yield return new WaitForEndOfFrame();
            rotateY += Time.deltaTime * m_RotateSpeed;
            key.transform.eulerAngles = new Vector3(0, rotateY, 0);
        }
        // The face sprite is swapped at the edge-on point, 90 degrees, so the change is not seen.
        key.spriteName = m_OpenSpriteName;
        while (rotateY < 180)
        {
            yield return new WaitForEndOfFrame();
            rotateY += Time.deltaTime * m_RotateSpeed;
            key.transform.eulerAngles = new Vector3(0, rotateY, 0);
        }
        if (m_Sprite_CardDic.ContainsKey(key))
        { 
            // The icon is turned 180 degrees locally; with the parent at 180 it faces the viewer
            // again and is not mirrored.
            m_Sprite_CardDic[key].transform.localRotation = Quaternion.Euler(0, 180, 0);
            m_Sprite_CardDic[key].gameObject.SetActive(true);
        
            Singleton<ToolHelper>.Instance.RefershSprite(m_Sprite_CardDic[key]);
            // Only the picked card runs the reveal; the other cards flipped below do not match
            // m_Object_LastClickCar, so their coroutines stop here.
            if (key.gameObject == m_Object_LastClickCar)
            {
                m_IsOpenCard = true;
                if (m_Sprite_CardDic.ContainsKey(key))
                { 
                    SetUISpriteItemIcon(m_realItemId, m_Sprite_CardDic[key]);
                }
                m_Label_Click.gameObject.SetActive(true);
                m_Label_ExitCountDown.gameObject.SetActive(true);
                m_Label_ChooseCountDown.gameObject.SetActive(false);
                // Light effects stay on only for the picked card.
                foreach (var data in m_Sprite_CardLightDic)
                {
                    if (data.Key != key)
                    {
                        data.Value.SetActive(false);
                    }
                }
                m_OpenCardTime = 0;
                // count indexes m_randomItemIdList and advances only on cards other than the
                // picked one, so the three other cards get ids 1, 2 and 3 of the list in turn.
                int count = 0;//临时用于查看需要转再哪一个宝箱上，这样其他宝箱不需要遍历
                foreach (var data in m_Sprite_CardDic)
                { 
                    if (key != data.Key && count < m_randomItemIdList.Count)
                    { 
                        SetUISpriteItemIcon(m_randomItemIdList[count], data.Value);
                        count++;
                        StartCoroutine(SetUICardRotate(data.Key));
                    }
                }
            }
        }
    }
    /// <summary>
    /// 延时显示 m_Object_Fx_UI_fanpai_02 特效
    /// </summary>
    /// <returns></returns>
    public IEnumerator SetUIm_Object_Fx_UI_fanpai_02(float time)
    {
        // The delay comes from m_LeftToCenterTime, 0.1 seconds by default.
        yield return new WaitForSeconds(time);
        m_Object_Fx_UI_fanpai_02.SetActive(true);
    }
    /// <summary>
    /// 重置
    /// </summary>
    public void SetUIReset()
    {
        m_IsUpdate = false;
        m_IsOpenCard = false;
        m_realItemId = 0;
        m_ShelterTime = 0;
        m_OpenCardTime = 0;
        m_randomItemIdList.Clear();
        m_Object_LastClickCar = null;
        // Colliders are enabled here, but the loop below disables each one again, so after a reset
        // no card is clickable until SetUICard runs.
        SetUICardBoxCollider(true);
        m_Label_ChooseCountDown.text = string.Empty;
        m_Label_ExitCountDown.text = string.Empty;
        m_Object_Fx_UI_fanpai_01.SetActive(false);
        m_Object_Fx_UI_fanpai_02.SetActive(false);
        m_Object_Fx_UI_fanpai_03.SetActive(false);
        m_Label_Click.gameObject.SetActive(false);
        m_Label_ExitCountDown.gameObject.SetActive(false);
        m_Label_ChooseCountDown.gameObject.SetActive(false);
        //重置UI状态
        foreach (var item in m_Sprite_CardDic)
        {
            item.Key.spriteName = m_NoramlSpriteName;
            item.Key.transform.localRotation = Quaternion.identity;
            item.Key.GetComponent<BoxCollider>().enabled = false;
            // The icon sprite is cleared and hidden so the card shows only its back.
            item.Value.spriteName = string.Empty;
            item.Value.gameObject.SetActive(false);
        }
        foreach (var item in m_Sprite_CardColorDic)
        {
            item.Value.gameObject.SetActive(false);
        }
        foreach (var item in m_Sprite_CardLightDic)
        {
            // Light particles are turned back on for every card; the reveal hides the ones that
            // were not picked.
            item.Value.SetActive(true);
        }
    }
    public void SetUICardBoxCollider(bool state)
    { 
        foreach (var item in m_Sprite_CardDic)
        {
            item.Key.GetComponent<BoxCollider>().enabled = state;
        }
    }
    /// <summary>
    /// 设置点击盒子图标
    /// </summary>
    /// <param name="itemInfoId"></param>
    /// <param name="sprite"></param>
    public void SetUISpriteItemIcon(int itemInfoId, UISprite sprite)
    {
        int color = 0;
        // An unknown id leaves the icon empty and uses quality colour 0.
        if (InfoMgr<ItemInfo>.Instance.InfoDic.ContainsKey(itemInfoId))
        {
            ItemInfo info = InfoMgr<ItemInfo>.Instance.InfoDic[itemInfoId];
            color = info.color;
            sprite.spriteName = info.icon;
        }
        else
        {
            sprite.spriteName = string.Empty;
        }
        // The frame is found through the icon sprite, so this must be called with a value from
        // m_Sprite_CardDic, not with a card key.
        if (m_Sprite_CardColorDic.ContainsKey(sprite))
        { 
            m_Sprite_CardColorDic[sprite].gameObject.SetActive(true);
        
            Singleton<ToolHelper>.Instance.SetItemStaticQulity(color, m_Sprite_CardColorDic[sprite], null);
        }
    }
    /// <summary>
    /// 设置宝箱
    /// </summary>
    /// <param name="itemIdList"></param>
    public void SetUICard(List<int> itemIdList)
    {
        if (itemIdList == null)
            return;
        // At least four ids are needed; with fewer the cards stay unclickable and no countdown
        // label shows. Index 0 is the real reward, and indices 1 to 3 are shown on the cards that
        // were not picked.
        if (itemIdList.Count > 3)
        {
            m_randomItemIdList.Clear();
            //真实物品
            m_realItemId = itemIdList[0];
            m_randomItemIdList.Add(itemIdList[1]);
            m_randomItemIdList.Add(itemIdList[2]);
            m_randomItemIdList.Add(itemIdList[3]);
            int index = 0;
            // A card becomes clickable only if the id at its position has item info, e.g. ids {A,
            // B, C, D} check A to D against cards 1 to 4.
            foreach (var item in m_Sprite_CardDic)
            {
                if (index < itemIdList.Count)
                {
                    ItemInfo _info = InfoMgr<ItemInfo>.Instance.GetInfo(itemIdList[index]);
                    if (_info != null)
                    { 
                        item.Key.GetComponent<BoxCollider>().enabled = true;
                    }
                    index++;
                }
                else 
                { 
                    break;
                }
            }
            m_Label_ChooseCountDown.gameObject.SetActive(true);
        }
    }

    public void SetData(CmdTeamInstanceEndNtf cmdTeamInstanceEndNtf, uint quitTime)
    {
        Init();
        // Reset comes before SetUICard, because the reset disables colliders that SetUICard turns
        // back on.
        SetUIReset();
        SetUICard(cmdTeamInstanceEndNtf.itemInfoId);
        TeamInstanceInfo itemInfoId = InfoMgr<TeamInstanceInfo>.Instance.GetInfo(cmdTeamInstanceEndNtf.insInfoId);
        m_QuitTime = quitTime;
        // The auto flip falls a quarter of the configured quit time before the quit deadline, e.g.
        // config quitTime 40 and quitTime 1000 give 1000 - 10 = 990. The config value is divided
        // as an integer before the cast.
        m_OpenCardTime = m_QuitTime - (uint)(itemInfoId.quitTime / 4);
        m_ShelterTime = Singleton<MiracleTime>.Instance.CurServerTime + 3 + m_OpenCardTime;
        m_IsUpdate = true;
        m_Object_Fx_UI_fanpai_01.SetActive(true);
        // The second effect appears after m_LeftToCenterTime, while the first appears at once.
        StartCoroutine(SetUIm_Object_Fx_UI_fanpai_02(m_LeftToCenterTime));
    }
    /// <summary>
    /// vip修改接收数据
    /// </summary>
    /// <param name="itemInfoId"></param>
    /// <param name="insInfoId"></param>
    /// <param name="quitTime"></param>
    public void SetData(List<int> itemInfoId, int insInfoId, uint quitTime)
    {
        // Same flow as the notification overload, but the item ids and instance id are passed in
        // directly.
        Init();
        SetUIReset();
        SetUICard(itemInfoId);
        TeamInstanceInfo itemInfo = InfoMgr<TeamInstanceInfo>.Instance.GetInfo(insInfoId);
        m_QuitTime = quitTime;
        m_OpenCardTime = m_QuitTime - (uint)(itemInfo.quitTime / 4);
        m_ShelterTime = Singleton<MiracleTime>.Instance.CurServerTime + 3 + m_OpenCardTime;
        m_IsUpdate = true;
        m_Object_Fx_UI_fanpai_01.SetActive(true);
        StartCoroutine(SetUIm_Object_Fx_UI_fanpai_02(m_LeftToCenterTime));
    }
}
