/*
 * Reads one achievement row whose columns come in groups: each goal is one or two Int32 thresholds
 * followed by the reward string for that goal. Load consumes the stream strictly in declaration
 * order, so the binary layout and the field list must change together; inserting or reordering a
 * column shifts every later read. Strings use an Int32 byte count then UTF-8 bytes. GetKey returns
 * ID.
 */
using System;
using System.Text;
using System.IO;
[Serializable]
public class SevenAchieveInfo : IInfo
{
    public int ID; //ID 
    public int wingRank; //戍卫者之翼进阶阶数 
    public int wingLevel; //戍卫者之翼进阶星数 
    public string wingReward; //战纹入口奖励 
    public int equipEnhanceNum; //强化孔数 
    public int equipEnhanceLv; //强化孔所需等级 
    public string equipEnhanceReward; //强化孔奖励 
    public int equipPowerOnNum; //通灵孔数 
    public int equipPowerOnLv; //通灵孔所需等级 
    public string equipPowerOnReward; //通灵孔奖励 
    public int horseMaxScore; //羽翼评分 
    public string horseScoreReward; //羽翼奖励 
    public int petCollectNum; //收集羽灵总数量 
    public string petCollectReward; //收集羽灵奖励 
    public int petMaxScore; //羽灵评分 
    public string petScoreReward; //羽灵评分奖励 
    public int instanceStarNum; //主线关卡星级 
    public string instanceStarReward; //主线关卡入口奖励 
    public int arenaRank; //竞技场排名奖励  
    public string arenaRankReward; //竞技场排名奖励  
    public int guildLevel; //帮派等级 
    public string guildLevelReward; //帮派等级奖励 
    public int ClimbTowerMode; //爬塔模式 
    public int ClimbTowerTollGate; //爬塔领取奖励所需关卡数 
    public string ClimbTowerReward; //爬塔入口奖励 
    public int horseCollectCount; //收集羽翼数 
    public string horseCollectReward; //收集羽翼奖励 
    
    /// <summary>
    /// Per record: ID, then wingRank and wingLevel before wingReward; equipEnhance, equipPowerOn
    /// and the climb tower group each have two ints before their string, and the other groups have
    /// one. That is 16 Int32 values and 11 strings, so a record whose strings are all empty takes
    /// (16 + 11) × 4 = 108 bytes.
    /// </summary>
    public void Load(BinaryReader reader)
    {
        ID = reader.ReadInt32();
        wingRank = reader.ReadInt32();
        wingLevel = reader.ReadInt32();
        { int len = reader.ReadInt32(); wingReward = Encoding.UTF8.GetString(reader.ReadBytes(len)); }
        equipEnhanceNum = reader.ReadInt32();
        equipEnhanceLv = reader.ReadInt32();
        { int len = reader.ReadInt32(); equipEnhanceReward = Encoding.UTF8.GetString(reader.ReadBytes(len)); }
        equipPowerOnNum = reader.ReadInt32();
        equipPowerOnLv = reader.ReadInt32();
        { int len = reader.ReadInt32(); equipPowerOnReward = Encoding.UTF8.GetString(reader.ReadBytes(len)); }
        horseMaxScore = reader.ReadInt32();
        { int len = reader.ReadInt32(); horseScoreReward = Encoding.UTF8.GetString(reader.ReadBytes(len)); }
        petCollectNum = reader.ReadInt32();
        { int len = reader.ReadInt32(); petCollectReward = Encoding.UTF8.GetString(reader.ReadBytes(len)); }
        petMaxScore = reader.ReadInt32();
        { int len = reader.ReadInt32(); petScoreReward = Encoding.UTF8.GetString(reader.ReadBytes(len)); }
        instanceStarNum = reader.ReadInt32();
        { int len = reader.ReadInt32(); instanceStarReward = Encoding.UTF8.GetString(reader.ReadBytes(len)); }
        arenaRank = reader.ReadInt32();
        { int len = reader.ReadInt32(); arenaRankReward = Encoding.UTF8.GetString(reader.ReadBytes(len)); }
        guildLevel = reader.ReadInt32();
        { int len = reader.ReadInt32(); guildLevelReward = Encoding.UTF8.GetString(reader.ReadBytes(len)); }
        ClimbTowerMode = reader.ReadInt32();
        ClimbTowerTollGate = reader.ReadInt32();
        { int len = reader.ReadInt32(); ClimbTowerReward = Encoding.UTF8.GetString(reader.ReadBytes(len)); }
        horseCollectCount = reader.ReadInt32();
        { int len = reader.ReadInt32(); horseCollectReward = Encoding.UTF8.GetString(reader.ReadBytes(len)); }
    }
    public int GetKey()
    {
        return ID;
    }
}
