/*
 * Converts a transformer ring record from Proto into local fields. SetData copies the ring id,
 * levels, star, current skin and bless value. It builds a skin list with each skin's end time,
 * then merges active and passive skills into one dictionary from skill id to level.
 */
using Proto;
using System.Collections.Generic;

public class TransformerRingData
{
    public int RingId;
    public bool RingActive;
    public Dictionary<int, int> SkillInfoDic;
    public int IntensifyLv;
    public int BlessVal;
    public int StarLv;
    public int EquipSkinId;
    public List<TransformerSkinLocalData> ActivedSkinList;

    //设置变形戒指数据
    public void SetData(TransformersRing ring)
    {
        RingId = (int)ring.ringid;
        // Set without any check, so every record passed in marks the ring active.
        RingActive = true;
        IntensifyLv = (int)ring.ringlvl;
        StarLv = (int)ring.ringstar;
        EquipSkinId = (int)ring.curskin;

        // Any existing list is cleared before the skins are added. The list is not created
        // when the record has no usable skins.
        if (ActivedSkinList != null)
            ActivedSkinList.Clear();
        for (int i = 0; i < ring.skin.Count; i++)
        {
            var t_protoSkinData = ring.skin[i]; //皮肤数据
            if (t_protoSkinData == null) continue;
            if (ActivedSkinList == null)
                ActivedSkinList = new List<TransformerSkinLocalData>();
            var t_skinData = new TransformerSkinLocalData();
            t_skinData.SkinId = (int)t_protoSkinData.skinId;
            t_skinData.DeadLine = t_protoSkinData.endTime;
            ActivedSkinList.Add(t_skinData);
        }
        //已激活的技能
        for (int i = 0; i < ring.activeskill.Count; i++)
        {
            var t_protoSkillData = ring.activeskill[i]; //技能数据
            if (t_protoSkillData == null) continue;
            // SkillInfoDic is not cleared here, so skill ids from an earlier call keep their
            // levels unless the new record lists them again.
            if (SkillInfoDic == null)
                SkillInfoDic = new Dictionary<int, int>();
            SkillInfoDic[(int)t_protoSkillData.skillid] = (int)t_protoSkillData.skilllvl;
        }
        //已激活的被动技能
        for (int i = 0; i < ring.passiveskill.Count; i++)
        {
            var t_protoSkillData = ring.passiveskill[i];
            if (t_protoSkillData == null) continue;
            if (SkillInfoDic == null)
                SkillInfoDic = new Dictionary<int, int>();
            // Passive skills are written after active ones, so a shared id takes the passive
            // level: active 101 at level 2 and passive 101 at level 5 leave 101 mapped to 5.
            SkillInfoDic[(int)t_protoSkillData.skillid] = (int)t_protoSkillData.skilllvl;
        }

        BlessVal = (int)ring.blessvalue;
    }
}

public class TransformerSkinLocalData
{
    public int SkinId;
    public long DeadLine;
}
