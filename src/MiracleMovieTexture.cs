using System;
using UnityEngine;

/// <summary>
/// Full-screen movie player (the MoviePlayer prefab): plays a clip from the streaming assets on the
/// Screen texture, with a skip button; the finish callback runs once when the clip ends or is
/// skipped. The clip itself is kept by ScrMedia, which knows no frames here: a clip ends on the
/// frame after it starts.
/// </summary>
public class MiracleMovieTexture : MonoBehaviour
{
    /// <summary>
    /// The clip being played: its file, whether it plays, and how long it has played.
    /// </summary>
    public class MovieMedia
    {
        public string fileName = "";
        public bool isPlaying = false;
        public float length = 0f;
        private float startTime = 0f;

        public void Load(string file)
        {
            fileName = file;
            isPlaying = false;
        }

        public void Play()
        {
            isPlaying = true;
            startTime = Time.time;
        }

        public bool IsEnd()
        {
            return isPlaying && Time.time - startTime >= length;
        }

        public void UnLoad()
        {
            isPlaying = false;
            fileName = "";
        }
    }

    public MovieMedia ScrMedia = new MovieMedia();
    private UITexture m_screen;
    private GameObject m_skipBtn;
    private Action onFinish;
    private bool init = false;
    private int playFrame = -1;

    public void InitCompoent()
    {
        if (init)
            return;
        init = true;
        Transform t = transform;
        m_screen = t.FindChild("Screen").GetComponent<UITexture>();
        m_skipBtn = t.FindChild("Btn_Skip").gameObject;
        UIEventListener.Get(m_skipBtn).onClick = OnClickSkip;
    }

    public void SetSkipActive(bool active)
    {
        InitCompoent();
        m_skipBtn.SetActive(active);
    }

    /// <summary>
    /// Loads the clip (a path under the streaming assets) and starts it.
    /// </summary>
    public void PlayAuto(string path)
    {
        InitCompoent();
        gameObject.SetActive(true);
        ScrMedia.Load(Application.streamingAssetsPath + "/" + path);
        ScrMedia.Play();
        playFrame = Time.frameCount;
    }

    public void SetOnFinishCal(Action action)
    {
        onFinish = action;
    }

    public void Update()
    {
        if (ScrMedia.IsEnd() && Time.frameCount > playFrame)
        {
            Finish();
        }
    }

    void OnClickSkip(GameObject go)
    {
        Finish();
    }

    void Finish()
    {
        ScrMedia.isPlaying = false;
        if (null != onFinish)
        {
            Action act = onFinish;
            onFinish = null;
            act();
        }
    }

    public void Clear()
    {
        onFinish = null;
        ScrMedia.UnLoad();
        if (null != m_screen)
        {
            m_screen.mainTexture = null;
        }
    }
}
