/*
 * Plays game audio through NGUITools and controls the scene's background and environment
 * AudioSources. The lazily created Instance keeps two caches: audios maps an AudioInfo id to its
 * audio name, and clips maps that name to a loaded AudioClip. PlayAudio, PlaySkillAudio and
 * PlayNpcAudio look up the AudioInfo and roll its probability. They then either play the cached
 * clip or start LoadMusic, which loads the asset bundle, fills both caches and plays the clip.
 * Coroutines run on MiracleUIManager.Instance because this class is not a MonoBehaviour.
 * InitSceneAudioSource must run before music volume and mute calls can reach any AudioSource.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MiracleAudioManager
{
    private bool ismute;
    
    
    /// <summary>
    /// Filled by InitSceneAudioSource; while it is null, music volume and mute calls skip it.
    /// </summary>
    private AudioSource groundSource;
    private AudioSource[] envorSources;

    private static MiracleAudioManager instance;
    /// <summary>
    /// Created on first access and reused after that.
    /// </summary>
    public static MiracleAudioManager Instance
    {
        get { 
            if(instance == null){
                instance = new MiracleAudioManager();
            } 
            return instance;
        }
    }

    //背景音乐音量
    public void SetMusicVolumeValue(float volum)
    {
        Debug.Log("volum:"+volum);
        // Clamps to the 0..1 range AudioSource.volume uses: 1.5 becomes 1 and -0.2 becomes 0.
        if(volum > 1){
            volum = 1;
        }
        if(volum < 0){
            volum = 0;
        }

        if (groundSource != null)
        {
            groundSource.volume = volum;
        }
        else
        {
            Debug.Log("bg audio is null");
        }
        // Environment sources get the same volume as the background. Null entries, such as
        // destroyed sources, are skipped.
        if (envorSources != null)
        {
            for (int i = 0; i < envorSources.Length; i++)
            {
                if (envorSources[i] != null)
                {
                    envorSources[i].volume = volum;
                }
            }
        }
    }

    //静音
    public void MuteSound(bool mute)
    {
        // Unmuting restores the saved setting: soundValue 80 gives SetSoundVolumeValue(0.8),
        // unless EnableSound is off, which keeps the volume at 0.
        if (mute)
        {
            MiracleAudioManager.Instance.SetSoundVolumeValue(0);
        }
        else
        {
            int soundValue = Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.soundValue;
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.EnableSound)
                MiracleAudioManager.Instance.SetSoundVolumeValue(soundValue * 0.01f);
            else
                MiracleAudioManager.Instance.SetSoundVolumeValue(0);
        }
    }
    //静音背景音乐
    public void MuteMusic(bool mute)
    {
        // Muting forces the background mute on; unmuting follows the player's EnableMusic setting
        // rather than simply clearing the flag.
        if (groundSource != null)
        {
            if(mute){
                groundSource.mute = mute;
            }else{
                groundSource.mute = !Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.EnableMusic;
            }
        }
        if (envorSources != null)
        {
            // Environment sources are changed only when muting; unmuting leaves their mute flags
            // as they are.
            if (mute)
            {
                
                for (int i = 0; i < envorSources.Length; i++)
                {
                    if (null != envorSources[i])
                    {
                        envorSources[i].mute = mute;
                    }
                }
            }
        }
    }
    public void InitSceneAudioSource()
    {
        // Looks up the first objects tagged GroundSound and EnvorAudio. If a tag is not found, the
        // matching field keeps its earlier value.
        GameObject bg = GameObject.FindGameObjectWithTag("GroundSound");
        if (null != bg)
        {
            // Only one AudioSource serves as background: the first one found on the object or its
            // children.
            groundSource = bg.GetComponentInChildren<AudioSource>();
        }
        GameObject	
        environment = GameObject.FindGameObjectWithTag("EnvorAudio");
        if (null != environment)
        {
            envorSources = environment.GetComponentsInChildren<AudioSource>();
        }
    }

    //设置音效音量
    public void SetSoundVolumeValue(float volum)
    {
        // Clamped the same way as music volume, then stored as NGUITools.soundVolume, which later
        // NGUITools.PlaySound calls use.
        if(volum > 1){
            volum = 1;
        }
        if(volum <0){
            volum = 0;
        }
        NGUITools.soundVolume = volum;
    }

    /// <summary>
    /// Clips are keyed by audio name, so several AudioInfo ids that name the same audio share one
    /// clip.
    /// </summary>
    private Dictionary<string, AudioClip> clips = new Dictionary<string, AudioClip>();
    /// <summary>
    /// Maps an info id to its audio name. An id is added once its load succeeds, even if the bundle
    /// held no AudioClip.
    /// </summary>
    private Dictionary<int, string> audios = new Dictionary<int, string>();
    /// <summary>
    /// Prefers a downloaded copy under savepath, read through a file URL, and otherwise uses
    /// datapath plus the audio name and ".unity3d". After loading, it plays the clip with the given
    /// delay, or as NPC speech when npcTalk is set.
    /// </summary>
    IEnumerator LoadMusic(AudioInfo audioInfo,float delay, bool npcTalk = false)
    {
        string sf = FileHelper.Instance.savepath + audioInfo.audio + ".unity3d";
        string url = "";
        if (System.IO.File.Exists(sf))
        {
            url = "file:///" + sf;
        }
        else
            url = FileHelper.Instance.datapath + audioInfo.audio + ".unity3d";
        WWW www = new WWW(url);
        yield return www;
        // On a load error nothing is cached, so the next request tries to load again.
        if (www.error != null)
        {
            DebugUtil.LogError(www.error + "  音效文件：" + audioInfo.audio+" id:"+audioInfo.id.ToString());
        }
        else
        { 
            // The first successful load of an id records it, then either takes the clip from the
            // bundle or reuses a clip another id already cached.
            if (!audios.ContainsKey(audioInfo.id))
            {              
                audios.Add(audioInfo.id, audioInfo.audio);
                if(!clips.ContainsKey(audioInfo.audio))
                {
                    if (null != www.assetBundle)
                    {
                        UnityEngine.Object asset = www.assetBundle.mainAsset;
                        if (null != asset && asset is AudioClip)
                        {
                            AudioClip clip = asset as AudioClip;
                            clips[audioInfo.audio] = clip;
                            if (npcTalk)
                            {
                                MiracleUIManager.Instance.StartCoroutine(PlayNpcAudio(clip));
                            }
                            else
                            {
                                MiracleUIManager.Instance.StartCoroutine(PlayAudio(clip, delay));
                            }
                        }
                        // Unload(false) frees the bundle but keeps the objects loaded from it, so
                        // the cached clip stays usable.
                        www.assetBundle.Unload(false);
                    }
                }
                else //已经存在片段
                {
                    if (npcTalk)
                    {
                        MiracleUIManager.Instance.StartCoroutine(PlayNpcAudio(clips[audioInfo.audio]));
                    }
                    else
                    {
                        MiracleUIManager.Instance.StartCoroutine(PlayAudio(clips[audioInfo.audio], delay));
                    }
                }
            }
            else
            {
                // If the id is recorded and its clip is already cached, as when two loads of the
                // same id overlap, this path plays nothing.
                if (!clips.ContainsKey(audioInfo.audio))//audios已经保存，但是clips内没有保存，这是不正常的。。
                {
                    if (null != www.assetBundle)
                    {
                        UnityEngine.Object asset = www.assetBundle.mainAsset;
                        if (null != asset && asset is AudioClip)
                        {
                            AudioClip clip = asset as AudioClip;
                            clips.Add(audioInfo.audio, clip);
                            if (npcTalk)
                            {
                                MiracleUIManager.Instance.StartCoroutine(PlayNpcAudio(clip));
                            }
                            else
                            {
                                MiracleUIManager.Instance.StartCoroutine(PlayAudio(clip, delay));
                            }
                        }
                        www.assetBundle.Unload(false);
                    }
                }
            }

        }

        // Runs on every path, including the error path.
        www.Dispose();
        	
    }

    /// <summary>
    /// Ids are separated by semicolons: "101;x;205" plays 101 and 205 and skips the entry that
    /// cannot be parsed. The delay is in milliseconds and is added to each info's own time.
    /// </summary>
    public void PlaySkillAudio(string audios, int delay = 0)
    {
        if (ismute) return;
        if (string.IsNullOrEmpty(audios)) return;
        String[] audio = audios.Split(';');
        for (int i = 0; i < audio.Length; i++)
        {
            int tkey = -1;
            if (int.TryParse(audio[i], out tkey))
            {
                // PlayAudio returns early on a null info, so an unknown id plays nothing.
                AudioInfo aInfo = InfoMgr<AudioInfo>.Instance.GetInfo(tkey);
                PlayAudio(aInfo,delay);
            }
        }
    }

    public void PlayAudio(int id)
    {
        AudioInfo aInfo = InfoMgr<AudioInfo>.Instance.GetInfo(id);
        if (aInfo != null) { 
            PlayAudio(aInfo);     
        }
    }

    /// <summary>
    /// False while an NPC clip plays, so new NPC requests are dropped until the clip's length has
    /// passed. It is cleared only once playback starts, not while a clip is loading.
    /// </summary>
    bool isCanNpcTalk = true;
    public void PlayNpcAudio(int id)
    {
        if (!isCanNpcTalk) return;
        AudioInfo aInfo = InfoMgr<AudioInfo>.Instance.GetInfo(id);
        if (aInfo != null) { 
            PlayNpcAudio(aInfo);     
        }
    }

    void PlayNpcAudio(AudioInfo audioInfo)
    {
        if (audioInfo == null) return;
        if (string.IsNullOrEmpty(audioInfo.audio)) return;

        // Random.Range with ints returns 0..99. Probability 5000 gives a threshold of 50, so rolls
        // 0..50 play and rolls 51..99 return.
        if (UnityEngine.Random.Range(0, 100) > audioInfo.probability / 100)
        {
            return;
        }

        if (audios.ContainsKey(audioInfo.id))
        {
            // Two-step lookup, first id to audio name, then name to clip; a miss at either step
            // loads the bundle.
            if (clips.ContainsKey(audios[audioInfo.id]))
            {        
                MiracleUIManager.Instance.StartCoroutine(PlayNpcAudio(clips[audios[audioInfo.id]]));
            }
            else //未加载。
            {
                MiracleUIManager.Instance.StartCoroutine(LoadMusic(audioInfo, 0, true));
            }
        }
        else //未加载。
        {
            MiracleUIManager.Instance.StartCoroutine(LoadMusic(audioInfo, 0, true));
        }
    }

    IEnumerator PlayNpcAudio(AudioClip clip)
    {
        isCanNpcTalk = false;
        NGUITools.PlaySound(clip);
        yield return new WaitForSeconds(clip.length);
        isCanNpcTalk = true;
    }

    public void PlayAudio(MiracleEnumType.AudioEvent evt)
    {
        // AudioEvent values map to info ids offset by 100000000; for example, enum value 3 looks
        // up id 100000003.
        int key = 100000000 + (int)evt;
        PlayAudio(key);
    }

    public void PlayAudio(AudioInfo audioInfo, int sDelay = 0)
    {
        if (audioInfo == null) return;
        if (string.IsNullOrEmpty(audioInfo.audio)) return;

        if (UnityEngine.Random.Range(0, 100) > audioInfo.probability / 100) //改成万分比。。
        {
            return;
        }
        // Converts milliseconds to seconds: time 200 plus sDelay 300 gives a 0.5 s wait.
        float sTime = (audioInfo.time + sDelay) * 0.001f;   //用对象池的飞行物延时播放技能 延时多少播放.2015.6.26

        if (audios.ContainsKey(audioInfo.id))
        {             
            if (clips.ContainsKey(audios[audioInfo.id]))
            {
                MiracleUIManager.Instance.StartCoroutine(PlayAudio(clips[audios[audioInfo.id]], sTime));
            }
            else //未加载。
            {
                MiracleUIManager.Instance.StartCoroutine(LoadMusic(audioInfo, sTime));
            }
        }
        else //未加载。
        {
            MiracleUIManager.Instance.StartCoroutine(LoadMusic(audioInfo, sTime));
        }
    }

    //播放在延时。。。2015.6.26
    IEnumerator PlayAudio(AudioClip clip, float delay)
    {
        // The delay is already in seconds, since callers convert it from milliseconds.
        yield return new WaitForSeconds(delay);
        NGUITools.PlaySound(clip);
    }

    //清除
    public void Clear()
    {
        // Values are copied to a list before each clip is destroyed with DestroyImmediate(clip,
        // true), which also allows destroying assets. Both caches are then emptied, so every id
        // loads again the next time it plays.
        List<AudioClip> clipslist = new List<AudioClip>(clips.Values);

        for (int i = 0; i < clipslist.Count; i++)
        {
           if (clipslist[i] != null)
           {
               UnityEngine.Object.DestroyImmediate(clipslist[i], true);
           }
        }
        clipslist.Clear();
        clips.Clear();
        audios.Clear();
    }
}
