/*
 * Pages through four rule panels with left and right arrows. ShowMenu wires the children on first
 * use, resets to the first page and shows the panel. Each arrow click moves curPage within 0 to 3
 * and then refreshes which page and which arrows are visible.
 */
using UnityEngine;

public class MiracleUIAllenceFightingRules : MonoBehaviour
{
    private bool haveInit = false; 

    private GameObject[] objStr = new GameObject[4];
    private GameObject[] btnObjStr = new GameObject[2];
    private int curPage = 0; 

    public void Init()
    {
        for (int i = 0; i < 4; i++)
        {
            objStr[i] = transform.Find("AllianceTerritory_Rules/Rules/Rules0" + (i + 1).ToString()).gameObject;
        }

        btnObjStr[0] = transform.Find("AllianceTerritory_Rules/Arrow_Left").gameObject;
        btnObjStr[1] = transform.Find("AllianceTerritory_Rules/Arrow_Right").gameObject;

        UIEventListener.Get(btnObjStr[0]).onClick = OnClickChange;
        UIEventListener.Get(btnObjStr[1]).onClick = OnClickChange;

        UIEventListener.Get(transform.Find("MainBG/BtnClose").gameObject).onClick = OnClickHiden;

        haveInit = true; 
    }

    public void ShowMenu()
    {
        if (!haveInit)
        {
            Init();
        }
        curPage = 0; 
        ShowCurPageInfo();
        UpdatePageBtn();
        gameObject.SetActive(true);
    }

    public void OnClickChange(GameObject go)
    {
        // Any object not named Arrow_Right counts as the left arrow.
        if (go.name.Equals("Arrow_Right"))
        {
            if (curPage < 3)
                curPage += 1;
        }
        else
        {
            if (curPage > 0)
                curPage -= 1;
        }

        ShowCurPageInfo();
        UpdatePageBtn();
    }

    private void UpdatePageBtn()
    {
        // The left arrow is hidden on page 0 and the right arrow on page 3.
        ControlObjShow(btnObjStr[0], curPage != 0);
		ControlObjShow(btnObjStr[1], curPage != 3);
    }

    public void ShowCurPageInfo()
    {
        for (int i = 0; i < objStr.Length; i++)
        {
            ControlObjShow(objStr[i], curPage == i);
        }
    }

    public void ControlObjShow(GameObject go, bool isShow)
    {
        // SetActive is called only when the state actually changes.
        if (go.activeSelf != isShow)
        {
            go.SetActive(isShow);
        }
    }

    public void OnClickHiden(GameObject go)
    {
        gameObject.SetActive(false);
    }
}
