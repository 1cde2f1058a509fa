public partial class ToolHelper : Singleton<ToolHelper>
{
    /// <summary>
    /// Turns a numeric attribute id into display text for the online hero. The id is cast to
    /// AttrType and the switch picks the matching stat on MiracleHero.Instance.OnLineHeroRole. That
    /// stat and its type are passed to GetAttrTypeValue, which produces the string. Types whose
    /// case only breaks get an empty string, and so do ids that fall to default, so callers should
    /// treat "" as "nothing to show". Every case that formats reads OnLineHeroRole, so the online
    /// role must be set before such an id is asked for. The empty cases never touch it.
    /// </summary>
    public string GetAttrValue(int attrId)
    {
        // Starts as an empty string so that every path that assigns nothing still returns ""
        // rather than null. That covers the bare-break cases and the default branch.
        string result = "";
        // Casting an int to an enum never throws in C#. An id with no named AttrType member is
        // still accepted and simply reaches the default branch.
        switch ((AttrType)attrId)
        {
            // Each formatting case passes the same AttrType member it matched, so the formatter
            // and the stat always agree. The (int) cast used here and down to criticalRate
            // converts the field before formatting. If the field holds a fraction, the cast
            // truncates toward zero, so 12.9 is formatted as 12.
            case AttrType.AttrType_phyAtkRate:
                result = ToolHelper.Instance.GetAttrTypeValue(AttrType.AttrType_phyAtkRate, (int)MiracleHero.Instance.OnLineHeroRole.phyAtkRate);
                break;
            case AttrType.AttrType_magAtkRate:
                result = ToolHelper.Instance.GetAttrTypeValue(AttrType.AttrType_magAtkRate, (int)MiracleHero.Instance.OnLineHeroRole.magAtkRate);
                break;
            case AttrType.AttrType_phyDefRate:
                result = ToolHelper.Instance.GetAttrTypeValue(AttrType.AttrType_phyDefRate, (int)MiracleHero.Instance.OnLineHeroRole.phyDefRate);
                break;
            case AttrType.AttrType_magDefRate:
                result = ToolHelper.Instance.GetAttrTypeValue(AttrType.AttrType_magDefRate, (int)MiracleHero.Instance.OnLineHeroRole.magDefRate);
                break;
            // The Add and Sub stats follow the same pattern: the field is cast to int, then
            // formatted under its own type.
            case AttrType.AttrType_phyAtkAdd:
                result = ToolHelper.Instance.GetAttrTypeValue(AttrType.AttrType_phyAtkAdd, (int)MiracleHero.Instance.OnLineHeroRole.phyAtkAdd);
                break;
            case AttrType.AttrType_magAtkAdd:
                result = ToolHelper.Instance.GetAttrTypeValue(AttrType.AttrType_magAtkAdd, (int)MiracleHero.Instance.OnLineHeroRole.magAtkAdd);
                break;
            case AttrType.AttrType_phyAtkSub:
                result = ToolHelper.Instance.GetAttrTypeValue(AttrType.AttrType_phyAtkSub, (int)MiracleHero.Instance.OnLineHeroRole.phyAtkSub);
                break;
            case AttrType.AttrType_magAtkSub:
                result = ToolHelper.Instance.GetAttrTypeValue(AttrType.AttrType_magAtkSub, (int)MiracleHero.Instance.OnLineHeroRole.magAtkSub);
                break;
            // The reflect rate and reflect per stats of both schools are cast to int in the same
            // way.
            case AttrType.AttrType_phyReflectRate:
                result = ToolHelper.Instance.GetAttrTypeValue(AttrType.AttrType_phyReflectRate, (int)MiracleHero.Instance.OnLineHeroRole.phyReflectRate);
                break;
            case AttrType.AttrType_phyReflectPer:
                result = ToolHelper.Instance.GetAttrTypeValue(AttrType.AttrType_phyReflectPer, (int)MiracleHero.Instance.OnLineHeroRole.phyReflectPer);
                break;
            case AttrType.AttrType_magReflectRate:
                result = ToolHelper.Instance.GetAttrTypeValue(AttrType.AttrType_magReflectRate, (int)MiracleHero.Instance.OnLineHeroRole.magReflectRate);
                break;
            case AttrType.AttrType_magReflectPer:
                result = ToolHelper.Instance.GetAttrTypeValue(AttrType.AttrType_magReflectPer, (int)MiracleHero.Instance.OnLineHeroRole.magReflectPer);
                break;
            // The excellent, lucky, ignore and critical rates are the last stats in the opening
            // run of (int)-cast cases.
            case AttrType.AttrType_excellentRate:
                result = ToolHelper.Instance.GetAttrTypeValue(AttrType.AttrType_excellentRate, (int)MiracleHero.Instance.OnLineHeroRole.excellentRate);
                break;
            case AttrType.AttrType_luckyRate:
                result = ToolHelper.Instance.GetAttrTypeValue(AttrType.AttrType_luckyRate, (int)MiracleHero.Instance.OnLineHeroRole.luckyRate);
                break;
            case AttrType.AttrType_ignoreRate:
                result = ToolHelper.Instance.GetAttrTypeValue(AttrType.AttrType_ignoreRate, (int)MiracleHero.Instance.OnLineHeroRole.ignoreRate);
                break;
            case AttrType.AttrType_criticalRate:
                result = ToolHelper.Instance.GetAttrTypeValue(AttrType.AttrType_criticalRate, (int)MiracleHero.Instance.OnLineHeroRole.criticalRate);
                break;
            // From this case on, the stat is passed without the (int) cast, so GetAttrTypeValue
            // receives the field in its own type. A value formatted here is not truncated by this
            // method.
            case AttrType.AttrType_controlDefRate:
                result = ToolHelper.Instance.GetAttrTypeValue(AttrType.AttrType_controlDefRate, MiracleHero.Instance.OnLineHeroRole.controlDefRate);
                break;
            case AttrType.AttrType_controlIgnoreDefRate:
                result = ToolHelper.Instance.GetAttrTypeValue(AttrType.AttrType_controlIgnoreDefRate, MiracleHero.Instance.OnLineHeroRole.controlIgnoreDefRate);
                break;
            // Each element pair reads its attack and defence field separately, one case per field.
            // Adding an element needs two new cases, one for the attack field and one for the
            // defence field.
            case AttrType.AttrType_waterAttrAtkPer:
                result = ToolHelper.Instance.GetAttrTypeValue(AttrType.AttrType_waterAttrAtkPer, MiracleHero.Instance.OnLineHeroRole.waterAttrAtkPer);
                break;
            case AttrType.AttrType_waterAttrDefPer:
                result = ToolHelper.Instance.GetAttrTypeValue(AttrType.AttrType_waterAttrDefPer, MiracleHero.Instance.OnLineHeroRole.waterAttrDefPer);
                break;
            case AttrType.AttrType_fireAttrAtkPer:
                result = ToolHelper.Instance.GetAttrTypeValue(AttrType.AttrType_fireAttrAtkPer, MiracleHero.Instance.OnLineHeroRole.fireAttrAtkPer);
                break;
            case AttrType.AttrType_fireAttrDefPer:
                result = ToolHelper.Instance.GetAttrTypeValue(AttrType.AttrType_fireAttrDefPer, MiracleHero.Instance.OnLineHeroRole.fireAttrDefPer);
                break;
            case AttrType.AttrType_wingAttrAtkPer:
                result = ToolHelper.Instance.GetAttrTypeValue(AttrType.AttrType_wingAttrAtkPer, MiracleHero.Instance.OnLineHeroRole.wingAttrAtkPer);
                break;
            case AttrType.AttrType_wingAttrDefPer:
                result = ToolHelper.Instance.GetAttrTypeValue(AttrType.AttrType_wingAttrDefPer, MiracleHero.Instance.OnLineHeroRole.wingAttrDefPer);
                break;
            case AttrType.AttrType_thunderAttrAtkPer:
                result = ToolHelper.Instance.GetAttrTypeValue(AttrType.AttrType_thunderAttrAtkPer, MiracleHero.Instance.OnLineHeroRole.thunderAttrAtkPer);
                break;
            case AttrType.AttrType_thunderAttrDefPer:
                result = ToolHelper.Instance.GetAttrTypeValue(AttrType.AttrType_thunderAttrDefPer, MiracleHero.Instance.OnLineHeroRole.thunderAttrDefPer);
                break;
            case AttrType.AttrType_landAttrAtkPer:
                result = ToolHelper.Instance.GetAttrTypeValue(AttrType.AttrType_landAttrAtkPer, MiracleHero.Instance.OnLineHeroRole.landAttrAtkPer);
                break;
            case AttrType.AttrType_landAttrDefPer:
                result = ToolHelper.Instance.GetAttrTypeValue(AttrType.AttrType_landAttrDefPer, MiracleHero.Instance.OnLineHeroRole.landAttrDefPer);
                break;
            case AttrType.AttrType_darkAttrAtkPer:
                result = ToolHelper.Instance.GetAttrTypeValue(AttrType.AttrType_darkAttrAtkPer, MiracleHero.Instance.OnLineHeroRole.darkAttrAtkPer);
                break;
            case AttrType.AttrType_darkAttrDefPer:
                result = ToolHelper.Instance.GetAttrTypeValue(AttrType.AttrType_darkAttrDefPer, MiracleHero.Instance.OnLineHeroRole.darkAttrDefPer);
                break;
            case AttrType.AttrType_ignoreAttrDefPer:
                result = ToolHelper.Instance.GetAttrTypeValue(AttrType.AttrType_ignoreAttrDefPer, MiracleHero.Instance.OnLineHeroRole.ignoreAttrDefPer);
                break;
            // Damage bonuses against roles and monsters, for attack and defence, are formatted
            // directly from the role's fields.
            case AttrType.AttrType_roleAtkDamagePer:
                result = ToolHelper.Instance.GetAttrTypeValue(AttrType.AttrType_roleAtkDamagePer, MiracleHero.Instance.OnLineHeroRole.roleAtkDamagePer);
                break;
            case AttrType.AttrType_monsterAtkDamagePer:
                result = ToolHelper.Instance.GetAttrTypeValue(AttrType.AttrType_monsterAtkDamagePer, MiracleHero.Instance.OnLineHeroRole.monsterAtkDamagePer);
                break;
            case AttrType.AttrType_roleDefDamagePer:
                result = ToolHelper.Instance.GetAttrTypeValue(AttrType.AttrType_roleDefDamagePer, MiracleHero.Instance.OnLineHeroRole.roleDefDamagePer);
                break;
            case AttrType.AttrType_monsterDefDamagePer:
                result = ToolHelper.Instance.GetAttrTypeValue(AttrType.AttrType_monsterDefDamagePer, MiracleHero.Instance.OnLineHeroRole.monsterDefDamagePer);
                break;
            // The lucky, excellent, ignore and critical groups each have a defence rate, an attack
            // damage per and a defence damage per. Each one maps to the role field of the same
            // stem.
            case AttrType.AttrType_luckyDefRate:
                result = ToolHelper.Instance.GetAttrTypeValue(AttrType.AttrType_luckyDefRate, MiracleHero.Instance.OnLineHeroRole.luckyDefRate);
                break;
            case AttrType.AttrType_luckyAtkDamagePer:
                result = ToolHelper.Instance.GetAttrTypeValue(AttrType.AttrType_luckyAtkDamagePer, MiracleHero.Instance.OnLineHeroRole.luckyAtkDamagePer);
                break;
            case AttrType.AttrType_luckyDefDamagePer:
                result = ToolHelper.Instance.GetAttrTypeValue(AttrType.AttrType_luckyDefDamagePer, MiracleHero.Instance.OnLineHeroRole.luckyDefDamagePer);
                break;
            case AttrType.AttrType_excellentDefRate:
                result = ToolHelper.Instance.GetAttrTypeValue(AttrType.AttrType_excellentDefRate, MiracleHero.Instance.OnLineHeroRole.excellentDefRate);
                break;
            case AttrType.AttrType_excellentAtkDamagePer:
                result = ToolHelper.Instance.GetAttrTypeValue(AttrType.AttrType_excellentAtkDamagePer, MiracleHero.Instance.OnLineHeroRole.excellentAtkDamagePer);
                break;
            case AttrType.AttrType_excellentDefDamagePer:
                result = ToolHelper.Instance.GetAttrTypeValue(AttrType.AttrType_excellentDefDamagePer, MiracleHero.Instance.OnLineHeroRole.excellentDefDamagePer);
                break;
            case AttrType.AttrType_ignoreDefRate:
                result = ToolHelper.Instance.GetAttrTypeValue(AttrType.AttrType_ignoreDefRate, MiracleHero.Instance.OnLineHeroRole.ignoreDefRate);
                break;
            case AttrType.AttrType_ignoreAtkDamagePer:
                result = ToolHelper.Instance.GetAttrTypeValue(AttrType.AttrType_ignoreAtkDamagePer, MiracleHero.Instance.OnLineHeroRole.ignoreAtkDamagePer);
                break;
            case AttrType.AttrType_ignoreDefDamagePer:
                result = ToolHelper.Instance.GetAttrTypeValue(AttrType.AttrType_ignoreDefDamagePer, MiracleHero.Instance.OnLineHeroRole.ignoreDefDamagePer);
                break;
            case AttrType.AttrType_criticalDefRate:
                result = ToolHelper.Instance.GetAttrTypeValue(AttrType.AttrType_criticalDefRate, MiracleHero.Instance.OnLineHeroRole.criticalDefRate);
                break;
            case AttrType.AttrType_criticalAtkDamagePer:
                result = ToolHelper.Instance.GetAttrTypeValue(AttrType.AttrType_criticalAtkDamagePer, MiracleHero.Instance.OnLineHeroRole.criticalAtkDamagePer);
                break;
            case AttrType.AttrType_criticalDefDamagePer:
                result = ToolHelper.Instance.GetAttrTypeValue(AttrType.AttrType_criticalDefDamagePer, MiracleHero.Instance.OnLineHeroRole.criticalDefDamagePer);
                break;
            // The loot bonuses are formatted from the role like any combat stat. Nothing here
            // marks them as different.
            case AttrType.AttrType_doubleCoinLootPer:
                result = ToolHelper.Instance.GetAttrTypeValue(AttrType.AttrType_doubleCoinLootPer, MiracleHero.Instance.OnLineHeroRole.doubleCoinLootPer);
                break;
            case AttrType.AttrType_doubleItemLootPer:
                result = ToolHelper.Instance.GetAttrTypeValue(AttrType.AttrType_doubleItemLootPer, MiracleHero.Instance.OnLineHeroRole.doubleItemLootPer);
                break;
            // This case reads the role member MaxShield, capitalised, while its neighbours use
            // lower-case field names. A rename of either side must keep the two in step.
            case AttrType.AttrType_maxShield:
                result = ToolHelper.Instance.GetAttrTypeValue(AttrType.AttrType_maxShield, MiracleHero.Instance.OnLineHeroRole.MaxShield);
                break;
            case AttrType.AttrType_shieldAbsorbRate:
                result = ToolHelper.Instance.GetAttrTypeValue(AttrType.AttrType_shieldAbsorbRate, MiracleHero.Instance.OnLineHeroRole.shieldAbsorbRate);
                break;
            // These cases only break, so the hit rate, dodge rate and MP-consume rate always yield
            // "". Their Fixed counterparts further down are formatted.
            case AttrType.AttrType_hitRate:
                break;
            case AttrType.AttrType_dodgeRate:
                break;
            case AttrType.AttrType_consumeMpRate:
                break;
            // The resume shield stat is formatted here, but the matching percent stat further down
            // only breaks. Asking for the percent therefore returns "".
            case AttrType.AttrType_resumeShield:
                result = ToolHelper.Instance.GetAttrTypeValue(AttrType.AttrType_resumeShield, MiracleHero.Instance.OnLineHeroRole.resumeShield);
                break;
            case AttrType.AttrType_ignoreShieldRate:
                result = ToolHelper.Instance.GetAttrTypeValue(AttrType.AttrType_ignoreShieldRate, MiracleHero.Instance.OnLineHeroRole.ignoreShieldRate);
                break;
            case AttrType.AttrType_ignoreShieldDefRate:
                result = ToolHelper.Instance.GetAttrTypeValue(AttrType.AttrType_ignoreShieldDefRate, MiracleHero.Instance.OnLineHeroRole.ignoreShieldDefRate);
                break;
            // The experience bonuses for monster kills, horses and pets are formatted straight
            // from the role.
            case AttrType.AttrType_killMonsterExpPer:
                result = ToolHelper.Instance.GetAttrTypeValue(AttrType.AttrType_killMonsterExpPer, MiracleHero.Instance.OnLineHeroRole.killMonsterExpPer);
                break;
            case AttrType.AttrType_horseExpPromotePer:
                result = ToolHelper.Instance.GetAttrTypeValue(AttrType.AttrType_horseExpPromotePer, MiracleHero.Instance.OnLineHeroRole.horseExpPromotePer);
                break;
            case AttrType.AttrType_petExpPromotePer:
                result = ToolHelper.Instance.GetAttrTypeValue(AttrType.AttrType_petExpPromotePer, MiracleHero.Instance.OnLineHeroRole.petExpPromotePer);
                break;
            // Blood and HP/MP resume stats have no formatting branch, so they yield "" just like
            // an unknown id.
            case AttrType.AttrType_bloodRate:
                break;
            case AttrType.AttrType_bloodPer:
                break;
            case AttrType.AttrType_resumeHp:
                break;
            case AttrType.AttrType_resumeMp:
                break;
            // The boss and normal/elite damage bonuses are passed through without the int cast.
            case AttrType.AttrType_bossAtkDmgPer:
                result = ToolHelper.Instance.GetAttrTypeValue(AttrType.AttrType_bossAtkDmgPer, MiracleHero.Instance.OnLineHeroRole.bossAtkDmgPer);
                break;
            case AttrType.AttrType_normalEliteAtkDmgPer:
                result = ToolHelper.Instance.GetAttrTypeValue(AttrType.AttrType_normalEliteAtkDmgPer, MiracleHero.Instance.OnLineHeroRole.normalEliteAtkDmgPer);
                break;
            // The reflect defence stats, both rate and per for each school, are formatted without
            // the int cast that their attack-side reflect stats get above.
            case AttrType.AttrType_phyReflectDefRate:
                result = ToolHelper.Instance.GetAttrTypeValue(AttrType.AttrType_phyReflectDefRate, MiracleHero.Instance.OnLineHeroRole.phyReflectDefRate);
                break;
            case AttrType.AttrType_phyReflectDefPer:
                result = ToolHelper.Instance.GetAttrTypeValue(AttrType.AttrType_phyReflectDefPer, MiracleHero.Instance.OnLineHeroRole.phyReflectDefPer);
                break;
            case AttrType.AttrType_magReflectDefRate:
                result = ToolHelper.Instance.GetAttrTypeValue(AttrType.AttrType_magReflectDefRate, MiracleHero.Instance.OnLineHeroRole.magReflectDefRate);
                break;
            case AttrType.AttrType_magReflectDefPer:
                result = ToolHelper.Instance.GetAttrTypeValue(AttrType.AttrType_magReflectDefPer, MiracleHero.Instance.OnLineHeroRole.magReflectDefPer);
                break;
            // This empty case makes resumeShieldPer return "", unlike resumeShield above.
            case AttrType.AttrType_resumeShieldPer:
                break;
            // The strike stats go back to the (int) cast used in the opening cases. A fractional
            // value loses its fraction before formatting, just as it does there.
            case AttrType.AttrType_phyStrikeRate:
                result = ToolHelper.Instance.GetAttrTypeValue(AttrType.AttrType_phyStrikeRate, (int)MiracleHero.Instance.OnLineHeroRole.phyStrikeRate);
                break;
            case AttrType.AttrType_phyStrikeAdd:
                result = ToolHelper.Instance.GetAttrTypeValue(AttrType.AttrType_phyStrikeAdd, (int)MiracleHero.Instance.OnLineHeroRole.phyStrikeAdd);
                break;
            case AttrType.AttrType_magStrikeRate:
                result = ToolHelper.Instance.GetAttrTypeValue(AttrType.AttrType_magStrikeRate, (int)MiracleHero.Instance.OnLineHeroRole.magStrikeRate);
                break;
            case AttrType.AttrType_magStrikeAdd:
                result = ToolHelper.Instance.GetAttrTypeValue(AttrType.AttrType_magStrikeAdd, (int)MiracleHero.Instance.OnLineHeroRole.magStrikeAdd);
                break;
            // The holy damage percentages are formatted here. The holy base, add and per stats
            // further down are not.
            case AttrType.AttrType_holyAtkDmgPer:
                result = ToolHelper.Instance.GetAttrTypeValue(AttrType.AttrType_holyAtkDmgPer, MiracleHero.Instance.OnLineHeroRole.holyAtkDmgPer);
                break;
            case AttrType.AttrType_holyDefDmgPer:
                result = ToolHelper.Instance.GetAttrTypeValue(AttrType.AttrType_holyDefDmgPer, MiracleHero.Instance.OnLineHeroRole.holyDefDmgPer);
                break;
            // Transform rage per is formatted here, while the transform time per further down only
            // breaks.
            case AttrType.AttrType_transformRagePer:
                result = ToolHelper.Instance.GetAttrTypeValue(AttrType.AttrType_transformRagePer, MiracleHero.Instance.OnLineHeroRole.transformRagePer);
                break;
            // The kill-recovery stats come in HP and shield pairs for monster kills and role
            // kills, each as a flat value and a percent. All eight map one to one onto role fields
            // of the same name.
            case AttrType.AttrType_killMonsterResumeHp:
                result = ToolHelper.Instance.GetAttrTypeValue(AttrType.AttrType_killMonsterResumeHp, MiracleHero.Instance.OnLineHeroRole.killMonsterResumeHp);
                break;
            case AttrType.AttrType_killMonsterResumeHpPer:
                result = ToolHelper.Instance.GetAttrTypeValue(AttrType.AttrType_killMonsterResumeHpPer, MiracleHero.Instance.OnLineHeroRole.killMonsterResumeHpPer);
                break;
            case AttrType.AttrType_killRoleResumeHp:
                result = ToolHelper.Instance.GetAttrTypeValue(AttrType.AttrType_killRoleResumeHp, MiracleHero.Instance.OnLineHeroRole.killRoleResumeHp);
                break;
            case AttrType.AttrType_killRoleResumeHpPer:
                result = ToolHelper.Instance.GetAttrTypeValue(AttrType.AttrType_killRoleResumeHpPer, MiracleHero.Instance.OnLineHeroRole.killRoleResumeHpPer);
                break;
            case AttrType.AttrType_killMonsterResumeShield:
                result = ToolHelper.Instance.GetAttrTypeValue(AttrType.AttrType_killMonsterResumeShield, MiracleHero.Instance.OnLineHeroRole.killMonsterResumeShield);
                break;
            case AttrType.AttrType_killMonsterResumeShieldPer:
                result = ToolHelper.Instance.GetAttrTypeValue(AttrType.AttrType_killMonsterResumeShieldPer, MiracleHero.Instance.OnLineHeroRole.killMonsterResumeShieldPer);
                break;
            case AttrType.AttrType_killRoleResumeShield:
                result = ToolHelper.Instance.GetAttrTypeValue(AttrType.AttrType_killRoleResumeShield, MiracleHero.Instance.OnLineHeroRole.killRoleResumeShield);
                break;
            case AttrType.AttrType_killRoleResumeShieldPer:
                result = ToolHelper.Instance.GetAttrTypeValue(AttrType.AttrType_killRoleResumeShieldPer, MiracleHero.Instance.OnLineHeroRole.killRoleResumeShieldPer);
                break;
            // Each of the four ignore-resist stats has its own case and is formatted from the
            // same-named role field.
            case AttrType.AttrType_ignoreResistRate:
                result = ToolHelper.Instance.GetAttrTypeValue(AttrType.AttrType_ignoreResistRate, MiracleHero.Instance.OnLineHeroRole.ignoreResistRate);
                break;
            case AttrType.AttrType_ignoreResistDefRate:
                result = ToolHelper.Instance.GetAttrTypeValue(AttrType.AttrType_ignoreResistDefRate, MiracleHero.Instance.OnLineHeroRole.ignoreResistDefRate);
                break;
            case AttrType.AttrType_ignoreResistAtkDamagePer:
                result = ToolHelper.Instance.GetAttrTypeValue(AttrType.AttrType_ignoreResistAtkDamagePer, MiracleHero.Instance.OnLineHeroRole.ignoreResistAtkDamagePer);
                break;
            case AttrType.AttrType_ignoreResistDefDamagePer:
                result = ToolHelper.Instance.GetAttrTypeValue(AttrType.AttrType_ignoreResistDefDamagePer, MiracleHero.Instance.OnLineHeroRole.ignoreResistDefDamagePer);
                break;
            // Move speed per has no branch, so it returns "".
            case AttrType.AttrType_moveSpeedPer:
                break;
            // The pet damage stats are formatted from the role like the hero's own stats.
            case AttrType.AttrType_petSecDmgAdd:
                result = ToolHelper.Instance.GetAttrTypeValue(AttrType.AttrType_petSecDmgAdd, MiracleHero.Instance.OnLineHeroRole.petSecDmgAdd);
                break;
            case AttrType.AttrType_petDmgPer:
                result = ToolHelper.Instance.GetAttrTypeValue(AttrType.AttrType_petDmgPer, MiracleHero.Instance.OnLineHeroRole.petDmgPer);
                break;
            // This run of empty cases, up to holyDefPer, covers coin, heal, SP, run speed, house,
            // equip and holy component stats. Every one of them returns "".
            case AttrType.AttrType_killMonsterCoinPer:
                break;
            case AttrType.AttrType_HealValuePer:
                break;
            case AttrType.AttrType_SPRecoverValuePer:
                break;
            case AttrType.AttrType_RunSpeed:
                break;
            case AttrType.AttrType_HouseMaxSP:
                break;
            case AttrType.AttrType_HouseRecoverMp:
                break;
            case AttrType.AttrType_HouseMaxHp:
                break;
            case AttrType.AttrType_HouseRecoverHp:
                break;
            case AttrType.AttrType_EquipPowerOnAttrPer:
                break;
            case AttrType.AttrType_holyAtkBase:
                break;
            case AttrType.AttrType_holyAtkAdd:
                break;
            case AttrType.AttrType_holyAtkPer:
                break;
            case AttrType.AttrType_holyDefBase:
                break;
            case AttrType.AttrType_holyDefAdd:
                break;
            case AttrType.AttrType_holyDefPer:
                break;
            // Only the combined holy attack and holy defence are formatted. The base, add and per
            // parts just above return "".
            case AttrType.AttrType_holyAtk:
                result = ToolHelper.Instance.GetAttrTypeValue(AttrType.AttrType_holyAtk, MiracleHero.Instance.OnLineHeroRole.holyAtk);
                break;
            case AttrType.AttrType_holyDef:
                result = ToolHelper.Instance.GetAttrTypeValue(AttrType.AttrType_holyDef, MiracleHero.Instance.OnLineHeroRole.holyDef);
                break;
            // Max rage and transform time per return "".
            case AttrType.AttrType_maxRage:
                break;
            case AttrType.AttrType_transformTimePer:
                break;
            // The Fixed hit stat is formatted, unlike the plain hitRate case above, which only
            // breaks.
            case AttrType.AttrType_hitRateFixed:
                result = ToolHelper.Instance.GetAttrTypeValue(AttrType.AttrType_hitRateFixed, MiracleHero.Instance.OnLineHeroRole.hitRateFixed);
                break;
            // The dodge Fixed type reads the role field spelled dogoRateFixed. A rename of that
            // field must update this line.
            case AttrType.AttrType_dodgeRateFixed:
                result = ToolHelper.Instance.GetAttrTypeValue(AttrType.AttrType_dodgeRateFixed, MiracleHero.Instance.OnLineHeroRole.dogoRateFixed);
                break;
            // The Fixed ignore-defence stats have no formatting branch and return "".
            case AttrType.AttrType_ignoreDefRateFixed:
                break;
            case AttrType.AttrType_ignoreMdefRateFixed:
                break;
            // The default branch catches ids outside every listed case, including ints with no
            // named AttrType member, and leaves the result as "".
            default:
                break;
        }
        // The result is either the formatted text or "". This method never returns null.
        return result;
    }
    /// <summary>
    /// Reports whether the daily sign-in is available. The conditions short-circuit in order, so
    /// SignInfo is checked for null before signTime is read. A zero signTime or zero server time
    /// means not yet known, and the answer is false. With integer times, dividing by 24*3600 turns
    /// each time into a day index, with boundaries at multiples of 86400 of the raw value. For
    /// example, signTime 172800 is day 2 and server time 259199 is still day 2, so the result is
    /// false. At 259200 the server time reaches day 3 and the result becomes true. The
    /// function-push check runs last and only when all earlier conditions hold.
    /// </summary>
    public bool IsHeroCanSign()
    {
        return MiracleWelfareMessage.Instance.SignInfo != null
            && MiracleWelfareMessage.Instance.SignInfo.signTime != 0
            && MiracleTime.Instance.CurServerTime != 0
            && MiracleWelfareMessage.Instance.SignInfo.signTime / (24 * 3600) < MiracleTime.Instance.CurServerTime / (24 * 3600)
            && MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Sign);
    }

    /// <summary>
    /// Reports whether the seven-day login gift can be claimed. The gift info must exist and be
    /// open, and its receivedTime must not fall on the current day as judged by
    /// MiracleTime.IsSameDay. The function-push gate is then applied on top.
    /// </summary>
    public bool IsHeroCanSevLogin()
    {
        // Stays false unless every gift condition below holds. The final && skips the
        // function-push lookup when it is false.
        var isShow = false;
        var giftInfo = MiracleWelfareMessage.Instance.DaysGiftInfo;
        // The null check comes first, so IsOpen and receivedTime are only read on a non-null info.
        if (giftInfo != null && giftInfo.IsOpen() && !MiracleTime.Instance.IsSameDay(giftInfo.receivedTime))
        {
            isShow = true;
        }
        // Both the gift state and the SevenLogin function push must agree before true is returned.
        return isShow && MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.SevenLogin);
    }

    /// <summary>
    /// Reports whether resource retrieval should be offered. The role must have at least one
    /// retrieve entry, its isfirst flag must be set, and the ResourceBack function must be pushed.
    /// RetrieveDatalists is read without a null check, so the role and its list must exist before
    /// this is called.
    /// </summary>
    public bool IsHeroCanResourceBack()
    {
        return MiracleHero.Instance.OnLineHeroRole.RetrieveDatalists.Count > 0 
            && MiracleHero.Instance.OnLineHeroRole.isfirst 
            && MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.ResourceBack);
    }

    /// <summary>
    /// Reports whether at least one level gift is unclaimed and already reachable at the hero's
    /// current level. It scans the configured gifts from InfoMgr&lt;LevelGiftInfo&gt; against the
    /// ids in receivedLevelGift. It stops at the first unclaimed gift whose required level is at
    /// most the hero's level. For example, take gifts 1, 2 and 3 at levels 10, 20 and 30, with [1]
    /// received. At level 25 gift 2 qualifies and the result is true. At level 15 no unclaimed gift
    /// qualifies and the result is false.
    /// </summary>
    public bool IsHeroCanLevelGift()
    {
        var isShow = false;
        // The level is cast to int before the comparison with each gift's level value.
        var heroLevel = (int)MiracleHero.Instance.OnLineHeroRole.level;
        var levelGiftDatas = InfoMgr<LevelGiftInfo>.Instance.InfoDic;
        // This holds the ids of gifts already claimed. Each id is matched against a config key
        // with ==, and Exists is the List<T> lookup.
        var levelGiftData = MiracleWelfareMessage.Instance.receivedLevelGift;
        // Equal counts skip the whole scan and give false. That shortcut is only sound when the
        // received list holds each configured id at most once and contains no ids outside the
        // config.
        if (levelGiftDatas.Count != levelGiftData.Count)
        {
            // Dictionary enumeration order is not guaranteed, but the result does not depend on
            // it. The answer is true if any qualifying gift exists, whichever one is found first.
            foreach (var item in levelGiftDatas)
            {
                // Exists walks the received list for every config entry, so the cost grows with
                // the product of the two counts.
                if (!levelGiftData.Exists(x => x == item.Key))
                {
                    // A gift counts as reachable when the hero's level is equal to or above its
                    // configured level, so a hero exactly at the gift level already qualifies.
                    if (heroLevel >= item.Value.level)
                    {
                        isShow = true;
                        // The first qualifying gift is enough to show the hint, so the rest of the
                        // config is not scanned.
                        break;
                    }
                }
            }
        }
        // The LevelReward function push is only consulted when an eligible gift was found, thanks
        // to the short-circuit &&.
        return isShow && MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.LevelReward);
    }
}
