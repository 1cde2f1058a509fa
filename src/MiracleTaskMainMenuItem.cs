/*
 * A clickable row in the task main menu that shows one task's title, up to five star icons for its
 * star level, and a status mark. InitInfo must run first: it finds the child label, stars, mark
 * sprite and selection overlay, and wires the click. UpdateInfo then binds a task and the owning
 * menu, works out curProcess from the reward-task and finish state, and refreshes the stars and
 * the mark. A click passes the task id and this row back to the menu, which can toggle the overlay
 * with OnSelcet and OnNormal.
 */
using UnityEngine;
using System.Collections.Generic;
public class MiracleTaskMainMenuItem : MonoBehaviour
{
    /// <summary>
    /// -1 means no task is bound yet, so SelectThisItem ignores clicks until UpdateInfo stores a
    /// real id.
    /// </summary>
    private int taskId = -1;
    /// <summary>
    /// 对应的任务ID
    /// </summary>
    public int TaskID
    {
        get
        {
            return taskId;
        }
        set { taskId = value; }
    }

    /// <summary>
    /// 文本
    /// </summary>
    private UILabel titleLab;

    /// <summary>
    /// 对应星级的图片
    /// </summary>
    private List<GameObject> sprList;

    private MiracleTaskMainMenu main;

    /// <summary>
    /// 选择状态置灰遮罩
    /// </summary>
    private GameObject grayObj;

    public void InitInfo()
    {
        titleLab = this.transform.Find("Label").GetComponent<UILabel>();
        sprList = new List<GameObject>();
        // Collects Star/Star01 through Star/Star05 in order, so sprList[i-1] is the i-th star, and
        // hides them all until a star level is applied.
        for (int i = 1; i < 6; i++)
        {
            sprList.Add(this.transform.Find("Star/Star0"+i).gameObject);
            sprList[i - 1].SetActive(false);
        }
        UIEventListener listener = UIEventListener.Get(gameObject);
        listener.onClick = SelectThisItem;

        finishTipsObj = this.transform.Find("FinishTips").GetComponent<UISprite>();

        grayObj = this.transform.Find("UI_Selecet").gameObject;
        // Rows start unselected; the overlay is only shown once the menu calls OnSelcet.
        OnNormal();
    }

    public void UpdateInfo(MiracleTaskInfo task ,MiracleTaskMainMenu menu)
    {
      this.taskId = task.id;
      main = menu;
      TaskInfo info = InfoMgr<TaskInfo>.Instance.GetInfo(task.id);
      titleLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(info.name);

      // The task that matches the hero's current reward task id uses codes 1 and 3, and any other
      // task uses 0 or 2. Example: a reward task at curProcess 4 of totalProcess 4 gets 3, and at
      // 2 of 4 it gets 1.
      if (this.taskId == Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.curRewardTaskID)
      {
          //奖励任务
          if (task.curProcess >= task.totalProcess)
          {
              curProcess = 3;     //奖励任务完成
          }
          else
          {
              curProcess = 1;     //奖励任务进行
          }
      }
      else
      {
          //正常任务
          if (task.isFinish)
          {
              curProcess = 2;     //任务完成
          }
          else
          {
              curProcess = 0;     //其余状态
          }
      }
      UpdateStarLevel(info.starLevle);
      ResetFinishTipsPos();
    }
    /// <summary>
    /// Status code read by ResetFinishTipsPos: 0 hides the mark, while 1, 2 and 3 each show it with
    /// their own sprite.
    /// </summary>
    public int curProcess = 0;
    /// <summary>
    /// 调整未完成tips的位置进度
    /// </summary>
    public void ResetFinishTipsPos()
    {
        // A value outside 0 to 3 matches no case and leaves the mark as it was.
        switch (curProcess)
        {
            case 2:
                if (!finishTipsObj.gameObject.activeSelf)
                    finishTipsObj.gameObject.SetActive(true);
                finishTipsObj.spriteName = "UI_TaskMark_03";
                break;
            case 0:
                if (finishTipsObj.gameObject.activeSelf)
                    finishTipsObj.gameObject.SetActive(false);
                break;
            case 1:
                if (!finishTipsObj.gameObject.activeSelf)
                    finishTipsObj.gameObject.SetActive(true);
                finishTipsObj.spriteName = "UI_TaskMark_02";
                break;
            case 3:
                if (!finishTipsObj.gameObject.activeSelf)
                    finishTipsObj.gameObject.SetActive(true);
                finishTipsObj.spriteName = "UI_TaskMark_01";
                break;
        }
    }

    public void UpdateStarLevel(int star)
    {
        // Example: star 3 shows stars one to three and hides four and five; 0 or less hides all of
        // them, and 6 or more shows all of them.
        for (int i = 1; i < 6; i++)
        {
            if (i <= star)
            {
                if(!sprList[i-1].activeInHierarchy)
                    sprList[i - 1].SetActive(true);
            }
            else
            {
                sprList[i - 1].SetActive(false);
            }
        }
    }
    private UISprite finishTipsObj;
    /// <summary>
    /// 选择当前的cell，观察详细信息
    /// </summary>
    public void SelectThisItem(GameObject go = null)
    {
        if (taskId < 0)
            return;

        // Needs UpdateInfo to have set main first; the menu gets both the id and this row so it
        // can mark the selection.
        main.ShowXuanShangDetail(taskId, this);
    }

    public void OnSelcet()
    {
        grayObj.SetActive(true);
    }

    public void OnNormal()
    {
        grayObj.SetActive(false);
    }
}
