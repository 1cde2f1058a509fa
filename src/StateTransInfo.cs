/*
 * Reads one row mapping animation states to values: id, a StateTransType, 26 Int32 state columns,
 * four string columns for mount, collect and born, then five attack and eight skill Int32 columns.
 * Everything is read in declaration order, so the binary layout must list the columns exactly as
 * the fields are declared. GetKey returns id, not stateName.
 */
using System;
using System.Text;
using System.IO;
[Serializable]
public class StateTransInfo : IInfo
{
    public int id;
    /// <summary>
    /// stateName is cast from Int32 without range checking, so an unknown value stays as a raw
    /// StateTransType number rather than failing the load.
    /// </summary>
    public StateTransType stateName;
    public int Login; //登录 
    public int Login_Idel; //登录待机 
    public int Safe_Idle; //安全待机 
    public int Safe_Walk; //安全行走 
    public int Safe_Show1; //安全秀鞋 
    public int Safe_Show2; //安全秀披风 
    public int No_Wing_Idle; //无翅膀待机 
    public int No_Wing_Walk; //无翅膀行走 
    public int Wing_Idle; //有翅膀待机 
    public int Wing_Walk; //有翅膀行走 
    public int Swim; //游泳 
    public int ShowIdel; //秀待机 
    public int GetHit; //受击 
    public int HitBack; //击飞 
    public int HitDownPre; //倒地前摇动作 
    public int HitDownLoop; //倒地循环动作 
    public int HitDownEnd; //倒地结束动作 
    public int Dizzy; //眩晕 
    public int Death_Stand; //站立死亡 
    public int Death_Down; //倒地死亡 
    public int Relive; //复活 
    public int UnChooseIdel; //目标选择框非选中 
    public int ChooseWingShow; //目标选择框选中有翅膀出现 
    public int ChooseShow; //目标选择框选中出现 
    public int ChooseWingIdel; //目标选择框有翅膀待机 
    public int ChooseIdel; //目标选择框待机 
    /// <summary>
    /// These four columns are strings while their neighbours are Int32; a value added here must use
    /// the length-prefixed read, or every later field misaligns.
    /// </summary>
    public string MountIdel; //坐骑待机 
    public string MountWalk; //坐骑行走 
    public string Collect; //采集 
    public string Born; //出生 
    public int Attack1; //普攻1 
    public int Attack2; //普攻2 
    public int Attack3; //普攻3 
    public int Attack4; //普攻4 
    public int Attack5; //普攻5 
    public int Skill1; //技能1 
    public int Skill2; //技能2 
    public int Skill3; //技能3 
    public int Skill4; //技能4 
    public int Skill5; //技能5 
    public int Skill6; //技能6 
    public int Skill7; //技能7 
    public int Skill8; //技能8 
    
    /// <summary>
    /// With all four strings empty, a record is (1 + 1 + 26 + 13 + 4) × 4 = 180 bytes: id,
    /// stateName, the state ints, the attack and skill ints, and four zero byte counts.
    /// </summary>
    public void Load(BinaryReader reader)
    {
        id = reader.ReadInt32();
        stateName = (StateTransType)reader.ReadInt32();
        Login = reader.ReadInt32();
        Login_Idel = reader.ReadInt32();
        Safe_Idle = reader.ReadInt32();
        Safe_Walk = reader.ReadInt32();
        Safe_Show1 = reader.ReadInt32();
        Safe_Show2 = reader.ReadInt32();
        No_Wing_Idle = reader.ReadInt32();
        No_Wing_Walk = reader.ReadInt32();
        Wing_Idle = reader.ReadInt32();
        Wing_Walk = reader.ReadInt32();
        Swim = reader.ReadInt32();
        ShowIdel = reader.ReadInt32();
        GetHit = reader.ReadInt32();
        HitBack = reader.ReadInt32();
        HitDownPre = reader.ReadInt32();
        HitDownLoop = reader.ReadInt32();
        HitDownEnd = reader.ReadInt32();
        Dizzy = reader.ReadInt32();
        Death_Stand = reader.ReadInt32();
        Death_Down = reader.ReadInt32();
        Relive = reader.ReadInt32();
        UnChooseIdel = reader.ReadInt32();
        ChooseWingShow = reader.ReadInt32();
        ChooseShow = reader.ReadInt32();
        ChooseWingIdel = reader.ReadInt32();
        ChooseIdel = reader.ReadInt32();
        { int len = reader.ReadInt32(); MountIdel = Encoding.UTF8.GetString(reader.ReadBytes(len)); }
        { int len = reader.ReadInt32(); MountWalk = Encoding.UTF8.GetString(reader.ReadBytes(len)); }
        { int len = reader.ReadInt32(); Collect = Encoding.UTF8.GetString(reader.ReadBytes(len)); }
        { int len = reader.ReadInt32(); Born = Encoding.UTF8.GetString(reader.ReadBytes(len)); }
        // Attack1 to Attack5 and Skill1 to Skill8 are separate fields, not arrays, so adding a
        // slot means a new field and a new read at the same place in the sequence.
        Attack1 = reader.ReadInt32();
        Attack2 = reader.ReadInt32();
        Attack3 = reader.ReadInt32();
        Attack4 = reader.ReadInt32();
        Attack5 = reader.ReadInt32();
        Skill1 = reader.ReadInt32();
        Skill2 = reader.ReadInt32();
        Skill3 = reader.ReadInt32();
        Skill4 = reader.ReadInt32();
        Skill5 = reader.ReadInt32();
        Skill6 = reader.ReadInt32();
        Skill7 = reader.ReadInt32();
        Skill8 = reader.ReadInt32();
    }
    public int GetKey()
    {
        return id;
    }
}
