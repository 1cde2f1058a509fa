/// <summary>
/// 刷新怪物图鉴/怪物材料
/// </summary>
public class MiracleRefreshMonsterAltasEvt
{
    public int m_CardRefreshType;
}

/// <summary>
/// 刷新怪物图鉴/怪物材料
/// </summary>
public class MiracleRefreshSoulEvt
{
    public bool PlayEffect;
}

/// <summary>
/// Event payload for refreshing the collection card view.
/// </summary>
public class MiracleRefreshCollectionCardEvt
{
    public int m_CardRefreshType;
}
