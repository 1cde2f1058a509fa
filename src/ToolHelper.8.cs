/// <summary>
/// Helper built on the project's Singleton base. Every method reads live global state (the online
/// hero, welfare messages, server time and function-push flags), so callers must run after that
/// data has been filled in.
/// </summary>
public class ToolHelper : utility.Singleton<ToolHelper>
{
    /// <summary>
    /// Maps an attribute id to the display string for the online hero's current value of that
    /// attribute. The result is an empty string when the id matches no enum member, or when its
    /// case has no mapping and only breaks. Callers should treat an empty string as "nothing to
    /// show", not as a zero value.
    /// </summary>
    public string GetAttrValue(int attrId)
    {
        // The default result is an empty string. Every case that does not assign a value returns
        // this unchanged.
        string result = "";
        // Casting an int to an enum never throws in C#. An id with no matching member falls
        // through to the default case and yields an empty string.
        switch ((MiraclePB.AttrType)attrId)
        {
            // Cases from here down to the criticalRate case cast the hero field to int before
            // formatting. If the field has a fractional part it is truncated toward zero, so 12.9
            // becomes 12. Removing the cast would change which GetAttrTypeValue overload receives
            // the value.
            case MiraclePB.AttrType.AttrType_phyAtkRate:
                // Every assigning case reads MiracleHero.Instance.OnLineHeroRole, so that role
                // must be non-null here. Cases that only break, and the default case, never touch
                // it.
                result = ToolHelper.Instance.GetAttrTypeValue(MiraclePB.AttrType.AttrType_phyAtkRate, (int)MiracleHero.Instance.OnLineHeroRole.phyAtkRate);
                break;
            case MiraclePB.AttrType.AttrType_magAtkRate:
                result = ToolHelper.Instance.GetAttrTypeValue(MiraclePB.AttrType.AttrType_magAtkRate, (int)MiracleHero.Instance.OnLineHeroRole.magAtkRate);
                break;
            case MiraclePB.AttrType.AttrType_phyDefRate:
                result = ToolHelper.Instance.GetAttrTypeValue(MiraclePB.AttrType.AttrType_phyDefRate, (int)MiracleHero.Instance.OnLineHeroRole.phyDefRate);
                break;
            case MiraclePB.AttrType.AttrType_magDefRate:
                result = ToolHelper.Instance.GetAttrTypeValue(MiraclePB.AttrType.AttrType_magDefRate, (int)MiracleHero.Instance.OnLineHeroRole.magDefRate);
                break;
            case MiraclePB.AttrType.AttrType_phyAtkAdd:
                result = ToolHelper.Instance.GetAttrTypeValue(MiraclePB.AttrType.AttrType_phyAtkAdd, (int)MiracleHero.Instance.OnLineHeroRole.phyAtkAdd);
                break;
            case MiraclePB.AttrType.AttrType_magAtkAdd:
                result = ToolHelper.Instance.GetAttrTypeValue(MiraclePB.AttrType.AttrType_magAtkAdd, (int)MiracleHero.Instance.OnLineHeroRole.magAtkAdd);
                break;
            case MiraclePB.AttrType.AttrType_phyAtkSub:
                result = ToolHelper.Instance.GetAttrTypeValue(MiraclePB.AttrType.AttrType_phyAtkSub, (int)MiracleHero.Instance.OnLineHeroRole.phyAtkSub);
                break;
            case MiraclePB.AttrType.AttrType_magAtkSub:
                result = ToolHelper.Instance.GetAttrTypeValue(MiraclePB.AttrType.AttrType_magAtkSub, (int)MiracleHero.Instance.OnLineHeroRole.magAtkSub);
                break;
            case MiraclePB.AttrType.AttrType_phyReflectRate:
                result = ToolHelper.Instance.GetAttrTypeValue(MiraclePB.AttrType.AttrType_phyReflectRate, (int)MiracleHero.Instance.OnLineHeroRole.phyReflectRate);
                break;
            case MiraclePB.AttrType.AttrType_phyReflectPer:
                result = ToolHelper.Instance.GetAttrTypeValue(MiraclePB.AttrType.AttrType_phyReflectPer, (int)MiracleHero.Instance.OnLineHeroRole.phyReflectPer);
                break;
            case MiraclePB.AttrType.AttrType_magReflectRate:
                result = ToolHelper.Instance.GetAttrTypeValue(MiraclePB.AttrType.AttrType_magReflectRate, (int)MiracleHero.Instance.OnLineHeroRole.magReflectRate);
                break;
            case MiraclePB.AttrType.AttrType_magReflectPer:
                result = ToolHelper.Instance.GetAttrTypeValue(MiraclePB.AttrType.AttrType_magReflectPer, (int)MiracleHero.Instance.OnLineHeroRole.magReflectPer);
                break;
            case MiraclePB.AttrType.AttrType_excellentRate:
                result = ToolHelper.Instance.GetAttrTypeValue(MiraclePB.AttrType.AttrType_excellentRate, (int)MiracleHero.Instance.OnLineHeroRole.excellentRate);
                break;
            case MiraclePB.AttrType.AttrType_luckyRate:
                result = ToolHelper.Instance.GetAttrTypeValue(MiraclePB.AttrType.AttrType_luckyRate, (int)MiracleHero.Instance.OnLineHeroRole.luckyRate);
                break;
            case MiraclePB.AttrType.AttrType_ignoreRate:
                result = ToolHelper.Instance.GetAttrTypeValue(MiraclePB.AttrType.AttrType_ignoreRate, (int)MiracleHero.Instance.OnLineHeroRole.ignoreRate);
                break;
            case MiraclePB.AttrType.AttrType_criticalRate:
                result = ToolHelper.Instance.GetAttrTypeValue(MiraclePB.AttrType.AttrType_criticalRate, (int)MiracleHero.Instance.OnLineHeroRole.criticalRate);
                break;
            case MiraclePB.AttrType.AttrType_controlDefRate:
                // From here on, most fields are passed in their own type, without an int cast. The
                // strike group further down is the exception.
                result = ToolHelper.Instance.GetAttrTypeValue(MiraclePB.AttrType.AttrType_controlDefRate, MiracleHero.Instance.OnLineHeroRole.controlDefRate);
                break;
            case MiraclePB.AttrType.AttrType_controlIgnoreDefRate:
                result = ToolHelper.Instance.GetAttrTypeValue(MiraclePB.AttrType.AttrType_controlIgnoreDefRate, MiracleHero.Instance.OnLineHeroRole.controlIgnoreDefRate);
                break;
            case MiraclePB.AttrType.AttrType_waterAttrAtkPer:
                result = ToolHelper.Instance.GetAttrTypeValue(MiraclePB.AttrType.AttrType_waterAttrAtkPer, MiracleHero.Instance.OnLineHeroRole.waterAttrAtkPer);
                break;
            case MiraclePB.AttrType.AttrType_waterAttrDefPer:
                result = ToolHelper.Instance.GetAttrTypeValue(MiraclePB.AttrType.AttrType_waterAttrDefPer, MiracleHero.Instance.OnLineHeroRole.waterAttrDefPer);
                break;
            case MiraclePB.AttrType.AttrType_fireAttrAtkPer:
                result = ToolHelper.Instance.GetAttrTypeValue(MiraclePB.AttrType.AttrType_fireAttrAtkPer, MiracleHero.Instance.OnLineHeroRole.fireAttrAtkPer);
                break;
            case MiraclePB.AttrType.AttrType_fireAttrDefPer:
                result = ToolHelper.Instance.GetAttrTypeValue(MiraclePB.AttrType.AttrType_fireAttrDefPer, MiracleHero.Instance.OnLineHeroRole.fireAttrDefPer);
                break;
            case MiraclePB.AttrType.AttrType_wingAttrAtkPer:
                result = ToolHelper.Instance.GetAttrTypeValue(MiraclePB.AttrType.AttrType_wingAttrAtkPer, MiracleHero.Instance.OnLineHeroRole.wingAttrAtkPer);
                break;
            case MiraclePB.AttrType.AttrType_wingAttrDefPer:
                result = ToolHelper.Instance.GetAttrTypeValue(MiraclePB.AttrType.AttrType_wingAttrDefPer, MiracleHero.Instance.OnLineHeroRole.wingAttrDefPer);
                break;
            case MiraclePB.AttrType.AttrType_thunderAttrAtkPer:
                result = ToolHelper.Instance.GetAttrTypeValue(MiraclePB.AttrType.AttrType_thunderAttrAtkPer, MiracleHero.Instance.OnLineHeroRole.thunderAttrAtkPer);
                break;
            case MiraclePB.AttrType.AttrType_thunderAttrDefPer:
                result = ToolHelper.Instance.GetAttrTypeValue(MiraclePB.AttrType.AttrType_thunderAttrDefPer, MiracleHero.Instance.OnLineHeroRole.thunderAttrDefPer);
                break;
            case MiraclePB.AttrType.AttrType_landAttrAtkPer:
                result = ToolHelper.Instance.GetAttrTypeValue(MiraclePB.AttrType.AttrType_landAttrAtkPer, MiracleHero.Instance.OnLineHeroRole.landAttrAtkPer);
                break;
            case MiraclePB.AttrType.AttrType_landAttrDefPer:
                result = ToolHelper.Instance.GetAttrTypeValue(MiraclePB.AttrType.AttrType_landAttrDefPer, MiracleHero.Instance.OnLineHeroRole.landAttrDefPer);
                break;
            case MiraclePB.AttrType.AttrType_darkAttrAtkPer:
                result = ToolHelper.Instance.GetAttrTypeValue(MiraclePB.AttrType.AttrType_darkAttrAtkPer, MiracleHero.Instance.OnLineHeroRole.darkAttrAtkPer);
                break;
            case MiraclePB.AttrType.AttrType_darkAttrDefPer:
                result = ToolHelper.Instance.GetAttrTypeValue(MiraclePB.AttrType.AttrType_darkAttrDefPer, MiracleHero.Instance.OnLineHeroRole.darkAttrDefPer);
                break;
            case MiraclePB.AttrType.AttrType_ignoreAttrDefPer:
                result = ToolHelper.Instance.GetAttrTypeValue(MiraclePB.AttrType.AttrType_ignoreAttrDefPer, MiracleHero.Instance.OnLineHeroRole.ignoreAttrDefPer);
                break;
            case MiraclePB.AttrType.AttrType_roleAtkDamagePer:
                result = ToolHelper.Instance.GetAttrTypeValue(MiraclePB.AttrType.AttrType_roleAtkDamagePer, MiracleHero.Instance.OnLineHeroRole.roleAtkDamagePer);
                break;
            case MiraclePB.AttrType.AttrType_monsterAtkDamagePer:
                result = ToolHelper.Instance.GetAttrTypeValue(MiraclePB.AttrType.AttrType_monsterAtkDamagePer, MiracleHero.Instance.OnLineHeroRole.monsterAtkDamagePer);
                break;
            case MiraclePB.AttrType.AttrType_roleDefDamagePer:
                result = ToolHelper.Instance.GetAttrTypeValue(MiraclePB.AttrType.AttrType_roleDefDamagePer, MiracleHero.Instance.OnLineHeroRole.roleDefDamagePer);
                break;
            case MiraclePB.AttrType.AttrType_monsterDefDamagePer:
                result = ToolHelper.Instance.GetAttrTypeValue(MiraclePB.AttrType.AttrType_monsterDefDamagePer, MiracleHero.Instance.OnLineHeroRole.monsterDefDamagePer);
                break;
            case MiraclePB.AttrType.AttrType_luckyDefRate:
                result = ToolHelper.Instance.GetAttrTypeValue(MiraclePB.AttrType.AttrType_luckyDefRate, MiracleHero.Instance.OnLineHeroRole.luckyDefRate);
                break;
            case MiraclePB.AttrType.AttrType_luckyAtkDamagePer:
                result = ToolHelper.Instance.GetAttrTypeValue(MiraclePB.AttrType.AttrType_luckyAtkDamagePer, MiracleHero.Instance.OnLineHeroRole.luckyAtkDamagePer);
                break;
            case MiraclePB.AttrType.AttrType_luckyDefDamagePer:
                result = ToolHelper.Instance.GetAttrTypeValue(MiraclePB.AttrType.AttrType_luckyDefDamagePer, MiracleHero.Instance.OnLineHeroRole.luckyDefDamagePer);
                break;
            case MiraclePB.AttrType.AttrType_excellentDefRate:
                result = ToolHelper.Instance.GetAttrTypeValue(MiraclePB.AttrType.AttrType_excellentDefRate, MiracleHero.Instance.OnLineHeroRole.excellentDefRate);
                break;
            case MiraclePB.AttrType.AttrType_excellentAtkDamagePer:
                result = ToolHelper.Instance.GetAttrTypeValue(MiraclePB.AttrType.AttrType_excellentAtkDamagePer, MiracleHero.Instance.OnLineHeroRole.excellentAtkDamagePer);
                break;
            case MiraclePB.AttrType.AttrType_excellentDefDamagePer:
                result = ToolHelper.Instance.GetAttrTypeValue(MiraclePB.AttrType.AttrType_excellentDefDamagePer, MiracleHero.Instance.OnLineHeroRole.excellentDefDamagePer);
                break;
            case MiraclePB.AttrType.AttrType_ignoreDefRate:
                result = ToolHelper.Instance.GetAttrTypeValue(MiraclePB.AttrType.AttrType_ignoreDefRate, MiracleHero.Instance.OnLineHeroRole.ignoreDefRate);
                break;
            case MiraclePB.AttrType.AttrType_ignoreAtkDamagePer:
                result = ToolHelper.Instance.GetAttrTypeValue(MiraclePB.AttrType.AttrType_ignoreAtkDamagePer, MiracleHero.Instance.OnLineHeroRole.ignoreAtkDamagePer);
                break;
            case MiraclePB.AttrType.AttrType_ignoreDefDamagePer:
                result = ToolHelper.Instance.GetAttrTypeValue(MiraclePB.AttrType.AttrType_ignoreDefDamagePer, MiracleHero.Instance.OnLineHeroRole.ignoreDefDamagePer);
                break;
            case MiraclePB.AttrType.AttrType_criticalDefRate:
                result = ToolHelper.Instance.GetAttrTypeValue(MiraclePB.AttrType.AttrType_criticalDefRate, MiracleHero.Instance.OnLineHeroRole.criticalDefRate);
                break;
            case MiraclePB.AttrType.AttrType_criticalAtkDamagePer:
                result = ToolHelper.Instance.GetAttrTypeValue(MiraclePB.AttrType.AttrType_criticalAtkDamagePer, MiracleHero.Instance.OnLineHeroRole.criticalAtkDamagePer);
                break;
            case MiraclePB.AttrType.AttrType_criticalDefDamagePer:
                result = ToolHelper.Instance.GetAttrTypeValue(MiraclePB.AttrType.AttrType_criticalDefDamagePer, MiracleHero.Instance.OnLineHeroRole.criticalDefDamagePer);
                break;
            case MiraclePB.AttrType.AttrType_doubleCoinLootPer:
                result = ToolHelper.Instance.GetAttrTypeValue(MiraclePB.AttrType.AttrType_doubleCoinLootPer, MiracleHero.Instance.OnLineHeroRole.doubleCoinLootPer);
                break;
            case MiraclePB.AttrType.AttrType_doubleItemLootPer:
                result = ToolHelper.Instance.GetAttrTypeValue(MiraclePB.AttrType.AttrType_doubleItemLootPer, MiracleHero.Instance.OnLineHeroRole.doubleItemLootPer);
                break;
            case MiraclePB.AttrType.AttrType_maxShield:
                result = ToolHelper.Instance.GetAttrTypeValue(MiraclePB.AttrType.AttrType_maxShield, MiracleHero.Instance.OnLineHeroRole.MaxShield);
                break;
            case MiraclePB.AttrType.AttrType_shieldAbsorbRate:
                result = ToolHelper.Instance.GetAttrTypeValue(MiraclePB.AttrType.AttrType_shieldAbsorbRate, MiracleHero.Instance.OnLineHeroRole.shieldAbsorbRate);
                break;
            // Bare cases like this one read no hero field and leave the result empty. Giving one
            // of them a display value means adding an assignment like the ones in its neighbouring
            // cases.
            case MiraclePB.AttrType.AttrType_hitRate:
                break;
            case MiraclePB.AttrType.AttrType_dodgeRate:
                break;
            case MiraclePB.AttrType.AttrType_consumeMpRate:
                break;
            case MiraclePB.AttrType.AttrType_resumeShield:
                result = ToolHelper.Instance.GetAttrTypeValue(MiraclePB.AttrType.AttrType_resumeShield, MiracleHero.Instance.OnLineHeroRole.resumeShield);
                break;
            case MiraclePB.AttrType.AttrType_ignoreShieldRate:
                result = ToolHelper.Instance.GetAttrTypeValue(MiraclePB.AttrType.AttrType_ignoreShieldRate, MiracleHero.Instance.OnLineHeroRole.ignoreShieldRate);
                break;
            case MiraclePB.AttrType.AttrType_ignoreShieldDefRate:
                result = ToolHelper.Instance.GetAttrTypeValue(MiraclePB.AttrType.AttrType_ignoreShieldDefRate, MiracleHero.Instance.OnLineHeroRole.ignoreShieldDefRate);
                break;
            case MiraclePB.AttrType.AttrType_killMonsterExpPer:
                result = ToolHelper.Instance.GetAttrTypeValue(MiraclePB.AttrType.AttrType_killMonsterExpPer, MiracleHero.Instance.OnLineHeroRole.killMonsterExpPer);
                break;
            case MiraclePB.AttrType.AttrType_horseExpPromotePer:
                result = ToolHelper.Instance.GetAttrTypeValue(MiraclePB.AttrType.AttrType_horseExpPromotePer, MiracleHero.Instance.OnLineHeroRole.horseExpPromotePer);
                break;
            case MiraclePB.AttrType.AttrType_petExpPromotePer:
                result = ToolHelper.Instance.GetAttrTypeValue(MiraclePB.AttrType.AttrType_petExpPromotePer, MiracleHero.Instance.OnLineHeroRole.petExpPromotePer);
                break;
            case MiraclePB.AttrType.AttrType_bloodRate:
                break;
            case MiraclePB.AttrType.AttrType_bloodPer:
                break;
            case MiraclePB.AttrType.AttrType_resumeHp:
                break;
            case MiraclePB.AttrType.AttrType_resumeMp:
                break;
            case MiraclePB.AttrType.AttrType_bossAtkDmgPer:
                result = ToolHelper.Instance.GetAttrTypeValue(MiraclePB.AttrType.AttrType_bossAtkDmgPer, MiracleHero.Instance.OnLineHeroRole.bossAtkDmgPer);
                break;
            case MiraclePB.AttrType.AttrType_normalEliteAtkDmgPer:
                result = ToolHelper.Instance.GetAttrTypeValue(MiraclePB.AttrType.AttrType_normalEliteAtkDmgPer, MiracleHero.Instance.OnLineHeroRole.normalEliteAtkDmgPer);
                break;
            case MiraclePB.AttrType.AttrType_phyReflectDefRate:
                result = ToolHelper.Instance.GetAttrTypeValue(MiraclePB.AttrType.AttrType_phyReflectDefRate, MiracleHero.Instance.OnLineHeroRole.phyReflectDefRate);
                break;
            case MiraclePB.AttrType.AttrType_phyReflectDefPer:
                result = ToolHelper.Instance.GetAttrTypeValue(MiraclePB.AttrType.AttrType_phyReflectDefPer, MiracleHero.Instance.OnLineHeroRole.phyReflectDefPer);
                break;
            case MiraclePB.AttrType.AttrType_magReflectDefRate:
                result = ToolHelper.Instance.GetAttrTypeValue(MiraclePB.AttrType.AttrType_magReflectDefRate, MiracleHero.Instance.OnLineHeroRole.magReflectDefRate);
                break;
            case MiraclePB.AttrType.AttrType_magReflectDefPer:
                result = ToolHelper.Instance.GetAttrTypeValue(MiraclePB.AttrType.AttrType_magReflectDefPer, MiracleHero.Instance.OnLineHeroRole.magReflectDefPer);
                break;
            case MiraclePB.AttrType.AttrType_resumeShieldPer:
                break;
            case MiraclePB.AttrType.AttrType_phyStrikeRate:
                // The strike attributes go through the same int cast as the first group, so any
                // fractional part is dropped before formatting.
                result = ToolHelper.Instance.GetAttrTypeValue(MiraclePB.AttrType.AttrType_phyStrikeRate, (int)MiracleHero.Instance.OnLineHeroRole.phyStrikeRate);
                break;
            case MiraclePB.AttrType.AttrType_phyStrikeAdd:
                result = ToolHelper.Instance.GetAttrTypeValue(MiraclePB.AttrType.AttrType_phyStrikeAdd, (int)MiracleHero.Instance.OnLineHeroRole.phyStrikeAdd);
                break;
            case MiraclePB.AttrType.AttrType_magStrikeRate:
                result = ToolHelper.Instance.GetAttrTypeValue(MiraclePB.AttrType.AttrType_magStrikeRate, (int)MiracleHero.Instance.OnLineHeroRole.magStrikeRate);
                break;
            case MiraclePB.AttrType.AttrType_magStrikeAdd:
                result = ToolHelper.Instance.GetAttrTypeValue(MiraclePB.AttrType.AttrType_magStrikeAdd, (int)MiracleHero.Instance.OnLineHeroRole.magStrikeAdd);
                break;
            case MiraclePB.AttrType.AttrType_holyAtkDmgPer:
                result = ToolHelper.Instance.GetAttrTypeValue(MiraclePB.AttrType.AttrType_holyAtkDmgPer, MiracleHero.Instance.OnLineHeroRole.holyAtkDmgPer);
                break;
            case MiraclePB.AttrType.AttrType_holyDefDmgPer:
                result = ToolHelper.Instance.GetAttrTypeValue(MiraclePB.AttrType.AttrType_holyDefDmgPer, MiracleHero.Instance.OnLineHeroRole.holyDefDmgPer);
                break;
            case MiraclePB.AttrType.AttrType_transformRagePer:
                result = ToolHelper.Instance.GetAttrTypeValue(MiraclePB.AttrType.AttrType_transformRagePer, MiracleHero.Instance.OnLineHeroRole.transformRagePer);
                break;
            case MiraclePB.AttrType.AttrType_killMonsterResumeHp:
                result = ToolHelper.Instance.GetAttrTypeValue(MiraclePB.AttrType.AttrType_killMonsterResumeHp, MiracleHero.Instance.OnLineHeroRole.killMonsterResumeHp);
                break;
            case MiraclePB.AttrType.AttrType_killMonsterResumeHpPer:
                result = ToolHelper.Instance.GetAttrTypeValue(MiraclePB.AttrType.AttrType_killMonsterResumeHpPer, MiracleHero.Instance.OnLineHeroRole.killMonsterResumeHpPer);
                break;
            case MiraclePB.AttrType.AttrType_killRoleResumeHp:
                result = ToolHelper.Instance.GetAttrTypeValue(MiraclePB.AttrType.AttrType_killRoleResumeHp, MiracleHero.Instance.OnLineHeroRole.killRoleResumeHp);
                break;
            case MiraclePB.AttrType.AttrType_killRoleResumeHpPer:
                result = ToolHelper.Instance.GetAttrTypeValue(MiraclePB.AttrType.AttrType_killRoleResumeHpPer, MiracleHero.Instance.OnLineHeroRole.killRoleResumeHpPer);
                break;
            case MiraclePB.AttrType.AttrType_killMonsterResumeShield:
                result = ToolHelper.Instance.GetAttrTypeValue(MiraclePB.AttrType.AttrType_killMonsterResumeShield, MiracleHero.Instance.OnLineHeroRole.killMonsterResumeShield);
                break;
            case MiraclePB.AttrType.AttrType_killMonsterResumeShieldPer:
                result = ToolHelper.Instance.GetAttrTypeValue(MiraclePB.AttrType.AttrType_killMonsterResumeShieldPer, MiracleHero.Instance.OnLineHeroRole.killMonsterResumeShieldPer);
                break;
            case MiraclePB.AttrType.AttrType_killRoleResumeShield:
                result = ToolHelper.Instance.GetAttrTypeValue(MiraclePB.AttrType.AttrType_killRoleResumeShield, MiracleHero.Instance.OnLineHeroRole.killRoleResumeShield);
                break;
            case MiraclePB.AttrType.AttrType_killRoleResumeShieldPer:
                result = ToolHelper.Instance.GetAttrTypeValue(MiraclePB.AttrType.AttrType_killRoleResumeShieldPer, MiracleHero.Instance.OnLineHeroRole.killRoleResumeShieldPer);
                break;
            case MiraclePB.AttrType.AttrType_ignoreResistRate:
                result = ToolHelper.Instance.GetAttrTypeValue(MiraclePB.AttrType.AttrType_ignoreResistRate, MiracleHero.Instance.OnLineHeroRole.ignoreResistRate);
                break;
            case MiraclePB.AttrType.AttrType_ignoreResistDefRate:
                result = ToolHelper.Instance.GetAttrTypeValue(MiraclePB.AttrType.AttrType_ignoreResistDefRate, MiracleHero.Instance.OnLineHeroRole.ignoreResistDefRate);
                break;
            case MiraclePB.AttrType.AttrType_ignoreResistAtkDamagePer:
                result = ToolHelper.Instance.GetAttrTypeValue(MiraclePB.AttrType.AttrType_ignoreResistAtkDamagePer, MiracleHero.Instance.OnLineHeroRole.ignoreResistAtkDamagePer);
                break;
            case MiraclePB.AttrType.AttrType_ignoreResistDefDamagePer:
                result = ToolHelper.Instance.GetAttrTypeValue(MiraclePB.AttrType.AttrType_ignoreResistDefDamagePer, MiracleHero.Instance.OnLineHeroRole.ignoreResistDefDamagePer);
                break;
            case MiraclePB.AttrType.AttrType_moveSpeedPer:
                break;
            case MiraclePB.AttrType.AttrType_petSecDmgAdd:
                result = ToolHelper.Instance.GetAttrTypeValue(MiraclePB.AttrType.AttrType_petSecDmgAdd, MiracleHero.Instance.OnLineHeroRole.petSecDmgAdd);
                break;
            case MiraclePB.AttrType.AttrType_petDmgPer:
                result = ToolHelper.Instance.GetAttrTypeValue(MiraclePB.AttrType.AttrType_petDmgPer, MiracleHero.Instance.OnLineHeroRole.petDmgPer);
                break;
            case MiraclePB.AttrType.AttrType_killMonsterCoinPer:
                break;
            case MiraclePB.AttrType.AttrType_HealValuePer:
                break;
            case MiraclePB.AttrType.AttrType_SPRecoverValuePer:
                break;
            case MiraclePB.AttrType.AttrType_RunSpeed:
                break;
            case MiraclePB.AttrType.AttrType_HouseMaxSP:
                break;
            case MiraclePB.AttrType.AttrType_HouseRecoverMp:
                break;
            case MiraclePB.AttrType.AttrType_HouseMaxHp:
                break;
            case MiraclePB.AttrType.AttrType_HouseRecoverHp:
                break;
            case MiraclePB.AttrType.AttrType_EquipPowerOnAttrPer:
                break;
            case MiraclePB.AttrType.AttrType_holyAtkBase:
                break;
            case MiraclePB.AttrType.AttrType_holyAtkAdd:
                break;
            case MiraclePB.AttrType.AttrType_holyAtkPer:
                break;
            case MiraclePB.AttrType.AttrType_holyDefBase:
                break;
            case MiraclePB.AttrType.AttrType_holyDefAdd:
                break;
            case MiraclePB.AttrType.AttrType_holyDefPer:
                break;
            case MiraclePB.AttrType.AttrType_holyAtk:
                result = ToolHelper.Instance.GetAttrTypeValue(MiraclePB.AttrType.AttrType_holyAtk, MiracleHero.Instance.OnLineHeroRole.holyAtk);
                break;
            case MiraclePB.AttrType.AttrType_holyDef:
                result = ToolHelper.Instance.GetAttrTypeValue(MiraclePB.AttrType.AttrType_holyDef, MiracleHero.Instance.OnLineHeroRole.holyDef);
                break;
            case MiraclePB.AttrType.AttrType_maxRage:
                break;
            case MiraclePB.AttrType.AttrType_transformTimePer:
                break;
            case MiraclePB.AttrType.AttrType_hitRateFixed:
                result = ToolHelper.Instance.GetAttrTypeValue(MiraclePB.AttrType.AttrType_hitRateFixed, MiracleHero.Instance.OnLineHeroRole.hitRateFixed);
                break;
            case MiraclePB.AttrType.AttrType_dodgeRateFixed:
                result = ToolHelper.Instance.GetAttrTypeValue(MiraclePB.AttrType.AttrType_dodgeRateFixed, MiracleHero.Instance.OnLineHeroRole.dogoRateFixed);
                break;
            case MiraclePB.AttrType.AttrType_ignoreDefRateFixed:
                break;
            case MiraclePB.AttrType.AttrType_ignoreMdefRateFixed:
                break;
            // Covers ids outside the listed members, including ones added to the enum later. These
            // return an empty string until a case is written for them.
            default:
                break;
        }
        return result;
    }
    /// <summary>
    /// True when a daily sign-in is available: a sign record exists, the server clock is known, the
    /// last sign falls on an earlier day, and the sign feature is pushed.
    /// </summary>
    public bool IsHeroCanSign()
    {
        // The order matters. The null check must come before signTime is read. A signTime of 0 or
        // a CurServerTime of 0 is treated as "not ready" and gives false, so a missing sign time
        // never produces a prompt. IsFuncPush is only consulted once all the time checks pass.
        return MiracleWelfareMessage.Instance.SignInfo != null
            && MiracleWelfareMessage.Instance.SignInfo.signTime != 0
            && MiracleTime.Instance.CurServerTime != 0
            && MiracleWelfareMessage.Instance.SignInfo.signTime / (24 * 3600) < MiracleTime.Instance.CurServerTime / (24 * 3600)
            && MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Sign);
    }

    /// <summary>
    /// True when the seven-day login gift is open, has not been received on the current day, and
    /// the seven-day login feature is pushed.
    /// </summary>
    public bool IsHeroCanSevLogin()
    {
        var isShow = false;
        var giftInfo = MiracleWelfareMessage.Instance.DaysGiftInfo;
        // A null DaysGiftInfo gives false. The "same day" test is whatever IsSameDay applies to
        // receivedTime, which is not necessarily the 86400 division used by IsHeroCanSign.
        if (giftInfo != null && giftInfo.IsOpen() && !MiracleTime.Instance.IsSameDay(giftInfo.receivedTime))
        {
            isShow = true;
        }
        // Because of short-circuiting, IsFuncPush is only evaluated when the gift itself
        // qualifies.
        return isShow && MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.SevenLogin);
    }

    /// <summary>
    /// True when there is at least one retrievable resource entry, the isfirst flag is set, and the
    /// resource-back feature is pushed. RetrieveDatalists must be non-null; only its emptiness is
    /// checked.
    /// </summary>
    public bool IsHeroCanResourceBack()
    {
        return MiracleHero.Instance.OnLineHeroRole.RetrieveDatalists.Count > 0 
            && MiracleHero.Instance.OnLineHeroRole.isfirst 
            && MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.ResourceBack);
    }

    /// <summary>
    /// True when at least one configured level gift has not been claimed and the hero's level has
    /// reached that gift's level, and the level-reward feature is pushed.
    /// </summary>
    public bool IsHeroCanLevelGift()
    {
        var isShow = false;
        // The level is cast to int for comparison with each gift's level. If the source field is
        // wider than int, any bits above the int range are lost in the cast.
        var heroLevel = (int)MiracleHero.Instance.OnLineHeroRole.level;
        // InfoDic holds every configured gift, keyed by gift id. receivedLevelGift is a list of
        // the keys already claimed, and it must be non-null.
        var levelGiftDatas = InfoMgr<LevelGiftInfo>.Instance.InfoDic;
        var levelGiftData = MiracleWelfareMessage.Instance.receivedLevelGift;
        // Equal counts are taken to mean every gift is claimed, so the scan is skipped. This
        // shortcut is exact only when receivedLevelGift holds each claimed key once, and only keys
        // that exist in InfoDic.
        if (levelGiftDatas.Count != levelGiftData.Count)
        {
            // The dictionary's iteration order does not matter, because any single claimable gift
            // is enough. For example, with gifts at levels 10, 20 and 30 and only the first one
            // claimed, a hero at level 25 gives true via the level-20 gift. A hero at level 15
            // gives false, since both unclaimed gifts need a higher level.
            foreach (var item in levelGiftDatas)
            {
                // Exists is a linear search, so the whole scan costs the number of configured
                // gifts times the number of claimed keys in the worst case.
                if (!levelGiftData.Exists(x => x == item.Key))
                {
                    if (heroLevel >= item.Value.level)
                    {
                        isShow = true;
                        // Stop at the first claimable gift, since the result cannot change after
                        // that.
                        break;
                    }
                }
            }
        }
        // As with the other checks, the function-push flag can suppress an otherwise valid reward
        // prompt.
        return isShow && MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.LevelReward);
    }
}
