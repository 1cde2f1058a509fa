using System;
using UnityEngine;
using Proto;

public partial class MiracleGameManager : MonoBehaviour
{
    /// <summary>
    /// 添加玩家头标
    /// </summary>
    public void AddPlayerHUD(UInt64 id, string name, uint nameColor, uint guildJob, string guildName, int curHp, int maxHp, int honorID, int curShield, int maxShield, MiracleHudInfo hudInfo, bool bossBelongFalg, bool visableBlood = false, bool isEmployee = false)
    {
        try
        {
            string strName = "";
            if (null == hudInfo)
            {
                DebugUtil.LogError("role id : "+id.ToString() + " hudInfo is NULL");
                return;
            }
            // 添加荣誉
            if (mapInfo.isShowHonor == 1 && honorID > 0)
            {
                HonorInfo honorInfo = InfoMgr<HonorInfo>.Instance.GetInfo(honorID);
                if (honorInfo != null)
                {
                    hudInfo.SetHonorData(id, honorInfo);
                }
            }
            else
            {
                hudInfo.SetHonorData(id, null);
            }
            // 添加名字
            if (id == MiracleHero.Instance.OnLineHeroRole.roleID)
            {
                if (mapInfo.showNameType == 0 || mapInfo.showNameType == 1)
                {
                    uint defuatColor = GetPVPInstaceCampColor(id);
                    strName = MiracleUIManager.Instance.GetNetRoleNameByPkPoint(name, defuatColor > 0 ? defuatColor : nameColor);
                }
                else
                {                    
                    string nameColorStr = GetHeroNameColor(MiracleHero.Instance.OnLineHeroRole);
                    strName = nameColorStr + name + "[-]";
                }
                hudInfo.SetHudText(id, new string[] { strName }, MiracleEnumType.StableType.NAME, MiracleEnumType.TargetType.ROLE, true);

                hudInfo.SetHudBlood(id, (float)curHp / (float)maxHp, MiracleEnumType.StableType.BLOOD, GetHeroBloodColor(MiracleHero.Instance.OnLineHeroRole), MiracleEnumType.TargetType.ROLE, false);

                hudInfo.SetHudEnergyShield(id, (float)curShield / (float)maxShield, MiracleEnumType.TargetType.ROLE, false);
            }
            else if (MiracleData.Instance.roles.ContainsKey(id))
            {
                if (mapInfo.showNameType == 0)
                {
                    uint defuatColor = GetPVPInstaceCampColor(id);
                    strName = MiracleUIManager.Instance.GetNetRoleNameByPkPoint(name, defuatColor > 0 ? defuatColor : nameColor);
                    hudInfo.SetHudText(id, new string[] { strName }, MiracleEnumType.StableType.NAME, MiracleEnumType.TargetType.ROLE, true);
                }
                else if (mapInfo.showNameType != 1)
                {
                    string nameColorStr = GetHeroNameColor(MiracleData.Instance.roles[id]);
                    strName = nameColorStr + name + "[-]";
                    hudInfo.SetHudText(id, new string[] { strName }, MiracleEnumType.StableType.NAME, MiracleEnumType.TargetType.ROLE, true);
                }
                else
                {
                    hudInfo.SetHudText(id, new string[] { "" }, MiracleEnumType.StableType.NAME, MiracleEnumType.TargetType.ROLE, false);
                }
                if (!isEmployee)
                {
                    if (mapInfo.showBloodType > 0 && mapInfo.showBloodType != 1)
                    {
                        visableBlood = true;
                    }
                    else if (mapInfo.showBloodType == 1)
                    {
                        visableBlood = false;
                    }
                    hudInfo.SetHudBlood(id, (float)curHp / (float)maxHp, MiracleEnumType.StableType.BLOOD, GetHeroBloodColor(MiracleData.Instance.roles[id]), MiracleEnumType.TargetType.ROLE, visableBlood);
                }
                hudInfo.SetHudEnergyShield(id, (float)curShield / (float)maxShield, MiracleEnumType.TargetType.ROLE, maxShield <= 0 ? false : visableBlood);
            }
            else
            {
                if (mapInfo.showNameType == 0 )
                {
                    uint defuatColor = GetPVPInstaceCampColor(id);
                    strName = MiracleUIManager.Instance.GetNetRoleNameByPkPoint(name, defuatColor > 0 ? defuatColor : nameColor);
                    hudInfo.SetHudText(id, new string[] { strName }, MiracleEnumType.StableType.NAME, MiracleEnumType.TargetType.ROLE, true);
                }
                else if (mapInfo.showNameType != 1)
                {
                    string nameColorStr = GetHeroMonsterNameColor();
                    strName = nameColorStr + name + "[-]";
                    hudInfo.SetHudText(id, new string[] { strName }, MiracleEnumType.StableType.NAME, MiracleEnumType.TargetType.ROLE, true);
                }
                else
                {
                    hudInfo.SetHudText(id, new string[] { "" }, MiracleEnumType.StableType.NAME, MiracleEnumType.TargetType.ROLE, false);
                }
                if (mapInfo.showBloodType > 0 && mapInfo.showBloodType != 1)
                {
                    visableBlood = true;
                }
                else if (mapInfo.showBloodType == 1)
                {
                    visableBlood = false;
                }
				if( !isEmployee )
				{
	                hudInfo.SetHudBlood(id, (float)curHp / (float)maxHp, MiracleEnumType.StableType.BLOOD, GetHeroMonsterBloodColor(), MiracleEnumType.TargetType.ROLE, visableBlood);
				}
                    
                hudInfo.SetHudEnergyShield(id, (float)curShield / (float)maxShield, MiracleEnumType.TargetType.ROLE, maxShield <= 0 ? false : visableBlood);
            }

            //设置玩家提示字体
            if( mapInfo.isShowUnionName == 1 )
            {
                string nameText = string.Empty;
                //读取公会名称
                if (id == MiracleHero.Instance.OnLineHeroRole.roleID)
                {
                    if( MiracleHero.Instance.OnLineHeroRole.HeroAllence.HaveAllience )
                    {
                        nameText = ToolHelper.Instance.ConvertByteToString(MiracleHero.Instance.OnLineHeroRole.HeroAllence.CurAllenceInfo.name);
                        GuildMemberInfo playerInfo = MiracleAllienceData.Instance.AllienceMemberData.Find(want => want.roleId == MiracleHero.Instance.OnLineHeroRole.roleID);
                        if( playerInfo != null )
                        {
                            string position = MiracleLanguageManager.Instance.GetText(InfoMgr<GuildPowerInfo>.Instance.GetInfo(playerInfo.position).positionID);
                            nameText = string.Format("{0} {1}", nameText, position);
                        }
                    }
                }
                else if( !string.IsNullOrEmpty(guildName))
                {
                    nameText = guildName;
                    GuildPowerInfo powerInfo = InfoMgr<GuildPowerInfo>.Instance.GetInfo((int)guildJob);
                    if( powerInfo != null )
                    {
                        string position = MiracleLanguageManager.Instance.GetText(powerInfo.positionID);
                        nameText = string.Format("{0} {1}", guildName, position);
                    }
                }
				if( !string.IsNullOrEmpty(nameText))
				{
					hudInfo.SetHudText(id, new string[]{ string.Format("{0}{1}{2}", MiracleUIManager.Instance.AllenceNameRGB, nameText, "[-]")}, MiracleEnumType.StableType.UNION, MiracleEnumType.TargetType.ROLE, true);	
				}                    
                else
				{
					hudInfo.SetHudText(id, new string[]{ ""}, MiracleEnumType.StableType.UNION, MiracleEnumType.TargetType.ROLE, false);	
				}
            }
			else
			{
					hudInfo.SetHudText(id, new string[]{ ""}, MiracleEnumType.StableType.UNION, MiracleEnumType.TargetType.ROLE, false);	
			}
			

            if (bossBelongFalg)
            {
                string content = MiracleLanguageManager.Instance.GetText(1117);
                SetBoosBelong(id, content, true, hudInfo);
            }
            else
            {
                SetBoosBelong(id, "", false, hudInfo);
            }

            hudInfo.SetBaseOffsetY(id, MiracleEnumType.TargetType.ROLE);
            hudInfo.SetFlyOffsetY(id, MiracleEnumType.TargetType.ROLE);
            hudInfo.SetHasWingOffsetY(id, MiracleEnumType.TargetType.ROLE);
            hudInfo.SetHasMountOffsetY(id, MiracleEnumType.TargetType.ROLE);
        }
        catch (Exception ex)
        {
 #if UNITY_EDITOR
            DebugUtil.LogError(ex.ToString());
 #endif
        }
    }
    
    /// <summary>
    /// 设置BOOS归属信息
    /// </summary>
    public void SetBoosBelong(UInt64 id, string text, bool bActive, MiracleHudInfo hudInfo)
    {
        if (null != hudInfo)
        {
            hudInfo.SetHudText(id, new string[] { text }, MiracleEnumType.StableType.BOOSBELONG, MiracleEnumType.TargetType.ROLE, bActive);
        }
    }

    /// <summary>
    /// 设置玩家称号
    /// </summary>
    public void SetHeroTitle(UInt64 id, string title, MiracleHudInfo hudInfo)
    {
        if (mapInfo.isShowTitle == 1)
        {
            if (string.IsNullOrEmpty(title))
            {
                hudInfo.SetHudText(id, new string[] { "" }, MiracleEnumType.StableType.TITLE, MiracleEnumType.TargetType.ROLE, false);
            }
            else
            {
                hudInfo.SetHudText(id, new string[] { title }, MiracleEnumType.StableType.TITLE, MiracleEnumType.TargetType.ROLE, true);
            }
        }
        else
        {
            hudInfo.SetHudText(id, new string[] { "" }, MiracleEnumType.StableType.TITLE, MiracleEnumType.TargetType.ROLE, false);
        }
    }
    /// <summary>
    /// 设置玩家称号
    /// </summary>
    public void SetHeroTitle(UInt64 id, TitleInfo titleInfo, MiracleHudInfo hudInfo)
    {
        if (mapInfo.isShowTitle == 1)
        {
            if (titleInfo != null )
            {
                string title = string.Empty;
                title = MiracleLanguageManager.Instance.GetText(titleInfo.nameID);
                Color[] colors = null;
                colors = new Color[3];
                string[] rgbs = titleInfo.nameColor.Split('|');
                colors[0] = new Color(float.Parse(rgbs[0]) / 255, float.Parse(rgbs[1]) / 255, float.Parse(rgbs[2]) / 255);
                rgbs = titleInfo.nameOutLineColor.Split('|');
                colors[1] = new Color(float.Parse(rgbs[0])/255, float.Parse(rgbs[1])/255, float.Parse(rgbs[2])/255);
                rgbs = titleInfo.fxColor.Split('|');
                colors[2] = new Color(float.Parse(rgbs[0])/255, float.Parse(rgbs[1])/255, float.Parse(rgbs[2])/255);
                if (!string.IsNullOrEmpty(title))
                {
                    hudInfo.SetHudText(id, new string[] { title }, MiracleEnumType.StableType.TITLE, MiracleEnumType.TargetType.ROLE, true,colors);
                }
                else
                {
                    hudInfo.SetHudText(id, new string[] { title }, MiracleEnumType.StableType.TITLE, MiracleEnumType.TargetType.ROLE, false, colors);
                }
            }
            else
            {
                hudInfo.SetHudText(id, new string[] { "" }, MiracleEnumType.StableType.TITLE, MiracleEnumType.TargetType.ROLE, false);
            }
        }
        else
        {
            hudInfo.SetHudText(id, new string[] { "" }, MiracleEnumType.StableType.TITLE, MiracleEnumType.TargetType.ROLE, false);
        }
    }

    /// <summary>
    /// 设置玩家称号
    /// </summary>
    public void SetHeroTitle(Role role, MiracleHudInfo hudInfo)
    {
        if (role == null || null == hudInfo)
        {
            return;
        }
        if( mapInfo.isShowTitle == 1)
        {
            if (role.titleId > 0)
            {
                string title = string.Empty;
                TitleInfo titleInfo = InfoMgr<TitleInfo>.Instance.GetInfo(role.titleId);
                if (titleInfo == null)
                {
                    return;
                }

                title = MiracleLanguageManager.Instance.GetText(titleInfo.nameID);
                Color[] colors = null;
                colors = new Color[3];
                string[] rgbs = titleInfo.nameColor.Split('|');
                colors[0] = new Color(float.Parse(rgbs[0])/255, float.Parse(rgbs[1])/255, float.Parse(rgbs[2])/255);
                rgbs = titleInfo.nameOutLineColor.Split('|');
                colors[1] = new Color(float.Parse(rgbs[0]) / 255, float.Parse(rgbs[1]) / 255, float.Parse(rgbs[2]) / 255);
                rgbs = titleInfo.fxColor.Split('|');
                colors[2] = new Color(float.Parse(rgbs[0]) / 255, float.Parse(rgbs[1]) / 255, float.Parse(rgbs[2]) / 255);
                if( !string.IsNullOrEmpty(title))
                {
                    hudInfo.SetHudText(role.roleID, new string[] { title }, MiracleEnumType.StableType.TITLE, MiracleEnumType.TargetType.ROLE, true,colors);
                }
                else
                {
                    hudInfo.SetHudText(role.roleID, new string[]{title}, MiracleEnumType.StableType.TITLE,MiracleEnumType.TargetType.ROLE,false,colors);
                }
            }
            else
            {
                hudInfo.SetHudText(role.roleID,new string[]{""}, MiracleEnumType.StableType.TITLE,MiracleEnumType.TargetType.ROLE,false);
            }
        }
        else
        {
            hudInfo.SetHudText(role.roleID,new string[]{""}, MiracleEnumType.StableType.TITLE,MiracleEnumType.TargetType.ROLE,false);
        }
    }
    /// <summary>
    /// 设置怪物或Npc或采集物名字颜色值(取道的数据是16进制的)
    /// </summary>
    /// <returns>The hero monster name color.</returns>
    private string GetHeroMonsterNameColor()
    {
        string[] nameColors = MiracleData.Instance.GetHeroNameColor(mapInfo.showNameType);
        if (nameColors != null)
        {
            return nameColors[2];//2 怪物
        }
        return "";
    }

    /// <summary>
    /// 设置怪物或Npc或采集物血条颜色值(取道的数据是10进制的)
    /// </summary>
    /// <returns>The hero monster blood color.</returns>
    private Color GetHeroMonsterBloodColor()
    {
        Color[] bloodColors = MiracleData.Instance.GetHeroBloodColor(mapInfo.showBloodType);
        if (bloodColors != null)
        {
            return bloodColors[2];//2 怪物
        }
        return Color.red;
    }

    /// <summary>  
    /// 获取人物名字颜色
    /// 返回：名字颜色Hex值
    /// </summary>
    /// <returns>The hero name color.</returns>
    private string GetHeroNameColor(Role role)
    {
        int heroColorEnum = 0;
        if (role.roleID == MiracleHero.Instance.OnLineHeroRole.roleID)
        {
            heroColorEnum = 0;
        }
        else if (MiracleSkillLogic.Instance.IsCanAttack(role as MiracleNetRole))
        {
            heroColorEnum = 2;
        }
        else
        {
            heroColorEnum = 1;
        }

        string[] nameColors = MiracleData.Instance.GetHeroNameColor(mapInfo.showNameType);
        if (nameColors != null)
        {
            return nameColors[heroColorEnum];
        }
        return "";
    }

    /// <summary>  
    /// 获取人物血条颜色
    /// </summary>
    /// <returns>The hero blood color.</returns>
    public Color GetHeroBloodColor(Role role)
    {
        int heroColorEnum = 0;
        if (role.roleID == MiracleHero.Instance.OnLineHeroRole.roleID)
        {
            heroColorEnum = 0;
        }
        else if (MiracleSkillLogic.Instance.IsCanAttack(role as MiracleNetRole))
        {
            heroColorEnum = 2;
        }
        else
        {
            heroColorEnum = 1;
        }
        if (mapInfo != null)
        {
            Color[] bloodColors = MiracleData.Instance.GetHeroBloodColor(mapInfo.showBloodType);
            if (bloodColors != null)
            {
                return bloodColors[heroColorEnum];
            }
            return Color.red;
        }
        else
        {
            return Color.red;
        }

    }

    public string GetPvpTitle(int count)
    {
        string title = string.Empty;
        if (count > 0)
        {
            if (count >= 1 && count < 5)
            {
                title = MiracleLanguageManager.Instance.GetText(846);
            }
            else if (count >= 5 && count < 10)
            {
                title = MiracleLanguageManager.Instance.GetText(847);
            }
            else if (count >= 10 && count < 20)
            {
                title = MiracleLanguageManager.Instance.GetText(848);
            }
            else if (count >= 20 && count < 30)
            {
                title = MiracleLanguageManager.Instance.GetText(849);
            }
            else if (count >= 30)
            {
                title = MiracleLanguageManager.Instance.GetText(850);
            }
        }
        return title;
    }
    /// <summary>
    /// 添加非自己负责的玩家称号
    /// </summary>
    public void AddNetPlayerTitleHUD(MiracleNetRole role, MiracleHudInfo hudInfo)
    {
        SetHeroTitle(role, hudInfo);
    }
    /// <summary>
    /// 加载主角头标
    /// </summary>
    public void AddNetPlayerTitleHUD(MiracleHudInfo hudInfo)
    {
        if (null != hudInfo)
        {
            AddPlayerHUD(MiracleHero.Instance.OnLineHeroRole, hudInfo);
        }
    }

    public void UpdateHudInfo(UInt64 roleId)
    {
        if (roleId == MiracleHero.Instance.OnLineHeroRole.roleID)
        {
            MiracleHudInfo hudInfo = Instance.MainPlayerHudInfo;
            if (null != hudInfo)
            {
                AddPlayerHUD(MiracleHero.Instance.OnLineHeroRole, hudInfo);
            }
        }
        else if (MiracleData.Instance.roles.ContainsKey(roleId) && MiracleData.Instance.rolesModel.ContainsKey(roleId))
        {
            MiracleHudInfo hudInfo = MiracleData.Instance.rolesModel[roleId].gameObject.GetComponent<MiracleHudInfo>();
            if (null != hudInfo)
            {
                AddPlayerHUD(MiracleData.Instance.roles[roleId], hudInfo);
            }
        }
    }

    /// <summary>
    /// 获取PVP副本阵营名字颜色
    /// </summary>
    /// <returns>The PVP instance camp color.</returns>
    /// <param name="roleId">Role identifier.</param>
    public uint GetPVPInstaceCampColor(UInt64 roleId)
    {
        uint defalutColot = 0;
        if (MiraclePVPInstanceMessage.Instance.isPkInstanceing)
        {
            int roleCamp = MiraclePVPInstanceMessage.Instance.GetRoleCamp(roleId);
            if (roleCamp > 0)
            {
                switch (roleCamp)
                {
                    case 5:
                    defalutColot = 1002;//蓝队
                        break;
                    case 6:
                    defalutColot = 1001;//红队
                        break;
                }
            }
        }
        return defalutColot;
    }

    /// <summary>
    /// 添加怪物或NPC的HUD信息
    /// </summary>
    public void AddMonsterHud(MiracleMonster monster, MiracleHudInfo hudInfo, MonsterInfo info,string monsterName = null)
    {
        if (info == null || null == hudInfo)
        {
            return;
        }
        //显示名字
        if (info.showNameType != 1)
        {
            string colorStr = GetMonsterNameColor(monster, info);
            if (!string.IsNullOrEmpty(colorStr))
            {
                if (monsterName != null)
                {
                    hudInfo.SetHudText(monster.monsterId, new string[]{ colorStr + monsterName + "[-]"}, MiracleEnumType.StableType.NAME, MiracleEnumType.TargetType.MONSTER, info.showNameType > 1);
                }
                else
                {
                    monsterName = MiracleLanguageManager.Instance.GetText(info.nameLanID);
                    if (!string.IsNullOrEmpty(monster.belongGuildName))
                    {
                        monsterName = MiracleLanguageManager.Instance.GetText(6377,monster.belongGuildName)+"\n"+monsterName;
                    }
                    hudInfo.SetHudText(monster.monsterId, new string[] { colorStr + monsterName + "[-]" }, MiracleEnumType.StableType.NAME, MiracleEnumType.TargetType.MONSTER, info.showNameType > 1);
                }                
            }
        }
        else
        {
            hudInfo.SetHudText(monster.monsterId, new string[]{""}, MiracleEnumType.StableType.NAME, MiracleEnumType.TargetType.MONSTER,false);
        }

        //显示血条
        if (info.showBloodType != 1)
        {
            hudInfo.SetHudBlood(monster.monsterId, (float)monster.CurHp / (float)monster.MaxHp, MiracleEnumType.StableType.BLOOD, GetMonsterBloodColor(monster, info), MiracleEnumType.TargetType.MONSTER, info.showBloodType > 1 && info.isShowBossHp < 1);
        }
        else
        {
            hudInfo.SetHudBlood(monster.monsterId, (float)monster.CurHp / (float)monster.MaxHp, MiracleEnumType.StableType.BLOOD, GetMonsterBloodColor(monster, info), MiracleEnumType.TargetType.MONSTER, false);
        }

        if (info.showNameType != 1 || info.showBloodType != 1)
        {
            hudInfo.SetBaseOffsetY(monster.monsterId, MiracleEnumType.TargetType.MONSTER);
        }

        //被占领区域
        PVPInsResAreaInfo areaMonster = MiraclePVPInstanceMessage.Instance.resAreaInfolist.Find(x => x.areaMonsterId == monster.monsterId);
        if (areaMonster != null)
        {
            //被占领
            hudInfo.SetHudOccRes(monster.monsterId);
        }
    }

    /// <summary>
    /// 获取怪物名字颜色
    /// </summary>
    /// <param name="monster">Monster.</param>
    /// <param name="info">Info.</param>
    private string GetMonsterNameColor(MiracleMonster monster, MonsterInfo info)
    {
        //敌对
        int heroColorEnum = 0;
        if (MiracleSkillLogic.Instance.IsCanAttackMonster(monster))
        {
            heroColorEnum = 1;
        }
        string[] nameColors = MiracleData.Instance.GetMonsterNameColor(info.showNameType);
        if (nameColors != null)
        {
            return nameColors[heroColorEnum];
        }
        return "";
    }

    /// <summary>
    /// 获取怪物血条颜色
    /// </summary>
    /// <param name="monster">Monster.</param>
    /// <param name="info">Info.</param>
    private Color GetMonsterBloodColor(MiracleMonster monster, MonsterInfo info)
    {
        int heroColorEnum = 0;
        if (MiracleSkillLogic.Instance.IsCanAttackMonster(monster))
        {
            heroColorEnum = 1;
        }
        Color[] bloodColors = MiracleData.Instance.GetMonsterBloodColor(info.showBloodType);
        if (bloodColors != null)
        {
            return bloodColors[heroColorEnum];
        }
        return Color.red;
    }
}
