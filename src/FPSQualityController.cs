/*
 * Measures the average frame rate over fixed real-time windows and lowers the online hero's
 * quality setting by one level whenever a window's rate is at or below the standard rate.
 * StartSetQuality creates the single controller object and sets Instance, and Start opens the
 * first window and keeps the object across scene loads. PauseFPSQulityControll stops counting, and
 * the scene-changed callback resumes it with the paused seconds left out of the window. The object
 * destroys itself once quality reaches 0.
 */
using UnityEngine;
/// <summary>
/// 帧率。
/// </summary>
public class FPSQualityController : MonoBehaviour
{

	//周期时间
	public float f_UpdateInterval = 60f;

	//时间
	private float f_LastInterval;

	//帧数
    private int i_Frames;

	//fps
    private float f_Fps;

	//标准fps
	private float f_Standard_Fps = 12.0f;

    /// <summary>
    /// Set only by StartSetQuality, so later calls do not create a second controller.
    /// </summary>
    private static UnityEngine.GameObject fps_Object;

	//是否 中断检测
	private bool pause ;

	//暂时开始时间
	private float pauseStartTime ;

	//暂停总时长
	private float pauseTotalTime ;

    /// <summary>
    /// 设置检测帧率 自动减少质量
    /// </summary>
    public static void StartSetQuality()
    {
        if (fps_Object == null)
        {
			UnityEngine.GameObject obj = new UnityEngine.GameObject("FPSQualityControllers");

			Instance = obj.AddComponent <FPSQualityController>();

            fps_Object = obj;
        }
    }

	public static FPSQualityController Instance;

	public void Awake()
	{
		// Awake runs inside AddComponent, so every scene change resumes measurement if it was
		// paused.
		MiracleGameManager.Instance.sceneChangedCallBack += ResumeFPSQulityControll;
	}

	public void OnDisable()
	{
		if(MiracleGameManager.Instance != null)
		{
			if(MiracleGameManager.Instance.sceneChangedCallBack != null)
			{
				MiracleGameManager.Instance.sceneChangedCallBack -= ResumeFPSQulityControll;
			}
		}
	}

	// Use this for initialization
	void Start()
	{
		f_LastInterval = Time . realtimeSinceStartup;

		i_Frames = 0;

		DontDestroyOnLoad (gameObject);
	}

	void OnApplicationFocus(bool isFoucs)
	{
		if(isFoucs)
		{
			// Regaining focus drops the frames counted so far and opens a fresh window.
			f_LastInterval = Time . realtimeSinceStartup;

			i_Frames = 0;

			pause = false;
		}
	}

	void OnApplicationPause(bool isPause)
	{
		if(!isPause)
		{
			f_LastInterval = Time . realtimeSinceStartup;

			i_Frames = 0;

			pause = false;
		}
	}

	public void PauseFPSQulityControll()
	{
		pause = true;

		pauseStartTime = Time.realtimeSinceStartup;

		// A new pause drops any earlier paused time; the total is set again on resume.
		pauseTotalTime = 0;
	}

	public void ResumeFPSQulityControll()
	{
		// Resuming when not paused does nothing, so repeated scene changes leave pauseTotalTime as
		// it is.
		if(!pause)
		{
			return ;
		}

		pause = false;

		// For example, paused at 100 s and resumed at 110 s gives 10 s, which stretches the
		// current window.
		pauseTotalTime = Time.realtimeSinceStartup - pauseStartTime ;

	}
	
	// Update is called once per frame
	void Update()
	{
		if(pause)
		{
			return ;
		}

		i_Frames ++;

		// The window closes after the interval plus the paused time, e.g. start 0, interval 60 and
		// 10 s paused closes after 70 s.
		if(Time.realtimeSinceStartup > f_LastInterval + f_UpdateInterval + pauseTotalTime )
		{
			// Paused seconds are left out of the divisor, e.g. 840 frames over 70 s with 10 s
			// paused gives 14 fps.
			f_Fps = i_Frames / (Time.realtimeSinceStartup - f_LastInterval - pauseTotalTime);

			pauseTotalTime = 0;

			i_Frames = 0;

			f_LastInterval = Time.realtimeSinceStartup;

			// With no online hero the window still restarts, but quality is left unchanged.
			if(Singleton<MiracleHero>.Instance.OnLineHeroRole == null)
			{
				return ;
			}

			// Quality 0 is the lowest level, so nothing is left to lower.
			if(Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.Quality == 0)
			{
                MonoBehaviour.Destroy(this.gameObject);

                return;
			}
			
			if(f_Fps <= f_Standard_Fps)
			{
				if(Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.Quality == 2)
				{
					MiracleUISystem mc = MonoBehaviour.FindObjectOfType<MiracleUISystem>();

					// 质量过低 正在为您降低质量。

					string message = Singleton<MiracleLanguageManager>.Instance.GetText(6800);
					
					MiracleUIManager.Instance.OpenErrorTips(message);
					
					if(mc != null)
					{
						// Moves the settings UI selection from toggle 2 to toggle 1 to match the
						// decrement below.
						mc.qualityToggle[2].Set(false,false);
						
						mc.qualityToggle[1].Set(true,false);
					}
				}
				else if(Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.Quality == 1)
				{
					// 质量过低 正在为您降低质量。
					
					string message = Singleton<MiracleLanguageManager>.Instance.GetText(6801);
					
					MiracleUIManager.Instance.OpenErrorTips(message);

					MiracleUISystem mc = MonoBehaviour.FindObjectOfType<MiracleUISystem>();

					if(mc != null)
					{
						mc.qualityToggle[1].Set(false,false);
						
						mc.qualityToggle[0].Set(true,false);
					}
				}

				// Each slow window lowers quality one step, e.g. 2 to 1; reaching 0 removes the
				// controller.
				Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.Quality -= 1;
				
				if(Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.Quality == 0)
				{
                    MonoBehaviour.Destroy(this.gameObject);
				}

				return ;
			}
		}
	}
}
