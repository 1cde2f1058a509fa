/*
 * Fills one ranking row with a player name and a score. It finds its two child labels on the first
 * call and keeps them for later calls, so it can be reused without looking them up again.
 */
using UnityEngine;

public class MiracleUIAllienceInstanceRankItem : MonoBehaviour
{

    private UILabel playerNameLab;
    private UILabel socreLab;

    /// <summary>
    /// 更新排行
    /// </summary>
    /// <param name="name"></param>
    /// <param name="score"></param>
    public void UpdateInfo(string name, uint score)
    {
        Transform tTF = transform;

        if (null == playerNameLab)
        {
            playerNameLab = tTF.Find("Label_player").GetComponent<UILabel>();
        }

        if (null == socreLab)
        {
            socreLab = tTF.Find("Label_Score").GetComponent<UILabel>();
        }

        playerNameLab.text = name;
        socreLab.text = score.ToString();
    }

}
