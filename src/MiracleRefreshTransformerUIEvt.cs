/*
 * Event data whose only content is one public integer, m_RefreshType, stored without checks.
 */
using UnityEngine;

public partial class MiracleRefreshTransformerUIEvt {
    public int m_RefreshType;
}
