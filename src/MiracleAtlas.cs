/*
 * Loads UI atlases, fonts and textures from asset bundles on demand, caches them by lower-cased
 * name and hands them to callbacks. Each Get method answers from the cache at once, joins an
 * in-flight job for the same name, or creates a job that registers itself and then either starts
 * or waits in a shared queue. downloadRemain counts free download slots and starts at one, so one
 * bundle downloads at a time; each finished job returns its slot and starts the oldest queued job.
 * Fonts take the shared font atlas, so GetUIFont loads that atlas before any font.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Proto;

public class MiracleAtlas : Singleton<MiracleAtlas>
{
    #region definition

    /// <summary>
    /// Base of the three download jobs; subclass constructors set url and name, and each subclass
    /// overrides StartDownLoad to start its coroutine.
    /// </summary>
    protected class LoadJob
    {
        public string url;

        public string name;

        public AssetBundle bundle;

        public virtual void StartDownLoad()
        {

        }
    }

    protected class LoadAtlasJob : LoadJob
    {
        public System.Action<UIAtlas> callback;

        /// <summary>
        /// Uses the persistent copy when persistentAssetDict lists the bundle's relative path,
        /// otherwise the streaming path; e.g. name "Main" gives the key
        /// projects/atlas/main.prefab.a. The job then adds itself to loadAtlasJobs under the name
        /// as given, and Dictionary.Add throws if that exact name is already there, which
        /// GetUIAtlas checks first.
        /// </summary>
        public LoadAtlasJob(string path, System.Action<UIAtlas> action)
        {
            name = path;
            if (false == MiracleResourceManager.Instance.persistentAssetDict.ContainsKey("projects/atlas/" + name.ToLower() + ".prefab.a"))
            {
                url = MiracleResourceManager.Instance.StreamPath + "projects/atlas/" + name.ToLower() + ".prefab.a";
            }
            else
            {
                url = MiracleResourceManager.Instance.PersistentDataPath + "/projects/atlas/" + name.ToLower() + ".prefab.a";
            }
            callback = action;
            Singleton<MiracleAtlas>.Instance.loadAtlasJobs.Add(name, this);
        }

        /// <summary>
        /// Delegates combine, so every caller who asked while the download was running gets the
        /// same result from one download.
        /// </summary>
        public void AddCallBack(System.Action<UIAtlas> action)
        {
            callback += action;
        }

        public override void StartDownLoad()
        {
            // The coroutine runs on the MiracleUIManager instance.
            MiracleUIManager.Instance.StartCoroutine(Load());
        }

        protected IEnumerator Load()
        {
            WWW www = new WWW(url);
            yield return www;

            // On error the callbacks run with null and nothing is cached. The job is still removed
            // below, so a later request starts a fresh download.
            if (www.error == null)
            {
                // The bundle's main asset is cast to a GameObject, and its UIAtlas component is
                // what gets cached and returned.
                GameObject go = (GameObject)www.assetBundle.mainAsset;
                UIAtlas temp = go.GetComponent<UIAtlas>();

                // The cache keeps the first atlas stored under a name and never replaces it.
                if (Singleton<MiracleAtlas>.Instance != null && false == Singleton<MiracleAtlas>.Instance.altas.ContainsKey(name.ToLower()))
                {
                    Singleton<MiracleAtlas>.Instance.altas.Add(name.ToLower(), temp);
                }
                if (null != callback)
                {
                    callback(temp);
                    // Clearing the delegate after the call means each queued callback runs once.
                    callback = null;
                }
                // Unload(false) releases the bundle data but keeps the loaded objects, so the
                // cached atlas reference stays usable.
                www.assetBundle.Unload(false);
            }
            else
            {
                Debug.LogError("Load Atlas Error , Error = " + www.error + " url = " + www.url);
                if (null != callback)
                {
                    // The delegate is copied and cleared before it is invoked with null.
                    System.Action<UIAtlas> failed = callback;
                    callback = null;
                    failed(null);
                }
            }
            www.Dispose();
            www = null;

            // Returns this job's slot, drops the in-flight entry so the name can be requested
            // again, then gives the slot to the oldest queued job of any kind; e.g. the count is 1
            // before requests, 0 while this job runs, 1 here, and 0 again as the queued job
            // starts.
            Singleton<MiracleAtlas>.Instance.downloadRemain++;
            Singleton<MiracleAtlas>.Instance.loadAtlasJobs.Remove(this.name);
            if (Singleton<MiracleAtlas>.Instance.assetBundleJobQueue.Count > 0)
            {
                LoadJob nextJob = (LoadJob)Singleton<MiracleAtlas>.Instance.assetBundleJobQueue.Dequeue();
                Singleton<MiracleAtlas>.Instance.downloadRemain--;
                nextJob.StartDownLoad();
            }
        }
    }

    protected class LoadFontJob : LoadJob
    {
        public System.Action<UIFont> callback;

        public LoadFontJob(string path, System.Action<UIFont> action)
        {
            // Same path choice as the atlas job, under projects/font/, registering in
            // loadFontJobs.
            name = path;
            if (false == MiracleResourceManager.Instance.persistentAssetDict.ContainsKey("projects/font/" + name.ToLower() + ".prefab.a"))
            {
                url = MiracleResourceManager.Instance.StreamPath + "projects/font/" + name.ToLower() + ".prefab.a";
            }
            else
            {
                url = MiracleResourceManager.Instance.PersistentDataPath + "/projects/font/" + name.ToLower() + ".prefab.a";
            }
            callback = action;
            Singleton<MiracleAtlas>.Instance.loadFontJobs.Add(name, this);
        }

        public override void StartDownLoad()
        {
            MiracleUIManager.Instance.StartCoroutine(Load());
        }

        public void AddCallBack(System.Action<UIFont> action)
        {
            callback += action;
        }

        protected IEnumerator Load()
        {
            WWW www = new WWW(url);
            yield return www;

            if (www.error == null)
            {
                GameObject go = (GameObject)www.assetBundle.mainAsset;
                UIFont uiFont = go.GetComponent<UIFont>();
                //字体和图集共享，由于有的字体设置的图集不是这个，这里统一改成共享图集里面的一个
                if (!name.ToLower().Equals("fzcjjt", System.StringComparison.OrdinalIgnoreCase) && !name.ToLower().Equals("mircroyh", System.StringComparison.OrdinalIgnoreCase))
                {
                    if (uiFont != null)
                    {
                        // m_fontatlas is set by GetUIFont before the font job is created; if that
                        // atlas load failed it is null here and the font gets a null atlas.
                        uiFont.atlas = Singleton<MiracleAtlas>.Instance.m_fontatlas;
                    }
                } 

                // Caching, callbacks and unloading follow the atlas job, and on error the
                // callbacks also get null.
                if (Singleton<MiracleAtlas>.Instance != null && false == Singleton<MiracleAtlas>.Instance.fonts.ContainsKey(name.ToLower()))
                {
                    Singleton<MiracleAtlas>.Instance.fonts.Add(name.ToLower(), uiFont);
                }
                if (null != callback)
                {
                    callback(uiFont);
                    callback = null;
                }
                www.assetBundle.Unload(false);
            }
            else
            {
                Debug.LogError("Load Font Error , Error = " + www.error + " url = " + www.url);
                if (null != callback)
                {
                    System.Action<UIFont> failed = callback;
                    callback = null;
                    failed(null);
                }
            }
            www.Dispose();
            www = null;
            // Returns the slot and starts the next queued job, as in the atlas job.
            Singleton<MiracleAtlas>.Instance.downloadRemain++;
            Singleton<MiracleAtlas>.Instance.loadFontJobs.Remove(this.name);
            if (Singleton<MiracleAtlas>.Instance.assetBundleJobQueue.Count > 0)
            {
                LoadJob nextJob = (LoadJob)Singleton<MiracleAtlas>.Instance.assetBundleJobQueue.Dequeue();
                Singleton<MiracleAtlas>.Instance.downloadRemain--;
                nextJob.StartDownLoad();
            }
        }
    }

    protected class LoadTextureJob : LoadJob
    {
        public System.Action<UITex> callback;

        public LoadTextureJob(string path, System.Action<UITex> action)
        {
            name = path;
            // Texture bundles live under projects/image/texture/ with a .png.a suffix.
            if (false == MiracleResourceManager.Instance.persistentAssetDict.ContainsKey("projects/image/texture/" + name.ToLower() + ".png.a"))
            {
                url = MiracleResourceManager.Instance.StreamPath + "projects/image/texture/" + name.ToLower() + ".png.a";
            }
            else
            {
                url = MiracleResourceManager.Instance.PersistentDataPath + "/projects/image/texture/" + name.ToLower() + ".png.a";
            }
            callback = action;
            Singleton<MiracleAtlas>.Instance.loadTextureJobs.Add(name, this);
        }

        public void AddCallBack(System.Action<UITex> action)
        {
            callback += action;
        }

        public override void StartDownLoad()
        {
            MiracleUIManager.Instance.StartCoroutine(Load());
        }

        protected IEnumerator Load()
        {
			WWW www = new WWW (url);
            yield return www;

            if (www.error == null)
            {
                string texName = name.ToLower();
                // Here the main asset is the texture itself, wrapped in a UITex keyed by the
                // lower-cased name.
                Texture texture = (Texture)www.assetBundle.mainAsset;
                UITex tex = new UITex(texName, texture);

                if (Singleton<MiracleAtlas>.Instance != null && false == Singleton<MiracleAtlas>.Instance.textures.ContainsKey(texName))
                {
                    Singleton<MiracleAtlas>.Instance.textures.Add(texName, tex);
                }

                if (null != callback)
                {
                    callback(tex);
                    callback = null;
                }

                www.assetBundle.Unload(false);
            }
            else
            {
                // On error this job only logs: its callbacks are not invoked and nothing is
                // cached.
                Debug.LogError("Load Texture Error, Error = " + www.error + " url = " + www.url);
            }
            www.Dispose();
            www = null;
            Singleton<MiracleAtlas>.Instance.downloadRemain++;
            Singleton<MiracleAtlas>.Instance.loadTextureJobs.Remove(this.name);
            if (Singleton<MiracleAtlas>.Instance.assetBundleJobQueue.Count > 0)
            {
                LoadJob nextJob = (LoadJob)Singleton<MiracleAtlas>.Instance.assetBundleJobQueue.Dequeue();
                Singleton<MiracleAtlas>.Instance.downloadRemain--;
                nextJob.StartDownLoad();
            }
        }
    }

    /// <summary>
    /// Free download slots, starting at 1; Get methods take a slot or queue their job, and finished
    /// jobs give it back.
    /// </summary>
    protected int downloadRemain = 1;
    /// <summary>
    /// Jobs of all three kinds waiting for a slot, served in request order.
    /// </summary>
    protected Queue<LoadJob> assetBundleJobQueue = new Queue<LoadJob>();
    #endregion

    /// <summary>
    /// Jobs are queued only while the slot is taken, and a finishing job dequeues the next one, so
    /// when this is true the queue is empty.
    /// </summary>
    public bool isIdle
    {
        get
        {
            return 1 == downloadRemain;
        }
    }

    /// <summary>
    /// Finished loads keyed by lower-cased name; the Get methods answer from these first.
    /// </summary>
    public Dictionary<string, UIAtlas> altas = new Dictionary<string, UIAtlas>();
    public Dictionary<string, UIFont> fonts = new Dictionary<string, UIFont>();
    public Dictionary<string, UITex> textures = new Dictionary<string, UITex>();

    /// <summary>
    /// In-flight jobs keyed by the name as passed in, not lower-cased; each job removes its own
    /// entry when it ends.
    /// </summary>
    protected Dictionary<string, LoadAtlasJob> loadAtlasJobs = new Dictionary<string, LoadAtlasJob>();
    protected Dictionary<string, LoadFontJob> loadFontJobs = new Dictionary<string, LoadFontJob>();
    protected Dictionary<string, LoadTextureJob> loadTextureJobs = new Dictionary<string, LoadTextureJob>();

    /// <summary>
    /// Shared atlas given to loaded fonts; set by SetFontAtlas or by GetUIFont's load of
    /// atkartfontatlas.
    /// </summary>
    protected UIAtlas m_fontatlas;

    public void SetFontAtlas(UIAtlas fonatlas)
    {
        m_fontatlas = fonatlas;
    }

    /// <summary>
    /// 批量加载图片，和字体
    /// </summary>
    public void GetAtlasAndFontInList(List<string> atlasNames, List<string> fontNames, System.Action action)
    {
        // One pending count for both lists, lowered by each reply; e.g. two atlases and one font
        // give 3, and action runs after the third reply. Cached entries reply inside the call, so
        // action may run before this method returns.
        int count = atlasNames.Count + fontNames.Count;
        if (0 == count)
        {
            if (null != action)
            {
                action();
            }
            return;
        }

        for (int i = 0; i < atlasNames.Count; ++i)
        {
            string atlasName = atlasNames[i];
            // A failed atlas load replies with null and still counts down, so action is still
            // reached.
            GetUIAtlas(atlasName, delegate(UIAtlas atlas)
            {
                count -= 1;
                if (0 == count && null != action)
                {
                    action();
                }
            }
            );
        }

        for (int i = 0; i < fontNames.Count; ++i)
        {
            string fontName = fontNames[i];
            GetUIFont(fontName, delegate(UIFont font)
            {
                count -= 1;
                if (0 == count && null != action)
                {
                    action();
                }
            }
            );
        }
    }

    public void GetUIAtlas(string name, System.Action<UIAtlas> action = null)
    {
        // A cache hit replies synchronously.
        if (altas.ContainsKey(name.ToLower()))
        {
            if (null != action)
            {
                action(altas[name.ToLower()]);
            }
        }
        else
        {
            // An in-flight job for this name takes the callback instead of starting a second
            // download.
            if (loadAtlasJobs.ContainsKey(name))
            {
                LoadAtlasJob tempJob = loadAtlasJobs[name];
                tempJob.AddCallBack(action);
                return;
            }
            LoadAtlasJob loadJob = new LoadAtlasJob(name, action);
            // A negative slot count is clamped to zero; with no free slot the job is queued,
            // otherwise it takes a slot and downloads now.
            if (downloadRemain < 0)
            {
                downloadRemain = 0;
            }
            if (0 == downloadRemain)
            {
                assetBundleJobQueue.Enqueue(loadJob);
            }
            else
            {
                downloadRemain--;
                loadJob.StartDownLoad();
            }
        }
    }

    //加载 Texture
    public void GetUITexture(string name, System.Action<UITex> action = null)
    {
        // Same cache, join and slot logic as GetUIAtlas, applied to textures.
        if (textures.ContainsKey(name.ToLower()))
        {
            if (null != action)
            {
                action(textures[name.ToLower()]);
            }
        }
        else
        {
            if (loadTextureJobs.ContainsKey(name))
            {
                LoadTextureJob tempJob = loadTextureJobs[name];
                tempJob.AddCallBack(action);
                return;
            }
           
            LoadTextureJob loadJob = new LoadTextureJob(name, action);
            if (downloadRemain < 0)
            {
                downloadRemain = 0;
            }
            if (0 == downloadRemain)
            {
                assetBundleJobQueue.Enqueue(loadJob);
            }
            else
            {
                downloadRemain--;
                loadJob.StartDownLoad();
            }
        }
    }
    
    //加载 字体 - 先尝试从共享图集读取
    public void GetUIFont(string name, System.Action<UIFont> action = null)
    {
        System.Action<UIAtlas> getfuncAtlas = null;
        // While the shared font atlas is unset, it is loaded first and the font request continues
        // from the atlas callback, after the atlas job has cached it or failed.
        if (null == m_fontatlas)
        {
            string atlasname = "atkartfontatlas";
            if (null == getfuncAtlas)
            {
                getfuncAtlas = delegate(UIAtlas atlas)
                {
                    // A failed atlas load sets m_fontatlas to null, so the next GetUIFont tries
                    // the atlas again.
                    m_fontatlas = atlas;
                    SubGetUIFont(ref name, action);
                };
            }
            GetUIAtlas(atlasname, getfuncAtlas);
        }
        else
        {
            SubGetUIFont(ref name, action);
        }
    }

    void SubGetUIFont(ref string name, System.Action<UIFont> action)
    {
        // The cache is checked with the lower-cased name, the in-flight table with the name as
        // passed.
        string fontname = name.ToLower();
        if (fonts.ContainsKey(fontname))
        {
            if (null != action)
            {
                action(fonts[fontname]);
            }
        }
        else
        {
            if (loadFontJobs.ContainsKey(name))
            {
                LoadFontJob tempJob = loadFontJobs[name];
                tempJob.AddCallBack(action);
                return;
            }
            
            LoadFontJob loadJob = new LoadFontJob(name, action);
            if (downloadRemain < 0)
            {
                downloadRemain = 0;
            }
            if (0 == downloadRemain)
            {
                assetBundleJobQueue.Enqueue(loadJob);
            }
            else
            {
                downloadRemain--;
                loadJob.StartDownLoad();
            }
        }

    }

    /// <summary>
    /// Holds a loaded texture stored in textures; texRefCount starts at zero and is not changed in
    /// this class.
    /// </summary>
    public class UITex
    {
        public string name;
        public Texture texture;
        public int texRefCount;

        public UITex(string texName, Texture tex)
        {
            this.name = texName;
            this.texture = tex;
            this.texRefCount = 0;
        }

        /// <summary>
        /// Removes the cache entry, so a later GetUITexture downloads again, then destroys the
        /// texture; the true argument allows destroying an asset.
        /// </summary>
        public void Destroy()
        {
            Singleton<MiracleAtlas>.Instance.textures.Remove(name);
            GameObject.DestroyImmediate(texture, true);
        }
    }

}
