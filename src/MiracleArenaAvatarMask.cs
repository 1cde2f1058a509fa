/*
 * Hides the task list's drag panel while the arena UI root is active and shows it otherwise. The
 * check runs again each time this mask is enabled or disabled.
 */
using UnityEngine;
public class MiracleArenaAvatarMask : MonoBehaviour
{
    public void OnEnable()
    {
        RefershTaskDragPlanDepth();
    }

    public void OnDisable()
    {
        RefershTaskDragPlanDepth();
    }

    /// <summary>
    /// 刷新任务Depth层级
    /// </summary>
    public void RefershTaskDragPlanDepth()
    {
        MiracleArenaManager uIRoot = MiracleUIManager.Instance.GetUIRoot<MiracleArenaManager>(MiracleEnumType.UIType.UIArena); //获得UI
        // Alpha stays 1 unless the arena root exists and is active itself; activeSelf ignores the
        // state of its parents.
        float tmpAlpha = 1;
        if (uIRoot != null && uIRoot.gameObject.activeSelf == true)
        {
            tmpAlpha = 0;

        }
        if (MiracleTaskManager.Instance != null)
        {
            Transform tmpTfm = MiracleTaskManager.Instance.transform.FindChild("UIWidge/UITask/TaskBox/DragPlan");
            if (tmpTfm != null)
                tmpTfm.GetComponent<UIPanel>().alpha = tmpAlpha;
        }
    }
}
