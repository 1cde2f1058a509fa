/*
 * Makes a UITable and a UIGrid on this object, if present, order their children by each child's
 * HUDType stableType, highest value first. Awake sets the Custom sorting mode and hooks up
 * CustomSort, and Start then triggers a layout pass so that order takes effect.
 */
using UnityEngine;

public class HUDSortCompare : MonoBehaviour
{
    UITable grid = null;
    UIGrid grid1 = null;
	// Use this for initialization
	public void Awake ()
    {
		if (null == grid)
        {
            grid = transform.GetComponent<UITable>();
        }

		if (null != grid)
        {
            if (UITable.Sorting.Custom != grid.sorting)
            {
                grid.sorting = UITable.Sorting.Custom;
            }
            grid.onCustomSort = CustomSort;
        }

        if (null == grid1)
        {
            grid1 = transform.GetComponent<UIGrid>();
        }
        if (null != grid1)
        {
            if (UIGrid.Sorting.Custom != grid1.sorting)
            {
                grid1.sorting = UIGrid.Sorting.Custom;
            }
            grid1.onCustomSort = CustomSort;
        }
    }

    public void  Start()
    {
        if (null != grid)
        {
            // The table only sets a flag here and lays itself out later, while the grid is
            // repositioned immediately below.
            grid.repositionNow = true;
        }

        if (null != grid1)
        {
            grid1.Reposition();
        }
    }

    public int  CustomSort(Transform l, Transform r)
    {
        if (null != l && null != r)
        {

            MiracleEnumType.StableType _StableType_left = MiracleEnumType.StableType.NONE;
            MiracleEnumType.StableType _StableType_right = MiracleEnumType.StableType.NONE;

            HUDType _HUDType_left = l.GetComponent<HUDType>();
            HUDType _HUDType_right = r.GetComponent<HUDType>();
            if (null != _HUDType_left)
            {
                _StableType_left = _HUDType_left.stableType;
            }

            if (null != _HUDType_right)
            {
                _StableType_right = _HUDType_right.stableType;
            }

            // Right is compared against left, so the order is descending: left 2 and right 5 gives
            // 1, which places left after right. A child without HUDType counts as NONE.
            return ((int)_StableType_right).CompareTo((int)_StableType_left);
        }

        if (null == l && null == r)
        {
            return 0;
        }

        // A null transform sorts after a non-null one.
        if (null == l && null != r)
        {
            return 1;
        }

        if (null != l && null == r)
        {
            return -1;
        }
        
     
        return 0;

    }

}
