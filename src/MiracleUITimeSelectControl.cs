/*
 * Pops up a two-wheel hour and minute picker. OpenMenu wires the centering components lazily and
 * loads the cell prefab once, asynchronously. It then builds 24 hour cells and 60 minute cells and
 * resets both scroll views to fixed positions. A value reaches the caller's delegates when a wheel
 * finishes centering, every fifth frame through a scan for the cell nearest a fixed y, and once
 * more on close. A value is reported only when it differs from the last one reported.
 */
using Proto;
using System.Collections.Generic;
using UnityEngine;

public class MiracleUITimeSelectControl : MonoBehaviour {
    bool haveInit;

    List<UILabel> hoursLabList = new List<UILabel>();
    List<UILabel> minsLabList = new List<UILabel>();
    System.Action<int> selectHour;
    System.Action<int> selectMin;
    /// <summary>
    /// A cell counts as selected when its summed y lies within 5 units of this y; CheckTime skips a
    /// wheel whose vector is zero.
    /// </summary>
    Vector3 hourPos=new Vector3(0,-92,0);
    Vector3 minPos=new Vector3(0,-92,0);
    /// <summary>
    /// Starts at -1, so the first real value is always reported. These are not reset when the
    /// picker reopens, so reopening at the same value reports nothing.
    /// </summary>
    int curHour = -1, curMin = -1;
    private GameObject itemPre;
    UIGrid hourGrid;
    UICenterOnChild hourCenter;
    UIGrid minGrid;
    UICenterOnChild minCenter;
    void Init()
    {
        haveInit = true;
        hourGrid = transform.Find("lHour/Grid").GetComponent<UIGrid>();
        minGrid = transform.Find("Minute/Grid").GetComponent<UIGrid>();
        hourCenter = hourGrid.GetComponent<UICenterOnChild>();
        // onFinished fires after the spring has centered a child; strength 15 sets how quickly it
        // snaps.
        hourCenter.onFinished = OnClickHourSelect;
        hourCenter.springStrength = 15;
        minCenter = minGrid.GetComponent<UICenterOnChild>();
        minCenter.springStrength = 15;
        minCenter.onFinished = OnClickMinSelect;
        UIEventListener.Get(transform.Find("BG").gameObject).onClick = OnClickClose;
    }

    public void OpenMenu(System.Action<int> selHour=null,System.Action<int> selMin=null)
    {
        if (!haveInit)
        {
            Init();
        }
        // The delegates are replaced on every open; a null delegate disables reporting for that
        // wheel.
        selectHour = selHour;
        selectMin = selMin;

        if (null == itemPre)
        {
            // The first open loads the prefab asynchronously, and RefreshItems runs in the
            // callback, so the panel may be activated below before any cells exist.
            MiracleResourceManager.Instance.LoadUIAssetBundle("UI_TimeCell",MiracleEnumType.TargetType.UI,typeof(GameObject),(asset)=>
            {
                itemPre =(GameObject)asset;
                RefreshItems();                
            });

        }
        else
        {
            RefreshItems();
        }

        gameObject.SetActive(true);
    }

    void RefreshItems()
    {
        // Cells are created only on the first refresh; later opens just reposition the existing
        // ones.
        if (hoursLabList.Count == 0)
        {
            for (int i = 0; i < 24; i++)
            {
                GameObject item = MiracleResourceManager.Instance.Instantiate(itemPre, "UI_TimeCell");
                item.transform.parent = hourGrid.transform;
                item.transform.localScale = Vector3.one;
                // The cell's name is its number, which the selection methods parse back with
                // int.Parse.
                item.name = i.ToString();
                UILabel lab = item.GetComponent<UILabel>();
                lab.text = i.ToString();
                hoursLabList.Add(lab);
            }
        }

        hourGrid.repositionNow = true;
        hourGrid.Reposition();
        UIScrollView view = hourGrid.transform.parent.GetComponent<UIScrollView>();
        view.ResetPosition();
        // After the reset, the view position and clip offset are set to fixed values, so each open
        // starts from the same scroll position.
        view.transform.localPosition = new Vector3(-108,422,0);
        view.GetComponent<UIPanel>().clipOffset = new Vector2(0, -514);


        if (minsLabList.Count == 0)
        {
            for (int j = 0; j < 60; j++)
            {
                GameObject item1 = MiracleResourceManager.Instance.Instantiate(itemPre, "UI_TimeCell");
                item1.transform.parent = minGrid.transform;
                item1.transform.localScale = Vector3.one;
                item1.name = j.ToString();
                UILabel lab = item1.GetComponent<UILabel>();
                lab.text = j.ToString();
                minsLabList.Add(lab);
            }
        }
        minGrid.repositionNow = true;
        minGrid.Reposition();
        view = minGrid.transform.parent.GetComponent<UIScrollView>();
        view.ResetPosition();
        view.transform.localPosition = new Vector3(-8, -242, 0);
        view.GetComponent<UIPanel>().clipOffset = new Vector2(0, 150);
    }



    void OnClickHourSelect()
    {
        // The centered cell's name is its hour number.
        SetCurHour(int.Parse( hourCenter.centeredObject.name));
    }

    void SetCurHour(int hour)
    {
        // With no delegate the value is neither stored nor reported.
        if (null != selectHour && curHour != hour)
        {
            curHour = hour;
            selectHour(curHour);
        }
    }

    void OnClickMinSelect()
    {
        SetCurMin(int.Parse(minCenter.centeredObject.name));
    }

    void SetCurMin(int min)
    {
        if (null != selectMin && curMin != min)
        {
            curMin = min;
            selectMin(curMin);
        }
    }

   void  CheckTime()
    {
        if (hourPos != Vector3.zero)
        {
            for (int i = 0; i < hoursLabList.Count; i++)
            {
                // Adds the cell, grid and scroll view local y values. Example: a cell at -40, grid
                // at 0 and view at -50 give -90, which is within 5 of -92, so that cell is
                // selected.
                float temY = hoursLabList[i].transform.localPosition.y + hourGrid.transform.localPosition.y + hourGrid.transform.parent.transform.localPosition.y;
                if (temY <= hourPos.y)
                {
                    if ((hourPos.y - temY) <= (5))
                    {
                        SetCurHour(int.Parse(hoursLabList[i].name));
                        // The first cell within 5 units wins and the scan stops.
                        break;
                    }
                }
                else
                {
                    if ((temY - hourPos.y) <=( 5))
                    {
                        SetCurHour(int.Parse(hoursLabList[i].name));
                        break;
                    }
                }
            }
        }

        if (minPos != Vector3.zero)
        {
            for (int i = 0; i < minsLabList.Count; i++)
            {
                float temY = minsLabList[i].transform.localPosition.y + minGrid.transform.localPosition.y + minGrid.transform.parent.transform.localPosition.y;
                if (temY <= minPos.y)
                {
                    if ((minPos.y - temY) <= (5))
                    {
                        SetCurMin(int.Parse(minsLabList[i].name));
                        break;
                    }
                }
                else
                {
                    if ((temY - minPos.y) <= (5))
                    {
                        SetCurMin(int.Parse(minsLabList[i].name));
                        break;
                    }
                }
            }
        }


    }




    private void LateUpdate()
    {

        // Scans only on every fifth frame rather than on every frame.
        if (Time.frameCount % 5 == 0)
        {
            CheckTime();
        }
    }

    private void OnClickClose(GameObject go)
    {
        // One last scan on close catches a wheel that was still moving when the panel was
        // dismissed.
        CheckTime();
        gameObject.SetActive(false);
    }
}
