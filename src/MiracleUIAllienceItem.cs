/*
 * Represents one row in the alliance search list. InitItem calls Init on first use, then shows a
 * GuildSmpInfo's id, name, level, member count and power. It also works out a join state from the
 * guild's limit type, the hero's level and whether a join request already exists. Clicking the row
 * lights its highlight and passes that highlight, the state and the guild data to
 * m_Create.GetSelectAllienceItem. OperateJoin switches the state between requested and not
 * requested.
 */
using UnityEngine;
using Proto;

/// <summary>
/// 搜索后显示的联盟
/// 搜索显示列表复用的Cell
/// 当前类用做挂载到联盟信息列表的Cell上
/// </summary>
public class MiracleUIAllienceItem : MonoBehaviour
{
    #region 页面属性定义
    private UILabel numberLab;//编号
    private UILabel nameLab;//名称
    private UILabel lvLab;//级别
    private UILabel memberCountLab;//人数
    private UILabel powerLab;//战斗力
    #endregion

    private bool haveInit = false;
    /// <summary>
    /// Guild data from the last InitItem call; it is null before then and is read through
    /// AllienceData.
    /// </summary>
    private Proto.GuildSmpInfo alliecenID;
    public Proto.GuildSmpInfo AllienceData
    {
        get { return alliecenID; }
       
    }

    //curState  
    // 联盟状态
        // 1表示达到等级要求，可以直接加入
    // 2表示已申请加入联盟
    // 3表示未满足等级要求，还可以进行申请
    private int curState;

    #region 选中的Item

    /// <summary>
    /// 选中半亮框
    /// </summary>
    private GameObject selectBgSpr;

  
    #endregion

    /// <summary>
    /// 初始化Item对象
    /// </summary>
    public void Init()
    {
        //找父节点
        Transform transform = this.transform;

        //找子节点
        this.numberLab = transform.Find("Label_AllianceNumber").GetComponent<UILabel>();
        nameLab = transform.Find("Label_AllianceName").GetComponent<UILabel>();
        lvLab = transform.Find("Label_AllianceLevel").GetComponent<UILabel>();
        memberCountLab = transform.Find("Label_AllianceMember").GetComponent<UILabel>();
        powerLab = transform.Find("Label_AllianceCombat").GetComponent<UILabel>();

        // The highlight starts hidden. After Init, only OnClickSelectThis touches it, and only to
        // turn it on.
        selectBgSpr = transform.Find("UI_BrightBG").gameObject;
        selectBgSpr.SetActive(false);

        //事件注册
        UIEventListener.Get(gameObject).onClick = OnClickSelectThis;

        haveInit = true;
    }


    /// <summary>
    /// 选中列表某个联盟时的函数
    /// </summary>
    /// <param name="go"></param>
    public void OnClickSelectThis(GameObject go)
    {
        selectBgSpr.SetActive(true);
        // Passes the highlight object, the current join state and the guild data to the alliance
        // creation handler.
        Singleton<MiracleAllienceData>.Instance.allienceManager.m_Create.GetSelectAllienceItem(this.selectBgSpr, curState, alliecenID);

    }

    /// <summary>
    /// 给联盟列表每一个联盟填充数据，
    /// </summary>
    /// <param name="indexID">参数是Item条目所对应联盟类的ID</param>
    public void InitItem(Proto.GuildSmpInfo indexID, int index = -1)
    {
        if (!haveInit)
        {
            Init();
        }
        this.alliecenID = indexID;
        // The row object is named after the guild id.
        this.gameObject.name = alliecenID.id + "";
        numberLab.text = alliecenID.id.ToString();
        nameLab.text = Singleton<ToolHelper>.Instance.ConvertByteToString(alliecenID.name);
        lvLab.text = alliecenID.level.ToString();
        // The member count shows as current over maximum, with the maximum taken from the guild
        // level, for example "12/30".
        memberCountLab.text = alliecenID.memCount.ToString()+"/"+Singleton<MiracleAllienceData>.Instance.GetAllienceMaxNormalUnMormalMemberCount(indexID.level);
        powerLab.text = alliecenID.pkPoint.ToString();


        //获取联盟信息
        if (Singleton<MiracleAllienceData>.Instance.JoinAllienceLvLimit == 0)
        {
            // A JoinAllienceLvLimit of 0 means the shared values are not loaded yet. The first row
            // then loads const 29 and texts 668 and 667 into the singleton for every row, and
            // int.Parse throws if that const is not an integer.
            Singleton<MiracleAllienceData>.Instance.JoinAllienceLvLimit = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(29).constdata);
            Singleton<MiracleAllienceData>.Instance.JoinStr = Singleton<MiracleLanguageManager>.Instance.GetText(668);
            Singleton<MiracleAllienceData>.Instance.ApplyStr = Singleton<MiracleLanguageManager>.Instance.GetText(667);
        }



        // GULT_NO means joining needs no approval. When approval is needed, the hero's level is
        // not checked and the state is 2 if a request exists, otherwise 3.
        if (alliecenID.limitType == (int)EGuildLimitType.GULT_NO)  // 是否需要审核
        {
            // 无需审核
            if (Singleton<MiracleAllienceData>.Instance.JoinAllienceLvLimit == 0)
            {
                Singleton<MiracleAllienceData>.Instance.JoinAllienceLvLimit = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(29).constdata);
                Singleton<MiracleAllienceData>.Instance.JoinStr = Singleton<MiracleLanguageManager>.Instance.GetText(668);
                Singleton<MiracleAllienceData>.Instance.ApplyStr = Singleton<MiracleLanguageManager>.Instance.GetText(667);
            }

            // A hero at or above limitLevel can join directly. With limit 20, a level 20 hero gets
            // state 1; a level 19 hero gets 2 if already requested, otherwise 3.
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.level >= alliecenID.limitLevel)
            {
                curState = 1; // 满足条件可以直接加入
            }
            // 限制与玩家等级				                                       
            else if (Singleton<MiracleAllienceData>.Instance.IsRequestJoinByID(alliecenID.uid))
            {
                // 已申请
                curState = 2;		
            }
            else
            {
                // 申请
                curState = 3;						
            }
        }
        else
        {
            // 需要申请审核通过后进入 
            if (Singleton<MiracleAllienceData>.Instance.IsRequestJoinByID(alliecenID.uid))
            {
                // 已申请
                curState = 2;		
            }
            else
            {
                // 申请
                curState = 3;						
            }
        }


    }

    /// <summary>
    /// 操作申请加入联盟与取消申请加入联盟
    /// </summary>
    /// <param name="isAdd"></param>
    public void OperateJoin(bool isAdd)
    {
        // True marks the row as requested (state 2) and false sets it back to 3. State 1 is never
        // restored here.
        if (isAdd)
        {
            curState = 2;
        }
        else
        {
            curState = 3;
        }
        DebugUtil.Log("OperateJoin true 已申请  fasle 取消申请 " + curState);
    }



}
