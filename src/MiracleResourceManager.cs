/*
 * Maps logical asset paths to lower-case bundle keys, counts references on bundles and their
 * dependencies, and schedules bundle loading and unloading for the whole game through one lazily
 * created instance. A load first resolves its key with GetAssetBundleFullPath. It then either
 * attaches the callback to a pending task, serves the asset at once from loadedAssetBundles when
 * the bundle and its listed dependencies are present, or creates a task bound to one job per
 * missing bundle. Jobs share two download slots; extra jobs wait in assetBundleJobQueue until
 * JobLoadComplete frees a slot. The dependency, material-dependency and material-property tables,
 * and the two manifest text files used for existence checks, must be loaded before the calls that
 * read them. Bundles are released through reference counts, through a full clear that spares
 * protected bundles and those still needed by pending non-UI tasks, and through a throttled unload
 * queue.
 */
using System;
using System.IO;
using UnityEngine;
using WellFired;
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json;
using ProtoBuf;
using System.Text;

public class MiracleResourceManager
{
	/// <summary>
	/// Only read by UpdateUnloadAssetBundleQueue, which holds back queued unloads while this is
	/// nonzero.
	/// </summary>
	public int asyncJobCount;//异步加载进行中的任务数量
	/// <summary>
	/// Platform folder name used by StreamPath; any platform other than Android or iOS, including
	/// the editor and desktop players, maps to "pc".
	/// </summary>
	public string RuntimePlat
	{
		get
		{
			string platName = "pc";
			if (Application.platform == RuntimePlatform.Android)
			{
				platName = "android";
			}
			else if (Application.platform == RuntimePlatform.IPhonePlayer)
			{
				platName = "ios";
			}
			
			return platName;
		}
	}
	// 获取PersisitentPath
	public string PersistentDataPath
	{
		get
		{
            string path = Application.persistentDataPath;
            if (Application.platform == RuntimePlatform.Android && Application.persistentDataPath != "/storage/emulated/0/Android/data/com.example.game/files")
            {
                path = "/storage/emulated/0/Android/data/com.example.game/files";
            }
			return "file://" + path;
		}
	}

	// 获取StreamingPath
	public string StreamPath
	{
		get{
			return "jar:file://" + Application.dataPath + "!/assets/" + RuntimePlat + "/";

		}
	}
	// 获取PersisitentPath
	public string persistDataPath = Application.persistentDataPath;

    /// <summary>
    /// True only while downloadRemain equals its starting value of 2, which is the state where no
    /// download slot is taken; UpdateUnloadAssetBundleQueue uses it to avoid unloading during
    /// loading.
    /// </summary>
    public bool ISDownloadRemain { get { return downloadRemain == 2; } }
    private Texture cube;
	private Texture mip;
	private Texture noise;
	/// <summary>
	/// On first access with no texture, starts a protected preload; if the bundle is already in
	/// loadedAssetBundles the callback runs before the return and the texture comes back at once,
	/// otherwise this call returns null and the field is filled when the callback fires. Repeated
	/// reads while loading start no second task because PreLoadDontDestroyRes returns early for a
	/// pending path.
	/// </summary>
	public Texture Cube { get{
			if(null == cube)PreLoadDontDestroyRes("arts/shader/effect.cubemap.a", "effect", typeof(Cubemap), MiracleEnumType.TargetType.TEXTURE,
				(x)=>{
					cube = x as Texture;
				});
			return cube; 
		}  set{cube = value;}}
	/// <summary>
	/// Same lazy preload as Cube, but requests the asset as a plain Texture instead of a Cubemap.
	/// </summary>
	public Texture Mip { get{
			if(null == mip)PreLoadDontDestroyRes("arts/shader/speccolorlayer1_mip_0.tga.a", "speccolorlayer1_mip_0", typeof(Texture), MiracleEnumType.TargetType.TEXTURE,
				(x)=>{
					mip = x as Texture;
				});
			return mip; 
		}  set{mip = value;}}
	/// <summary>
	/// Same lazy preload as Mip, for the noise texture bundle.
	/// </summary>
	public Texture Noise { get{
			if (null == noise) PreLoadDontDestroyRes ("resources/texture/textures/noise.png.a", "noise", typeof(Texture), MiracleEnumType.TargetType.TEXTURE, 
				(x) => {
					noise = x as Texture;
				});
			return noise; 
		}  set{noise = value;}}

    private static MiracleResourceManager instance;
    /// <summary>
    /// Lazily creates the single instance on first access; the constructor is private, so this
    /// property is the only way to get one.
    /// </summary>
    public static MiracleResourceManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new MiracleResourceManager();
            }
            return instance;
        }
    }

    // 资源引用关系（key：资源名   value：依赖资源列表，第一个为本身）
    private Dictionary<string, DependenceInfo> dependence = new Dictionary<string, DependenceInfo>();
    /// <summary>
    /// Key is a full bundle path; each value's val list holds the bundle's dependencies and
    /// includes the bundle itself, which is why the loops over it skip entries equal to the key.
    /// LoadDependenceInfo replaces the whole dictionary.
    /// </summary>
    public Dictionary<string, DependenceInfo> Dependence { get { return dependence; } private set { dependence = value; } }

	// 材质筘?=> 依赖资源名?
	private Dictionary<string, string> matdependence = new Dictionary<string, string>();

	// 引用着色器资?
	private Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();

	// 材质属??
	private Dictionary<string, MatInfo> materials = new Dictionary<string, MatInfo>();

	// 加载AssetBundle队列（key：压缩包路径   value：AssetBundle信息?
	public Dictionary<string, LoadedAssetBundle> loadedAssetBundles = new Dictionary<string, LoadedAssetBundle>();
	// 加载AssetBundle队列（key：压缩包路径   value：AssetBundle信息?
    public Dictionary<string, LoadedAssetBundle> loadedUIAssetBundles = new Dictionary<string, LoadedAssetBundle>();

    //正在加載的任務隊列
    private Dictionary<string, LoadAssetBundleTask> loadAssetBundleTasks = new Dictionary<string, LoadAssetBundleTask>();
    //增在加載的job隊列
    private Dictionary<string, LoadAssetBundleJob> loadAssetBundleJob = new Dictionary<string, LoadAssetBundleJob>();

    //路徑映射
    private Dictionary<MiracleEnumType.TargetType, Dictionary<string, string>> pathToFullPath = new Dictionary<MiracleEnumType.TargetType, Dictionary<string, string>>(new FastEnumIntEqualityComparer<MiracleEnumType.TargetType>());

    //一定不能卸載的AB資源
    private HashSet<string> dontDestroyAssetBundles = new HashSet<string>();

    //卸載隊列
	public Queue<LoadedAssetBundle> needUnloadAssetBundleQueue = new Queue<LoadedAssetBundle>();

    //加載隊列
    private Queue<LoadAssetBundleJob> assetBundleJobQueue = new Queue<LoadAssetBundleJob>();

    //當前可以加載的個數
    private int downloadRemain = 2;

    private string savepath = "";
    /// <summary>
    /// Private so that instances come only from Instance.
    /// </summary>
    private MiracleResourceManager()
	{
        savepath = UnityEngine.Application.persistentDataPath;
    }
    /// <summary>
    /// Splitting on both characters turns each CRLF pair into an empty entry between them; the
    /// manifest loops skip empty entries.
    /// </summary>
    private char[] splitletters = new char[] { '\r', '\n' };
    private StringBuilder stringBuilder = new StringBuilder();
    /// <summary>
    /// Filled from bundledata.txt: key is the bundle path, value the number before '&amp;', so a
    /// line "1024&amp;resources/texture/a.png" stores 1024 under "resources/texture/a.png". Read by
    /// IsResExists and IsSceneExits.
    /// </summary>
    public Dictionary<string, long> persistentAssetDict = new Dictionary<string, long>();//
    public Dictionary<string, long> streamAssetDic = new Dictionary<string, long>();//
    private string artsShaderStr = "arts/shader";
    /// <summary>
    /// A missing file leaves the dictionary unchanged, and the dictionary is never cleared, so
    /// later calls merge into it and repeated keys take the last value read. A non-empty line
    /// without '&amp;' throws IndexOutOfRangeException and a non-numeric first field throws
    /// FormatException, stopping the rest of the file.
    /// </summary>
    public void InitBundledData()
    {
		string harddik = "/storage/emulated/0/Android/data/com.example.game/files/";

        if (Application.platform == RuntimePlatform.Android && persistDataPath != harddik)
        {
			persistDataPath = harddik;
        }
        string path = persistDataPath + "/bundledata.txt";

        if (File.Exists(path))
        {
            string data = File.ReadAllText(path);

            string[] datas = data.Split(splitletters);

            for (int i = 0, imax = datas.Length; i < imax; ++i)
            {
                if (!string.IsNullOrEmpty(datas[i]))
                {
                    string[] datainfo = datas[i].Split(new char[] { '&' });
                    if (datainfo != null)
                    {
                        persistentAssetDict[datainfo[1]] = long.Parse(datainfo[0]);
                    }
                }
            }
        }
    }
    //stream中?
    public void InitStreamBundledData()
    {
		string harddik = "/storage/emulated/0/Android/data/com.example.game/files/";

        if (Application.platform == RuntimePlatform.Android && persistDataPath != harddik)
        {
			persistDataPath = harddik;
        }
        string path = persistDataPath + "/streambundledata.txt";
        if(File.Exists(path))
        {
            string data = File.ReadAllText(path);

            string[] datas = data.Split(splitletters);
            for (int i = 0, imax = datas.Length; i < imax; ++i)
            {
                if(!string.IsNullOrEmpty(datas[i]))
                {
                    string[] datainfo = datas[i].Split(new char[] { '&' });
                    if (datainfo != null)
                    {
                        streamAssetDic[datainfo[1]] = long.Parse(datainfo[0]);
                    }
                }
            }
        }
    }
    //預加載一些資源 在登錄前調用
    private void PreLoadDontDestroyRes(string fullpath,string name,Type type, MiracleEnumType.TargetType targetType,Action<UnityEngine.Object> action)
    {
        //已經加載完成的資源
        if (loadedAssetBundles.ContainsKey(fullpath))
        {
            // An already loaded bundle is answered synchronously with its main asset; the name and
            // type arguments are not used on this path.
            action?.Invoke(loadedAssetBundles[fullpath].m_AssetBundle.mainAsset);
            return;
        }

        //正在加載
        if (!loadAssetBundleTasks.ContainsKey(fullpath))
        {
            // Protection is added only when no task is pending, which keeps the bundle out of
            // LoadedAssetBundleClear; if a task already exists for the path nothing is done here
            // and this callback is not attached.
            if(dontDestroyAssetBundles.Contains(fullpath) == false)
            {
                dontDestroyAssetBundles.Add(fullpath);
            }

            // The path is used as given, not passed through GetAssetBundleFullPath, so callers
            // pass the final bundle key; no reference count is taken and no jobs are created for
            // dependencies.
            LoadAssetBundleTask task = new LoadAssetBundleTask(fullpath, name, type, targetType, action, DownLoadTaskType.Task_Common);
            loadAssetBundleTasks.Add(fullpath, task);
	        // Another task may already have a job for this bundle; joining that job avoids the
	        // duplicate-path error logged by CreateLoadAssetBundleJob.
	        if (!loadAssetBundleJob.ContainsKey(fullpath))
	        {
		        CreateLoadAssetBundleJob(fullpath, task);
	        }
	        else
	        {
		        loadAssetBundleJob[fullpath].AddTask(task);
	        }
        }
    }

    public void PreLoadDontDestroyToonTextrue()
    {
        // Both calls pass no callback: they only get the two textures loading and mark their
        // bundles as protected from LoadedAssetBundleClear.
        PreLoadDontDestroyRes("arts/shader/matcap_toon5.tga.a", "matcap_toon5", typeof(Cubemap), MiracleEnumType.TargetType.TEXTURE, null);
        PreLoadDontDestroyRes("arts/shader/matcap_toon.tga.a", "matcap_toon", typeof(Cubemap), MiracleEnumType.TargetType.TEXTURE, null);
    }
	/// <summary>
	/// 加载依赖信息
	/// </summary>
	/// <param name="fileName">Path</param>
	public void LoadDependenceInfo(string fileName)
	{
		// The table is cleared first, so if File.OpenRead throws on a missing file the dependency
		// table stays empty. On success the protobuf result replaces the dictionary object, and a
		// full collection is forced after the large deserialization.
		dependence.Clear();

		using (FileStream fs = File.OpenRead(fileName))
		{
			dependence = Serializer.Deserialize<Dictionary<string, DependenceInfo>>(fs);
		}
        System.GC.Collect();
    }
    /// <summary>
    /// 加载材质球依赖信息
    /// </summary>
    /// <param name="fileName">Path</param>
    public void LoadMatDependences(string fileName)
    {
        // Same clear-then-replace behaviour as LoadDependenceInfo, for the material-to-dependency
        // table.
        matdependence.Clear();
        using (FileStream fs = File.OpenRead(fileName))
        {
            matdependence = Serializer.Deserialize<Dictionary<string, string>>(fs);
        }
        System.GC.Collect();
    }
    /// <summary>
    /// 加载材质球参数信息
    /// </summary>
    /// <param name="fileName">Path</param>
    public void InitMatProperties(string fileName)
	{
        // A missing file is skipped silently and leaves the material table empty.
        materials.Clear();
        if (File.Exists(fileName))
        {
            using (FileStream fs = File.OpenRead(fileName))
            {
                List<SaveMatInfo> infos = Serializer.Deserialize<List<SaveMatInfo>>(fs);
                for (int i = 0, imax = infos.Count; i < imax; ++i)
                {
                    MatInfo info = new MatInfo();
                    info.name = infos[i].name;
                    info.shaderName = infos[i].shaderName;
                    MatInfo.kv kv;
                    foreach (KeyValuePair<string, SaveMatInfo.kv> pro in infos[i].provalue)
                    {
                        kv = new MatInfo.kv();
                        kv.k = pro.Value.valueType;
                        // valueType codes: 1 becomes a Color and 6 a Vector4 from the four stored
                        // floats, 2 and 4 a float, 3 and 5 the stored texture value. For example
                        // "_Color" with type 1 and [1,0,0,1] is stored as Color(1,0,0,1) under
                        // Shader.PropertyToID("_Color").
                        switch (pro.Value.valueType)
                        {
                            case 1:
                                kv.v = new Color(pro.Value.valueVector4[0], pro.Value.valueVector4[1], pro.Value.valueVector4[2], pro.Value.valueVector4[3]);
                                break;
                            case 2:
                                kv.v = pro.Value.valueFloat;
                                break;
                            case 3:
                                kv.v = pro.Value.valueTexture;
                                break;
                            case 4:
                                kv.v = pro.Value.valueFloat;
                                break;
                            case 5:
                                kv.v = pro.Value.valueTexture;
                                break;
                            case 6:
                                kv.v = new Vector4(pro.Value.valueVector4[0], pro.Value.valueVector4[1], pro.Value.valueVector4[2], pro.Value.valueVector4[3]);
                                break;
                        }
                        // Type 0 entries are dropped; other unmatched codes are still added with
                        // kv.v left at its default.
                        if (pro.Value.valueType != 0)
                        {
                            int id = Shader.PropertyToID(pro.Key);
                            info.provalue.Add(id, kv);
                        }

                    }
                    // On a duplicate material name the first entry is kept, and later ones are
                    // logged and discarded.
                    if (materials.ContainsKey(info.name))
                    {
                        DebugUtil.LogError("相同名字材质球:" + info.name + ",必须删除，否则资源会丢失");
                        continue;
                    }
                    materials.Add(info.name, info);

                }
            }
        }
    }
    /// <summary>
    /// 加载材质球参数信息
    /// </summary>
    /// <param name="name">Path</param>
    public MatInfo LoadMatInfo(string name)
    {
        // Returns null for names not loaded by InitMatProperties.
        if (materials.ContainsKey(name))
            return materials[name];
        return null;
    }
    public GameObject Instantiate(GameObject prefab, string rootName)
    {
        // Clones the prefab, then runs the UI manager's script setup and click setup on the clone,
        // in that order, using rootName.
        GameObject obj = (GameObject)GameObject.Instantiate(prefab);
        MiracleUIManager.Instance.UIPrefabInitScript(rootName, obj.transform);
        MiracleUIManager.Instance.UIPrefabInitClickScript(rootName, obj.transform);
        return obj;
    }
	/// <summary>
	/// Unlike LoadAssetBundle this takes no reference counts and checks no dependencies: it looks
	/// in loadedUIAssetBundles, then loadedAssetBundles, and loads only the bundle itself.
	/// </summary>
	public void LoadUIAssetBundle(string path,MiracleEnumType.TargetType targetType,Type type, System.Action<UnityEngine.Object> action)
	{
        string assetName = Path.GetFileName(path);
        path = GetAssetBundleFullPath(path, targetType);
        // A pending task for the same key gets this callback appended, so all waiters are answered
        // by one load.
        if(loadAssetBundleTasks.ContainsKey(path))
        {
            LoadAssetBundleTask task = loadAssetBundleTasks[path];
            task?.AddTaskCompleteAction(action);
            return;
        }
        //直接加载
        jobPathList.Clear();
        LoadedAssetBundle bundle = GetLoadedUIAssetBundle(path,jobPathList);
        if(bundle != null)
        {
            // A record without an AssetBundle is served from its cached asset field.
            if(bundle.m_AssetBundle == null)
            {
                action?.Invoke(bundle.asset);
            }
            else
            {
                // The cast throws InvalidCastException if the main asset is not a GameObject.
                // Otherwise NGUI setup runs on the prefab first, and only its completion callback
                // loads the named asset and passes it on.
                GameObject mainAsset = (GameObject)bundle.m_AssetBundle.mainAsset;
                if (null != mainAsset)
                {
                    MiracleUIManager.Instance.UIPrefabInitNGUI(assetName, mainAsset.transform, () =>
                    {
                        action?.Invoke(bundle.m_AssetBundle.Load(assetName, type));
                    });
                }
                else
                {
                    Debug.LogError("init ngui fail: " + path);
                }
            }

        }else //分配下载队列
        {
            // GetLoadedUIAssetBundle adds only the bundle itself, so JobCount here is 1.
            LoadAssetBundleTask task = CreateLoadAssetBundleTask(path, assetName, type, targetType, action, DownLoadTaskType.Task_UI);
            task.JobCount = jobPathList.Count;
            //对任务队列进行统计，将job与任务绑定上
            for (int i = 0; i < jobPathList.Count; ++i)
            {
                if(loadAssetBundleJob.ContainsKey(jobPathList[i]))// job已经创建
                {
                    LoadAssetBundleJob job = loadAssetBundleJob[jobPathList[i]];
                    job?.AddTask(task);
                }else // job 未创建
                {
                    CreateLoadAssetBundleJob(jobPathList[i], task, DownLoadTaskType.Task_UI);
                }
            }
            // Registered after job creation so later requests for this key attach to the task
            // instead of starting another load.
            loadAssetBundleTasks.Add(path, task);
        }
    }

    /// <summary>
    /// Results are cached per type under the path as given, so repeated lookups skip string
    /// building; differently cased inputs get separate cache entries but the same lower-cased
    /// result.
    /// </summary>
    public string GetAssetBundleFullPath(string path, MiracleEnumType.TargetType type)
    {
        if (pathToFullPath.ContainsKey(type))
        {
            if (pathToFullPath[type].ContainsKey(path))
            {
                return pathToFullPath[type][path];
            }
            
        }else
        {
            pathToFullPath.Add(type, new Dictionary<string, string>());
        }

        // Reuses the shared StringBuilder, so this method must not be re-entered while a key is
        // being built.
        stringBuilder.Remove(0, stringBuilder.Length);
        switch (type)
        {
            case MiracleEnumType.TargetType.ACTION:
            case MiracleEnumType.TargetType.CutSence:
                break;
            default:
                if(type != MiracleEnumType.TargetType.CutSenceAnimator)
                    stringBuilder.Append("Resources/");
                break;
        }

        // Adds a per-type folder and suffix; for example TEXTURE with "Icon/A" gives
        // "resources/texture/icon/a" plus the lower-cased png suffix, while ACTION with "Run"
        // gives "animator/run" plus the anim suffix with no prefix.
        switch (type)
        {
            case MiracleEnumType.TargetType.NONE:
                stringBuilder.Append(path);
                break;
            case MiracleEnumType.TargetType.UI:
                stringBuilder.Append("UI/");
                stringBuilder.Append(path);
                stringBuilder.Append(Singleton<ToolHelper>.Instance.prebSufix);
                break;
            case MiracleEnumType.TargetType.CHAT:
                stringBuilder.Append("CHAT/");
                stringBuilder.Append(path);
                stringBuilder.Append(Singleton<ToolHelper>.Instance.prebSufix);
                break;
            case MiracleEnumType.TargetType.CELL:
                stringBuilder.Append("CELL/");
                stringBuilder.Append(path);
                stringBuilder.Append(Singleton<ToolHelper>.Instance.prebSufix);
                break;
            case MiracleEnumType.TargetType.Movie:
                stringBuilder.Append("MobileMovieTexture/");
                stringBuilder.Append(path);
                stringBuilder.Append(Singleton<ToolHelper>.Instance.prebSufix);
                break;
            case MiracleEnumType.TargetType.SBMonster:
                stringBuilder.Append("Model/Monster_J/");
                stringBuilder.Append(path);
                stringBuilder.Append(Singleton<ToolHelper>.Instance.prebSufix);
                break;
            case MiracleEnumType.TargetType.MONSTER:
                stringBuilder.Append("Model/Monster/");
                stringBuilder.Append(path);
                stringBuilder.Append(Singleton<ToolHelper>.Instance.prebSufix);
                break;
            case MiracleEnumType.TargetType.ROLE:
                stringBuilder.Append("Model/Role/");
                stringBuilder.Append(path);
                stringBuilder.Append(Singleton<ToolHelper>.Instance.prebSufix);
                break;
            case MiracleEnumType.TargetType.SUMMON:
                stringBuilder.Append("Model/Summon/");
                stringBuilder.Append(path);
                stringBuilder.Append(Singleton<ToolHelper>.Instance.prebSufix);
                break;
            case MiracleEnumType.TargetType.FX:
                stringBuilder.Append("Fx/");
                stringBuilder.Append(path);
                stringBuilder.Append(Singleton<ToolHelper>.Instance.prebSufix);
                break;
            case MiracleEnumType.TargetType.NPC:
                stringBuilder.Append("Model/Npc/");
                stringBuilder.Append(path);
                stringBuilder.Append(Singleton<ToolHelper>.Instance.prebSufix);
                break;
            case MiracleEnumType.TargetType.Item:
                stringBuilder.Append("Model/Item/");
                stringBuilder.Append(path);
                stringBuilder.Append(Singleton<ToolHelper>.Instance.prebSufix);
                break;
            case MiracleEnumType.TargetType.CHAR:
                stringBuilder.Append("Char/");
                stringBuilder.Append(path);
                stringBuilder.Append(Singleton<ToolHelper>.Instance.prebSufix);
                break;
            case MiracleEnumType.TargetType.ACTION:
                stringBuilder.Append("Animator/");
                stringBuilder.Append(path);
                stringBuilder.Append(Singleton<ToolHelper>.Instance.animSufix);
                break;
            case MiracleEnumType.TargetType.TEXTURE:
                stringBuilder.Append("Texture/");
                stringBuilder.Append(path);
                stringBuilder.Append(Singleton<ToolHelper>.Instance.pngSufix);
                break;
            case MiracleEnumType.TargetType.WING:
                stringBuilder.Append("Wing/");
                stringBuilder.Append(path);
                stringBuilder.Append(Singleton<ToolHelper>.Instance.prebSufix);
                break;
            case MiracleEnumType.TargetType.WEAPON:
                stringBuilder.Append("Weapon/");
                stringBuilder.Append(path);
                stringBuilder.Append(Singleton<ToolHelper>.Instance.prebSufix);
                break;
            case MiracleEnumType.TargetType.MATERIAL:
                stringBuilder.Append("Material/");
                stringBuilder.Append(path);
                stringBuilder.Append(Singleton<ToolHelper>.Instance.matSufix);
                break;
            case MiracleEnumType.TargetType.Pet:
                stringBuilder.Append("Model/Pet/");
                stringBuilder.Append(path);
                stringBuilder.Append(Singleton<ToolHelper>.Instance.prebSufix);
                break;
            case MiracleEnumType.TargetType.Animator:
                stringBuilder.Append("Animator/");
                stringBuilder.Append(path);
                stringBuilder.Append(Singleton<ToolHelper>.Instance.animSufix);
                break;
            case MiracleEnumType.TargetType.CutSence:
                stringBuilder.Append("Cutscene/");
                stringBuilder.Append(path);
                stringBuilder.Append(Singleton<ToolHelper>.Instance.prebSufix);
                break;
            case MiracleEnumType.TargetType.CutSenceAnimator:
                stringBuilder.Append("Cutscene/");
                stringBuilder.Append(path);
                stringBuilder.Append(Singleton<ToolHelper>.Instance.animSufix);
                break;
            case MiracleEnumType.TargetType.CutSenceFx:
                stringBuilder.Append("Fx/cutscene/");
                stringBuilder.Append(path);
                stringBuilder.Append(Singleton<ToolHelper>.Instance.prebSufix);
                break;
            case MiracleEnumType.TargetType.Horse:
                stringBuilder.Append("Model/Pet/");
                stringBuilder.Append(path);
                stringBuilder.Append(Singleton<ToolHelper>.Instance.prebSufix);
                break;
            case MiracleEnumType.TargetType.Transformer:
                stringBuilder.Append("Transformers/");
                stringBuilder.Append(path);
                stringBuilder.Append(Singleton<ToolHelper>.Instance.prebSufix);
                break;
        }

        // Add cannot hit a duplicate key because a cached path returned early above.
        pathToFullPath[type].Add(path,stringBuilder.ToString().ToLower());
        return pathToFullPath[type][path];
    }
	//移除资源
    //isUnloadDepend 是否卸载依赖项
	public void RemoveLoadAssetBundle(string path, MiracleEnumType.TargetType targetType,bool isUnloadDepend = false)
	{
        // Unload(true) also destroys objects loaded from the bundle, and the record is dropped
        // before counts are reduced; dependencies are unloaded only when isUnloadDepend is set and
        // their count falls below 1.
        path = GetAssetBundleFullPath(path, targetType);
        if (loadedAssetBundles.ContainsKey(path))
		{
			if (loadedAssetBundles[path].m_AssetBundle != null)
			{
				loadedAssetBundles[path].m_AssetBundle.Unload(true);
			}
			loadedAssetBundles.Remove(path);
		}
        ProcessRemoveABReferenced(path,isUnloadDepend);
    }
    /// <summary>
    /// 1:移除本体ab引用计数
    /// 2：减少依赖项的ab引用计数
    /// 3：卸载依赖项，必须要保证依赖项不是主角等常驻资源
    /// </summary>
    /// <param name="path">路径</param>
    /// <param name="isUnloadDepend">是否卸载依赖项</param>
    private void ProcessRemoveABReferenced(string path, bool isUnloadDepend)
    {
        //移除本身的引用计数
        if (_abReferencedDic.ContainsKey(path))
        {
            // Entries are removed once below 1, so an absent key means zero; an untracked path is
            // left alone.
            --_abReferencedDic[path];

            if (_abReferencedDic[path] < 1)
            {
                _abReferencedDic.Remove(path);
            }
        }
        //移除依赖的引用计数
        DependenceInfo dependeces = null;
        if (dependence.TryGetValue(path, out dependeces))
        {
            List<string> dependenceNames = dependeces.val;
            for (int i = 0; i < dependenceNames.Count; i++)
            {
                string abName = dependenceNames[i];
                // The bundle's own entry was already decremented above, so it is skipped in its
                // dependency list.
                if (abName == path)
                    continue;
                if (_abReferencedDic.ContainsKey(abName))
                {
                    --_abReferencedDic[abName];

                    DebugUtil.LogWarning("<color=blue>" + abName + "引用-1       总数  :  " + _abReferencedDic[abName] + "</color>");

                    //尝试释放ab资源
                    if (_abReferencedDic[abName] < 1)
                    {
                        // A dependency is unloaded only when asked for, when it is loaded, and
                        // when its path contains "arts/shader" nowhere; shader bundles keep their
                        // data.
                        if (isUnloadDepend && loadedAssetBundles.ContainsKey(abName))
                        {
                            LoadedAssetBundle bundle = loadedAssetBundles[abName];
                            // A null record skips the count removal below, leaving a zero entry in
                            // the count table.
                            if (bundle == null)
                                continue;
                            if ((bundle.m_AssetBundle != null) && (abName.IndexOf(artsShaderStr) < 0))
                            {
                                DebugUtil.LogWarning("<color=green>卸载  :  " + abName + "</color>");
                                bundle.m_AssetBundle.Unload(true);
                                loadedAssetBundles.Remove(abName);
                            }
                        }
                        // The count entry is removed even when the bundle stays loaded, so the
                        // next LoadAssetBundle for it starts again at 1.
                        _abReferencedDic.Remove(abName);
                    }

                }
            }
        }
    }


    public int GetAbReferenced(string path ,MiracleEnumType.TargetType targetType)
    {
        string fileName = Path.GetFileName(path);
        // Resolves the full key and reads its count; untracked keys report 0.
        path = GetAssetBundleFullPath(path, targetType);
        if (this._abReferencedDic.ContainsKey(path))
        {
            return this._abReferencedDic[path];
        }

        return 0;
    }

    public void RemoveABReferenced(string path, MiracleEnumType.TargetType targetType, bool isUnloadDepend)
    {
        string fileName = Path.GetFileName(path);
        // Drops reference counts for the bundle and its dependencies without unloading the bundle
        // itself; dependencies unload only under the same rules as RemoveLoadAssetBundle.
        path = GetAssetBundleFullPath(path, targetType);
        ProcessRemoveABReferenced(path, isUnloadDepend);
    }
	public void UnloadLoadAssetBundleChildrenBundle(string path, MiracleEnumType.TargetType targetType)
	{
		// For each loaded entry of the dependency list, the bundle itself included, caches the
		// main asset in asset and calls Unload(false), which frees bundle data while keeping
		// loaded objects alive; records stay in loadedAssetBundles.
		path = GetAssetBundleFullPath(path,targetType);
		if(dependence.ContainsKey(path))
		{
			DependenceInfo info = dependence[path];
			List<string> childrens = info.val;
			for(int i = 0; i<childrens.Count;++i)
			{
				if(loadedAssetBundles.ContainsKey(childrens[i]))
				{
					bool isskip = true;
					// Character-by-character prefix test against "arts/shader"; it indexes each
					// child path up to that length, so it expects every child path to be at least
					// that long.
					for(int n = 0; n < artsShaderStr.Length; ++n)
					{
						if(childrens[i][n] != artsShaderStr[n])
						{
							isskip = false;
							break;
						}
					}
					if(null == loadedAssetBundles[childrens[i]])
						continue;
					if(loadedAssetBundles[childrens[i]].m_AssetBundle != null && !isskip)
					{
						loadedAssetBundles[childrens[i]].asset = loadedAssetBundles[childrens[i]].m_AssetBundle.mainAsset;
						loadedAssetBundles[childrens[i]].m_AssetBundle.Unload(false);
					}
				}
			}
		}
	}
	//判断资源是否存在
	public bool IsResExists(string filePath, MiracleEnumType.TargetType targetType, Type type)
	{
        // If the persistent manifest lists the key, the answer is whether the file exists under
        // persistDataPath, for example persistDataPath + "/resources/texture/a.png". Otherwise it
        // is true only when the stream manifest lists it, with no file check.
        string fileName = Path.GetFileName(filePath);
        string tmpPath = GetAssetBundleFullPath(filePath, targetType);
        string path = tmpPath;
		if(Instance.persistentAssetDict.ContainsKey(tmpPath.ToLower()))
		{
			path = Instance.persistDataPath + "/" +  tmpPath.ToLower();
		}else
		{
			if(streamAssetDic.ContainsKey(tmpPath.ToLower()))
			{
				return true;
			}
			return false;
		}
		if(File.Exists(path))
        {
            return true;
        }
        return false;
    }

    //该资源是否可用 不检查bundle中是否有这个图片
	//场景资源检测专用函数，该函数只检测本机下有无资源用以临时替换大地图地表图片
	public bool IsSceneExits(string sceneName)
	{
		// Turns "Map01" into "map01.unity.a" and checks only the two manifests, never the disk.
		sceneName = sceneName.ToLower ();
		sceneName += ".unity.a";
		//获取该文件的文件列表
        if (persistentAssetDict.ContainsKey(sceneName))
        {
            return true;
        }

        //stream中
		if (streamAssetDic.ContainsKey(sceneName))
        {
            return true;
        }

        return false;
    }

	/// <summary>
	/// Counts are raised for the bundle and each listed dependency on every call, whether it is
	/// answered at once, joins a pending task or starts a load, so each call needs one matching
	/// removal. For a bundle A whose list is [A, B], two calls leave A at 2 and B at 2.
	/// </summary>
	public void LoadAssetBundle(string path, MiracleEnumType.TargetType targetType, Type type, Action<UnityEngine.Object> action)
	{
        string assetName = Path.GetFileName(path);
        path = GetAssetBundleFullPath(path, targetType);

        if (_abReferencedDic.ContainsKey(path))
        {
            ++_abReferencedDic[path];
        }else
        {
            _abReferencedDic.Add(path, 1);
        }
        DebugUtil.LogWarning("<color=white>" + path + "引用+1   总引用数 :  " + _abReferencedDic[path] + "</color>");

        DependenceInfo il = null;
        if(dependence.TryGetValue(path, out il))
        {
            List<string> dependencesNames = il.val;
            for (int j = 0; j < dependencesNames.Count; ++j)
            {
                if (dependencesNames[j] == path)
                    continue;
                if (_abReferencedDic.ContainsKey(dependencesNames[j]))
                {
                    ++_abReferencedDic[dependencesNames[j]];
                }
                else
                {
                    _abReferencedDic.Add(dependencesNames[j], 1);
                }     
                DebugUtil.LogWarning("<color=white>" + dependencesNames[j] + "引用+1   总引用数 :  " + _abReferencedDic[dependencesNames[j]]+"</color>");
            }
        }

        // A pending task gets the callback appended; the counts above are still kept.
        if (loadAssetBundleTasks.ContainsKey(path))
        {
            LoadAssetBundleTask task = loadAssetBundleTasks[path];
            task?.AddTaskCompleteAction(action);
            return;
        }
        //直接加载,基本只有加载地图会走这个分支,遮罩这里还不是很确定
        jobPathList.Clear();
        LoadedAssetBundle bundle = GetLoadedAssetBundle(path,jobPathList);
        if (bundle != null)
        {
            // With a null callback nothing is loaded from the bundle; a record without an
            // AssetBundle hands over its cached asset, otherwise the named asset is loaded with
            // the requested type.
            if (action != null)
            {
	            if (bundle.m_AssetBundle == null)
	            {
		            action(bundle.asset);
	            }
				else
	            {
		            action(bundle.m_AssetBundle.Load(assetName, type));
	            }
            }

        }
        else //分配下载队列
        {
            // JobCount records how many jobs the task is bound to; a missing bundle already
            // downloading for another task shares that job instead of creating a second one.
            LoadAssetBundleTask task = CreateLoadAssetBundleTask(path, assetName, type, targetType, action);
            task.JobCount = jobPathList.Count;
            //对任务队列进行统计，将job与任务绑定上
            for (int i = 0; i < jobPathList.Count; ++i)
            {
                if(loadAssetBundleJob.ContainsKey(jobPathList[i]))// job已经创建
                {
                    LoadAssetBundleJob job = loadAssetBundleJob[jobPathList[i]];
                    job?.AddTask(task);
                }else // job 未创建
                {
                    CreateLoadAssetBundleJob(jobPathList[i], task);
                }
            }

            loadAssetBundleTasks.Add(path, task);
        }


    }

	internal LoadAssetBundleTask CreateLoadAssetBundleTask(string path, string assetName, Type type, MiracleEnumType.TargetType targetType, Action<UnityEngine.Object> action, DownLoadTaskType taskType = DownLoadTaskType.Task_Common)
    {
        // Only constructs the task; callers register it in loadAssetBundleTasks themselves.
        LoadAssetBundleTask task = new LoadAssetBundleTask(path, assetName, type, targetType, action,taskType);
        return task;
    }


    internal LoadAssetBundleJob CreateLoadAssetBundleJob(string url, LoadAssetBundleTask task, DownLoadTaskType type = DownLoadTaskType.Task_Common)
    {
        // Registers the job under its URL and asks for a slot at once. On a duplicate URL the
        // error is logged and the new job is still requested but not registered, so
        // JobLoadComplete's removal by path acts on the first entry.
        LoadAssetBundleJob job = new LoadAssetBundleJob(url,task, type);
        
        if (!loadAssetBundleJob.ContainsKey(url))
        {
            loadAssetBundleJob.Add(url, job);
        }else
        {
            //这种情况不应该出现，看看这里出现的原因
            DebugUtil.LogError("Contain Same path job ,path = " + url);
        }

        RequestLoadBundle(job);
        return job;
    }
    /// <summary>
    /// Two slots to start: with three requests the first two start (2 to 1 to 0) and the third
    /// waits; when one finishes JobLoadComplete raises the count to 1 and starts the waiting job,
    /// bringing it back to 0.
    /// </summary>
    public void RequestLoadBundle(LoadAssetBundleJob job)
    {
        //防止擦除ISDownloadRemain的BUG
        if(downloadRemain < 0)
        {
            downloadRemain = 0;
        }

        if (downloadRemain == 0)
        {
            assetBundleJobQueue.Enqueue(job);
            return;
        }else
        {
            --downloadRemain;
            job.StartDownLoad();
        }
    }

    public void JobLoadComplete(LoadAssetBundleJob job)
    {
        // Must be called once for each job that started, to free its slot; only one queued job is
        // started per completion, in first-in first-out order.
        ++downloadRemain;
        loadAssetBundleJob.Remove(job.path);
        if(assetBundleJobQueue.Count > 0)
        {
            LoadAssetBundleJob requestJob = assetBundleJobQueue.Dequeue();
            RequestLoadBundle(requestJob);
        }

    }

    public void TaskLoadComplete(LoadAssetBundleTask task)
    {
        // After this, requests for the path no longer attach to the task and go through the
        // loaded-bundle checks instead.
        loadAssetBundleTasks.Remove(task.FullPath);
    }

    /// <summary>
    /// Scratch list filled by GetLoadedAssetBundle and GetLoadedUIAssetBundle; its contents are
    /// valid only until the next load call clears it.
    /// </summary>
    private List<string> jobPathList = new List<string>();
    /// <summary>
    /// Reference count per full bundle key; keys are removed when the count falls below 1.
    /// </summary>
    private Dictionary<string, int> _abReferencedDic = new Dictionary<string, int>();
    /// <summary>
    /// Protects the bundle and its direct dependencies from LoadedAssetBundleClear. If the path is
    /// already protected its dependencies are not visited again, and dependencies of dependencies
    /// are never added.
    /// </summary>
    public void GetAllNeedAssetBundlePath(string path)
    {
        if(dontDestroyAssetBundles.Contains(path) == false)
        { 
            dontDestroyAssetBundles.Add(path);

            DependenceInfo info;

            if(dependence.TryGetValue(path, out info))
            {
                List<string> names = info.val;
                for(int i = 0; i < names.Count; ++i)
                {
                    if(dontDestroyAssetBundles.Contains(names[i]) == false)
                    {
                        dontDestroyAssetBundles.Add(names[i]);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns the bundle only if it and every listed dependency are in loadedAssetBundles; one
    /// level of dependencies is checked. With A loaded, list [A, B] and B missing, it returns null
    /// and appends B. A null list skips collecting.
    /// </summary>
    public LoadedAssetBundle GetLoadedAssetBundle(string path,List<string> jobPathList)
	{
		LoadedAssetBundle bundle = null;
		loadedAssetBundles.TryGetValue(path, out bundle);
        if (bundle == null && jobPathList != null)
        {
            jobPathList.Add(path);
        }

        DependenceInfo il = null;
        if (dependence.TryGetValue(path, out il))
        {
            List<string> children = il.val;
            for (int j = 0; j < children.Count; ++j)
            {
                LoadedAssetBundle child = null;
                loadedAssetBundles.TryGetValue(children[j], out child);

                if (child == null)
                {
                    bundle = null;
                    if(jobPathList != null)
                    {
                        jobPathList.Add(children[j]);
                    }
                }
            }
		}
		return bundle;
	}
    /// <summary>
    /// Checks the UI table first, then the main table, with no dependency check; only the path
    /// itself is added to the list when missing from both.
    /// </summary>
    public LoadedAssetBundle GetLoadedUIAssetBundle(string path, List<string> jobPathList)
    {
        LoadedAssetBundle bundle = null;
        loadedUIAssetBundles.TryGetValue(path, out bundle);
        if (bundle == null)
        {
            loadedAssetBundles.TryGetValue(path, out bundle);
            if (bundle == null && jobPathList != null)
            {
                jobPathList.Add(path);
            }
        }
        return bundle;
    }

    public Shader LoadShader(string name)
	{
		// Shader.Find returns null when no shader has that name.
		Shader shader = Shader.Find(name);
		return shader;
	}

    //清除内存数据
	public void LoadedAssetBundleClear()
	{
        // Works on a copy so that keys added for pending tasks do not become permanently
        // protected.
        HashSet<string> dstXd = new HashSet<string>(dontDestroyAssetBundles);
        //这里不能直接删除，会有协罗在加载，会导致索引错误
        foreach (var kv in loadAssetBundleTasks)
        {
            if (kv.Value.type == DownLoadTaskType.Task_UI)//如果任务是ui的任务，不清
                continue;
            if (!dstXd.Contains(kv.Key))
            {
                dstXd.Add(kv.Key);
            }
            if(dependence.ContainsKey(kv.Key))
            {
                DependenceInfo info = dependence[kv.Key];
                List<string> names = info.val;
                for(int i = 0; i < names.Count; ++i)
                {
                    if(!dstXd.Contains(names[i]))
                    {
                        dstXd.Add(names[i]);
                    }
                }
            }
        }
		// Keys are collected first because removing from a Dictionary while enumerating it throws
		// InvalidOperationException.
		List<string> unloadList = new List<string> ();
		foreach (var kv in loadedAssetBundles) {
            if (dstXd.Contains(kv.Key))
            {
                continue;
            }
            unloadList.Add(kv.Key);
		}
		for (int i = 0; i < unloadList.Count; ++i) {
			// Unload(false) keeps objects already loaded. The count is decremented once rather
			// than cleared, so a bundle counted twice keeps a count of 1 after its record is
			// removed.
			if(null != loadedAssetBundles[unloadList[i]].m_AssetBundle)
				loadedAssetBundles [unloadList [i]].m_AssetBundle.Unload (false);
			loadedAssetBundles.Remove (unloadList [i]);
            if (_abReferencedDic.ContainsKey(unloadList[i]))
            {
                --_abReferencedDic[unloadList[i]];
                if (_abReferencedDic[unloadList[i]] < 1)
                {
                    _abReferencedDic.Remove(unloadList[i]);
                }
            }
        }
        System.GC.Collect();
    }
    //添加停止卸载ab包的时间
    private float unloadBundleInternalTime;
    public void UpdateUnloadAssetBundleQueue()
    {
        // Runs only while both download slots are free and the atlas manager reports idle, and it
        // counts down by Time.deltaTime, so its pace follows how often it is called.
        if (!ISDownloadRemain || !Singleton<MiracleAtlas>.Instance.isIdle)//加载忙的时候不要卸载资源
            return;
        unloadBundleInternalTime -= Time.deltaTime;
        if (this.needUnloadAssetBundleQueue.Count > 0 && unloadBundleInternalTime < 0 && asyncJobCount == 0)
        {
            // At most one entry is dequeued per call; an entry lacking either its AssetBundle or
            // its cached asset is dropped without an unload.
            LoadedAssetBundle invalidAB = needUnloadAssetBundleQueue.Dequeue();
            if (invalidAB != null && invalidAB.m_AssetBundle != null && invalidAB.asset != null)
            {
                invalidAB.m_AssetBundle.Unload(false);
                //表示刚刚卸载了一个
                unloadBundleInternalTime = 0;
            }
        }
    }
    
    /// <summary>
    /// 当前资源是否已经加载过
    /// </summary>
    public bool IsAssetsLoaded(string path, MiracleEnumType.TargetType t)
    {
        // True only while a load task for the key is pending; once TaskLoadComplete removes it, a
        // fully loaded bundle reports false.
        path = GetAssetBundleFullPath(path, t);
        return loadAssetBundleTasks.ContainsKey(path);
    }
}
