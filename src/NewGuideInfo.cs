/*
 * Holds one guide step row read from a binary table. Load reads the fields in declaration order,
 * with Int32 values of four bytes each and strings as an Int32 byte count plus UTF-8 bytes. Two of
 * the integers are cast straight into the NewGuideType and NewGuideConditionType enums. GetKey
 * returns stepID, and nextStepID is kept as a plain integer that this class does not resolve to
 * another step.
 */
using System;
using System.Text;
using System.IO;
[System.Serializable]
public class NewGuideInfo : IInfo
{
    public int stepID;// 步骤ID
    public int occ;// 职业，0为通用，1&2&3 分别为对应职业
    public NewGuideType guideType;// 步骤类型
    public int funcType;// 功能类型
    public NewGuideConditionType conditionType;// 触发条件类型
    public int condition;// 触发条件

    public int openStory;// 开启对应剧情
    public int needMask;// 是否需要遮罩
    public int showMask;//显示遮罩
    public int isSave;// 是否要存到数据库


    public string  clickBtn;// 点击的按钮

    public int nextStepID;// 下一个的步骤ID
    public int NpcposX;//	NPC剧情动画X坐标
    public int NpcposY;//	NPC剧情动画Y坐标
    public int arrowsDirec;//	箭头方向
    public int posX;//	箭头位置X
    public int posY;//	箭头位置Y
    public int funorskillTips;//	功能和技能新开启的时候显示在右下角的提示
    public int funorskillDesc;//	功能文字描述内容
    public int tipsInfo;//	提示文字描述内容
    public int isTipsAnim;//	提示文字是否是冒泡播放
    public int tipsShow;//	提示文字是否显示
    public int tipsShowDelay;//	提示文字显示的延迟时间
    public int tipsPosX;//	提示文字位置X
    public int tipsPosY;//	提示文字位置Y
    public int frameW;//	引导框宽
    public int frameH;//	引导框高
    public int frameRotation;//	引导框旋转角度
    public int frameDestroy;//	引导框结束条件
    public string iconCard;//	结尾功能小卡ICON
    public int animEndPosX;//	结尾动画X坐标
    public int animEndPosY;//	结尾动画Y坐标
    public string openfunction;//	解锁功能
    public int animlength;//	动画时长
    public int OpenBtnTween;//	按钮开启动画时间
    public string ClickBtnSize;//	按钮动画放大倍数
    public int isShowParAnim;// 是否显示粒子动画
    public int isCanEndStep;//	是否能结束该步骤
    public int isLinkUI;//	剧情完成是否联动面板
    public int readyInstory;//        进入游戏准备剧情ID
    public int isShowBright;//        是否显示亮点
    public int guidUiID;//        引导使用界面
    public int brightPosX;//        亮点位置x
    public int brightPosY;//        亮点位置y
    public int brightHight;// 		   亮点尺寸高
    public int brightWidth;//        亮点尺寸宽
    public int isTaskPath;//	>0	是否显示任务追寻
    public int GuideVoice;// 引导语音
    public string HeightPostion; // 动态修改引导框
   
    /// <summary>
    /// Five strings sit among the integers: clickBtn, iconCard, openfunction, ClickBtnSize and
    /// HeightPostion. A row's byte length therefore varies with their contents, and rows cannot be
    /// found at fixed offsets.
    /// </summary>
    public void Load(BinaryReader reader)
    {
        stepID = reader.ReadInt32();
        occ = reader.ReadInt32();
        // The cast does not check the value, so an integer with no matching NewGuideType member is
        // still stored. Code that switches on guideType must handle unknown values, and the same
        // holds for conditionType below.
        guideType = (NewGuideType)reader.ReadInt32();
        funcType = reader.ReadInt32();
        conditionType = (NewGuideConditionType)reader.ReadInt32();
        condition = reader.ReadInt32();
        openStory = reader.ReadInt32();
        needMask = reader.ReadInt32();
        showMask = reader.ReadInt32();
        isSave = reader.ReadInt32();

        // A zero length prefix gives an empty clickBtn rather than null, and a negative one makes
        // ReadBytes throw ArgumentOutOfRangeException.
        clickBtn = Encoding.UTF8.GetString(reader.ReadBytes(reader.ReadInt32()));
        nextStepID= reader.ReadInt32();
        NpcposX = reader.ReadInt32();
        NpcposY = reader.ReadInt32();
        arrowsDirec = reader.ReadInt32();
        posX = reader.ReadInt32();
        posY = reader.ReadInt32();
        funorskillTips = reader.ReadInt32();
        funorskillDesc = reader.ReadInt32();
        tipsInfo = reader.ReadInt32();
        isTipsAnim = reader.ReadInt32();
        tipsShow = reader.ReadInt32();
        tipsShowDelay = reader.ReadInt32();
        tipsPosX = reader.ReadInt32();
        tipsPosY = reader.ReadInt32();
        frameW = reader.ReadInt32();
        frameH = reader.ReadInt32();
        frameRotation = reader.ReadInt32();
        frameDestroy = reader.ReadInt32();
        iconCard = Encoding.UTF8.GetString(reader.ReadBytes(reader.ReadInt32()));
        animEndPosX = reader.ReadInt32();
        animEndPosY = reader.ReadInt32();
        openfunction = Encoding.UTF8.GetString(reader.ReadBytes(reader.ReadInt32()));
        animlength = reader.ReadInt32();
        OpenBtnTween = reader.ReadInt32();
        // ClickBtnSize is kept as the raw decoded text, and nothing here parses it into a number.
        ClickBtnSize = Encoding.UTF8.GetString(reader.ReadBytes(reader.ReadInt32()));
        isShowParAnim = reader.ReadInt32();
        isCanEndStep = reader.ReadInt32();
        isLinkUI = reader.ReadInt32();
        readyInstory = reader.ReadInt32();
        isShowBright = reader.ReadInt32();
        guidUiID = reader.ReadInt32();
        brightPosX = reader.ReadInt32();
        brightPosY = reader.ReadInt32();
        brightHight = reader.ReadInt32();
        brightWidth = reader.ReadInt32();
        isTaskPath = reader.ReadInt32();
        GuideVoice=reader.ReadInt32();
         // HeightPostion is the final field of the row, so the reader ends positioned just after
         // its bytes.
         HeightPostion=Encoding.UTF8.GetString(reader.ReadBytes(reader.ReadInt32()));

    }

    /// <summary>
    /// Returns stepID, the first Int32 of the row.
    /// </summary>
    public int GetKey()
    {
        return stepID;
    }
}
