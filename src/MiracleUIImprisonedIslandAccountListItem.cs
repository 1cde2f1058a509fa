/*
 * Component holding two public UILabel references and no behavior of its own.
 */
using UnityEngine;
using Proto;

public class MiracleUIImprisonedIslandAccountListItem : MonoBehaviour
{ 
    public UILabel          Label_KillerRanking1Name;
    public UILabel          Label_KillerRanking1Num;
}
