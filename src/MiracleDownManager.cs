/*
 * Runs the startup update before the game proper loads. After a splash fade, it copies config
 * files out of the installed package when that package is newer than the recorded local version,
 * and may download and unpack a zip listed in zipurl.txt. It then reads a version file from the
 * CDN and chooses one of three paths: load the game, update resources, or ask for a new client. An
 * update compares the server bundle list with the package, persistent, journal and zip lists,
 * downloads the changed bundles three at a time, writes bundledata.txt and currentVersion.txt, and
 * attaches AssemblyLoader. Update draws progress from flags that the coroutines set, and native
 * Android code answers through Java2Unity_Memory and GetSDkMsg.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using System.Text;
using System.Net;
using System.Net.NetworkInformation;

///此脚本目的。
///1.下载服务器资源。包括配置表，资源文件
///2.优先加载服务器资源，服务器资源加载不成功加载本地资源
public class MiracleDownManager : MonoBehaviour {

	/// <summary>
	/// Version number built into this client, in "major.minor.patch" form. DetectIsNewStreamData,
	/// DetectNewVersion and LocalVersionIsHigh each parse its parts with long.Parse, so all three
	/// parts must be numeric. It is also written to currentVersion.txt when package configs are
	/// copied for a newer package.
	/// </summary>
	public static string initversion = "1.0.0";

    /// <summary>
    /// The CDN folder of the resources (the scene's value), the platform's folder below it
    /// </summary>
    public string cdnRoot = "http://192.168.1.245:8888/ftp/";

	public static string UnZipFileName = string.Empty;

	/// <summary>
	/// 当前版本号
	/// </summary>
	public static string versionNumber;

    /// <summary>
    /// 下载前安装包内的Table
    /// </summary>
    public Dictionary<string, BundleDataInfo> streamBundleData = new Dictionary<string, BundleDataInfo>();

    /// <summary>
    /// 下载完成写到PersisLocalBundle的Table
    /// </summary>
    public Dictionary<string, BundleDataInfo> presistenData = new Dictionary<string, BundleDataInfo>();

    //表Table服务器上数据列表
    public Dictionary<string, BundleDataInfo> serverBundleData = new Dictionary<string, BundleDataInfo>();

    /// <summary>
    /// One cached instance that every timeout-polling loop yields each frame, so the loops do not
    /// create a new yield object per frame.
    /// </summary>
    WaitForEndOfFrame m_endFrame = new WaitForEndOfFrame();

    /// <summary>
    /// Base URLs that DownServer2Persisten and OnDownServerBundleListData try in order, moving to
    /// the next entry after an error or timeout. StartDownConfig fills it from RemotePath,
    /// RemotePathTwo and RemotePathThree, and all three currently build the same string from
    /// cdnRoot.
    /// </summary>
    List<String> RemotePathList = new List<String>();

    /// <summary>
    /// 除了playerpref保存路径，其他存储文件的路径
    /// </summary>
    private string savepath = "";

    /// <summary>
    /// 默认的目录
    /// </summary>
    private string PERSISTENTDATAPATH = "";

    //安装包内的Table路径
    private string streamBundleDataInpersistent = "";

    //读取包内下载路径
    private string streamBundleDataUrl = "";

    /// <summary>
    /// Full path of bundledata.txt under savepath. It is the merged bundle index that DownResource
    /// writes after a fully successful update, and CheckResourcesFileList reads it back into
    /// presistenData.
    /// </summary>
    private string persistentBundleDataUrl = "";

    /// <summary>
    /// Set by ParseZipUrl to the zip's folder URL plus "/zipBundleData.txt". It stays empty until
    /// then, and DownLoadZipBundleData does nothing while it is empty.
    /// </summary>
    private string zipBundleDataUrl = "";

    /// <summary>
    /// Folder URLs taken from zipurl.txt lines, without duplicates. DownLoadZipFile hands them to
    /// MyHttpDownLoad as the places to fetch the zip from.
    /// </summary>
    private List<string> urlPath = new List<string>();

    private string zipFileUrl= "";

    /// <summary>
    /// Number of seconds a request may go without any change in progress before a polling loop
    /// drops that URL. Any change in progress restarts the clock, so a slow transfer that keeps
    /// moving never times out.
    /// </summary>
    private float timeout = 20.0f;//设置20秒超时时间

    /// <summary>
    /// Splitting on both CR and LF turns every CRLF line ending into an extra empty entry, which
    /// each parser skips with an IsNullOrEmpty check.
    /// </summary>
    private char[] splitletters = { '\r', '\n' };

    private string connectpath = "";

    /// <summary>
    /// Requests currently in flight. The progress routines in Update add each non-null entry's
    /// progress multiplied by bytesDownloaded to the running total.
    /// </summary>
    private List<WWW> cdnbundles = new List<WWW>();

    //文字显示
    private string text0 = "Chào mừng đến với MU Strongest";
    private string text1 = "Đang tải tài nguyên (Không tốn lưu lượng)...";
    private string text2 = "Tải phiên bản thất bại, hãy kiểm tra đường truyền";
    private string text3 = "Đang giải nén...";
    /// <summary>
    /// Format string for the download tips panel: {0} is the megabytes already downloaded and {1}
    /// the total, both filled in by UpdateDownServerBundleProcess and ClickDownCdnFile.
    /// </summary>
    private string text4 = "Đang tải: {0}M / {1}M";
    private string text5 = "Kiểm tra phiên bản...";
    /// <summary>
    /// Confirmation prompt shown on a mobile data connection. ShowCdnDetail fills {0} with the
    /// total update size in megabytes.
    /// </summary>
    private string text6 = "Nội dung cập nhật lần này là {0} M, bắt đầu tải?";
    private string text7 = "Chưa tìm thấy file để tải, hệ thống bị lỗi";
    private string text8 = "Kiểm tra cần cập nhật...";
    private string text9 = "Phiên bản quá cũ, hãy thoát và tải bản cập nhật mới nhất";

    /// <summary>
    /// Error text shown together with the retry button after a failed version fetch, a failed list
    /// fetch or a failed bundle download.
    /// </summary>
    private string wwwErrorTipStr = "Tải thất bại, hãy kiểm tra đường truyền hoặc thử lại";
    private string wwwCountOutString = "Cập nhật thất bại, hãy thoát khỏi game";
    private string sceneInitStr = "Đang khởi tạo, hãy đợi giây lát...";
    /// <summary>
    /// Appended to a file name when that file could not be loaded, both on the status label and in
    /// the config-copy error list.
    /// </summary>
    private string strError0 = "Tải thất bại";

    /// <summary>
    /// Shown when native SDK initialisation reported failure, which stops the zip download from
    /// starting.
    /// </summary>
    private string text15 = "Chờ hệ thống phản hồi...";
    private string text16 = "Không gian lưu trữ không đủ, hãy kiểm tra";
    private string text17 = "Mạng bị lỗi, hãy kiểm tra đường truyền";
    /// <summary>
    /// Zip progress format: {0} is the whole percent, {1} the downloaded megabytes and {2} the
    /// total megabytes, as reported by MyHttpDownLoad.
    /// </summary>
    private string text18 = "Tải tài nguyên: {0}%  ({1}M/{2}M)";
    private string text19 = "Đã giải nén tài nguyên, đang khởi tạo...";

    /// <summary>
    /// 下载失败记录
    /// </summary>
    private Dictionary<string, int> m_wwwIsErrorDict = new Dictionary<string, int>();
    /// <summary>
    /// First error text recorded for each file name. It is removed when that file later downloads
    /// successfully, written to the log in ShowErrorTips when the test object is active, and listed
    /// by ShowReTryDown.
    /// </summary>
    private Dictionary<string, string> m_wwwCdnError = new Dictionary<string, string>();

    /// <summary>
    /// Starts as true, so the flow is not held up if no SDK message ever arrives. GetSDkMsg sets it
    /// to false on InitFail, which holds DownServerVisionCoroutine's wait loop until a later
    /// InitSucess arrives.
    /// </summary>
    private bool SDKInitSuccess = true;

    #region 热更新下载相关数据
    /// <summary>
    /// 需要更新的列表
    /// </summary>
    private Dictionary<string, BundleDataInfo> needUpdateBundleInfoDict = new Dictionary<string, BundleDataInfo>();
    /// <summary>
    /// 读hadDownload.txt数据
    /// </summary>
    private Dictionary<string, BundleDataInfo> hadDownBundleDict = new Dictionary<string, BundleDataInfo>();
    /// <summary>
    /// split.txt
    /// </summary>
    private Dictionary<string, BundleDataInfo> splitBundleDict = new Dictionary<string, BundleDataInfo>();

    /// <summary>
    /// 每一个下载资源Label点读取进度
    /// </summary>
    private Dictionary<string, int> needUpdateDict = new Dictionary<string, int>();
    /// <summary>
    /// bundledata 的存储数据
    /// </summary>
    private StringBuilder sbPersistentBundle = new StringBuilder();
    /// <summary>
    /// 更新完一个bundle的数据
    /// </summary>
    private StringBuilder sbHadUpdateBundle = new StringBuilder();
    /// <summary>
    /// 需要更新,一个下载完成的bundle
    /// </summary>
    private List<string> hasDownList = new List<string>();
    #endregion

    /// <summary>
    /// Journal of bundles finished in the current run. The whole file is rewritten after each
    /// download, FillUpdateData reads it to skip work an interrupted run already did, and it is
    /// deleted after a fully successful pass.
    /// </summary>
    private string hadDownPath = "";
    /// <summary>
    /// splitbundledata.txt. FillUpdateData copies its entries into the new index unless the server
    /// has changed that bundle relative to the package.
    /// </summary>
    private string splitBundleDataPath = "";
    /// <summary>
    /// currentVersion.txt holds the last applied version string. GetLocalVersion returns an empty
    /// string when this file is absent.
    /// </summary>
    private string versionPath="";
    /// <summary>
    /// zipFile.txt is written once the zip has been unpacked. Its presence is what marks the zip
    /// step as done: it stops both the download and the deletion of bundledata.txt on later starts.
    /// </summary>
    private string zipFilePath = "";
    /// <summary>
    /// zipurl.txt is copied from the package. Each line is "flag&amp;url", and the file is deleted
    /// after a successful unpack.
    /// </summary>
    private string zipurlPath = "";
    /// <summary>
    /// Last path segment of the zip URL, without an extension. DownLoadZipFile adds suffix to it to
    /// name the download, and the unpack callback uses it to find the archive file and the folder
    /// to delete.
    /// </summary>
    private string zipfileName = "";
    /// <summary>
    /// zipbundledata.txt is a copy of bundledata.txt made right after unpacking. ParseZipBundleData
    /// prefers it over bundledata.txt when deciding whether the zip already holds a bundle version.
    /// </summary>
    private string zipBundleDataPath = "";
    /// <summary>
    /// 目标文件的后缀名
    /// </summary>
    string suffix = ".zip";

    /// <summary>
    /// The server version string, taken from the second '|' field of the version file. It is
    /// "0.0.0" when that file has only one field, and empty before the version file has been read.
    /// </summary>
    string serverNewVersion = "";
    /// <summary>
    /// 是否首次更新，SD大小显示
    /// </summary>
    private bool isShowCdnDetial = true;

    /// <summary>
    /// Caches scene children by hierarchy path; a missing path makes Find return null and the
    /// following member access throws. Awake runs this before any other method touches these
    /// fields. Any references assigned in the inspector to the serialized fields are replaced here.
    /// </summary>
    void Init()
    {
        Transform MyTransform = transform;

        // Whether this object is active in the scene selects the test version files in
        // DownServerVision and turns on more detailed error texts and logging in every download
        // routine.
        isTestDownObj = MyTransform.Find("IsTestDownLoadObj").gameObject;

        m_SliderParent = MyTransform.FindChild("DownPanle/Sprite").gameObject;

        m_Slider = MyTransform.FindChild("DownPanle/Sprite/Slider").GetComponent<UISlider>();

        m_Label = MyTransform.FindChild("DownPanle/loadLab").GetComponent<UILabel>();

        m_DownTips = MyTransform.FindChild("DownPanle/UIDownTips").gameObject;

        m_Btn = MyTransform.FindChild("DownPanle/UIDownTips/Btn").gameObject;

        m_beforedownLab = MyTransform.FindChild("DownPanle/UIDownTips/Label_Info01").GetComponent<UILabel>();

        m_dowingLab = MyTransform.FindChild("DownPanle/UIDownTips/Label_Info02").GetComponent<UILabel>();

        downTrans = MyTransform.Find("DownPanle").GetComponent<UIPanel>();

        // The download panel stays invisible until StopShireStartDown swaps its alpha with the
        // splash panel's.
        downTrans.alpha = 0f;

        shireTrans = MyTransform.Find("ShirePanle").GetComponent<UIPanel>();
        shireTrans.alpha = 1.0f;

        garreDexObj = shireTrans.transform.Find("GarreDexObj").gameObject;

        //下载再次错误时候的提示框
        m_ErrorTips = MyTransform.FindChild("DownPanle/ErrorDownTips").gameObject;

        m_ErrorTipsOkBtn = MyTransform.FindChild("DownPanle/ErrorDownTips/Grid/Btn").gameObject;

        m_ErrorReTryBtn = MyTransform.FindChild("DownPanle/ErrorDownTips/Grid/RetryBtn").gameObject;

        m_ErrorGrid = MyTransform.FindChild("DownPanle/ErrorDownTips/Grid").GetComponent<UIGrid>();

        m_ErrorTextLabel = MyTransform.FindChild("DownPanle/ErrorDownTips/Label_Info02").GetComponent<UILabel>();

        m_DownNewVersionTip = MyTransform.FindChild("DownPanle/AppleDownTips").gameObject;
        m_DownNewVersionTipOKBtn = MyTransform.FindChild("DownPanle/AppleDownTips/Grid/RetryBtn").gameObject;
        m_DownNewVersionTipCancelBtn = MyTransform.FindChild("DownPanle/AppleDownTips/Grid/Btn").gameObject;


        // Hidden until one of the progress routines in Update sees its phase flag set and turns
        // the slider on.
        m_SliderParent.gameObject.SetActive(false);
        m_Slider.gameObject.SetActive(false);

        //返回按键退出游戏
        m_BackPanel = MyTransform.Find("DownPanle/UIExitTips").gameObject;
        m_backOKBtn = MyTransform.Find("DownPanle/UIExitTips/UI_Btn_OK").gameObject;
        m_backCancelBtn = MyTransform.Find("DownPanle/UIExitTips/UI_Btn_Cancel").gameObject;
    }
    /// <summary>
    /// Opens the client's store page through Application.OpenURL.
    /// </summary>
    void OnOKDownNewVersion(GameObject go)
    {
        Debug.Log("----OnOKDownNewVersion");
        Application.OpenURL("itms-apps://itunes.apple.com/app/idYOUR_APP_ID?mt=8");
    }
    void OnCancelDownNewVersion(GameObject go)
    {
        m_DownNewVersionTip.SetActive(false);
    }

	/// <summary>
	/// Every path below is built from savepath, so savepath must already be final when they are
	/// set. On Android, savepath is forced to a fixed external-storage files folder whenever
	/// persistentDataPath is different from it.
	/// </summary>
	void Awake()
    {
		versionNumber = initversion;
        savepath = Application.persistentDataPath;
        PERSISTENTDATAPATH = "/storage/emulated/0/Android/data/com.talletec.mu/files";
        if (Application.platform == RuntimePlatform.Android && savepath!= PERSISTENTDATAPATH)
        {
            savepath = PERSISTENTDATAPATH;
        }
        // These path strings are built once; changing savepath afterwards would not update any of
        // them.
        hadDownPath = savepath + "/hadDownFile.txt";
        streamBundleDataInpersistent = savepath + "/streambundledata.txt";
        streamBundleDataUrl = StreamPath + "bundledata.txt";
        persistentBundleDataUrl = savepath + "/bundledata.txt";
        splitBundleDataPath = savepath + "/splitbundledata.txt";
        versionPath = savepath + "/currentVersion.txt";
        zipFilePath = savepath + "/zipFile.txt";
        zipurlPath = savepath + "/zipurl.txt";
        zipBundleDataUrl = "";
        zipBundleDataPath= savepath + "/zipbundledata.txt";
        zipFileUrl = "";

        Application.targetFrameRate = 30;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        Init();
        // Sends the native analytics event for step 1, "Game_Start".
        Unity2Java_SDKBreakPoint(1);
		// Asks native code for the free storage. The answer comes back later through
		// Java2Unity_Memory and is used to gate the zip download.
		CheckInternalStorage ();
    }

	/// <summary>
	/// Splash timing: 1.5 s idle, a 1.5 s fade started by StartShireFirst1, then StopShireStartDown
	/// after another 1.5 s. The update flow therefore starts about 3 s after Start.
	/// </summary>
	void Start()
    {
        Invoke("StartShireFirst1", 1.5f);
    }


    void StartShireFirst1()
    {
        TweenAlpha.Begin(garreDexObj, 1.5f, 0.001f);
        Invoke("StopShireStartDown", 1.5f);
    }

    /// <summary>
    /// Hides the splash panel and shows the download panel by alpha alone; both stay active.
    /// </summary>
    void StopShireStartDown()
    {
        shireTrans.alpha = 0f;
        downTrans.alpha = 1.0f;
        StartDown();
    }

    /// <summary>
    /// Buttons are bound before any download begins, so the error, retry and exit panels that later
    /// steps show already respond to clicks. m_Btn is the confirm button of the mobile-data prompt
    /// and starts the bundle download.
    /// </summary>
    void StartDown()
    {
        UIEventListener.Get(m_Btn).onClick = ClickDownCdnFile;
        UIEventListener.Get(m_ErrorTipsOkBtn).onClick = ClickQuitGame;
        UIEventListener.Get(m_ErrorReTryBtn).onClick = ClickRetryGame;
        UIEventListener.Get(m_backOKBtn).onClick = ClickQuitGame;
        UIEventListener.Get(m_backCancelBtn).onClick = CloseBackPanel;

        StartDownConfig();
	}

    public void CloseBackPanel(GameObject go)
    {
        m_BackPanel.SetActive(false);
    }

    void ClickQuitGame(GameObject go)
    {
        Application.Quit();
    }

    /// <summary>
    /// A retry starts again from the version check. It does not repeat the config copy or the zip
    /// phase, which DownServerVisionCoroutine runs only once.
    /// </summary>
    void ClickRetryGame(GameObject go)
    {
        DownServerVision();
    }

    /// <summary>
    /// StopAllCoroutines halts every coroutine on this component, so no download keeps changing
    /// shared state while the panel is up. Coroutines stopped this way never reach their closing
    /// coroutineCount decrement.
    /// </summary>
    private void ShowErrorTips(bool showRetryBtn, string errorText)
    {
        StopAllCoroutines();

        if (m_DownTips.activeSelf == true)
        {
            m_DownTips.SetActive(false);
        }
        if (showRetryBtn != m_ErrorReTryBtn.activeSelf)
        {
            m_ErrorReTryBtn.SetActive(showRetryBtn);
        }
        m_ErrorTips.SetActive(true);
        m_ErrorTextLabel.text = errorText;
        // The retry button may have just been shown or hidden, so the grid is asked to lay out its
        // buttons again.
        m_ErrorGrid.repositionNow = true;
        if (isTestDownObj.activeSelf)
        {
            foreach (KeyValuePair<string, string> item in m_wwwCdnError)
            {
                Debug.LogError(item.Value);
            }
        }
    }
    private void HideErrorTips()
    {
        m_ErrorTips.SetActive(false);
    }

    /// <summary>
    /// 请求服务器表的路径
    /// </summary>
	void StartDownConfig()
	{
        // The list is cleared before it is refilled, so calling this again does not append
        // duplicate base URLs.
        RemotePathList.Clear();
        RemotePathList.Add(RemotePath);
        RemotePathList.Add(RemotePathTwo);
        RemotePathList.Add(RemotePathThree);

        StartCoroutine(DownServerVisionCoroutine());
    }

    /// <summary>
    /// Phase one runs only when the package is newer than the recorded version or
    /// streambundledata.txt is missing. It waits for the SDK, copies two package files, deletes
    /// stale indexes and copies the package config tables. Phase two downloads and unpacks the zip
    /// when zipurl.txt exists and zipFile.txt does not. The coroutine ends by starting the version
    /// check.
    /// </summary>
    IEnumerator DownServerVisionCoroutine()
    {
        if (DetectIsNewStreamData() || !File.Exists(streamBundleDataInpersistent))
        {
            Debug.Log("Wait for SDK Authorise Permission,then downLoad");
            // Yielding a bool waits one frame. The loop therefore polls every frame until
            // GetSDkMsg sets the flag back to true.
            while (!SDKInitSuccess)
            {
                yield return SDKInitSuccess;
            }
            //创建文件位置
            if (!Directory.Exists(savepath))
            {
                Directory.CreateDirectory(savepath);
                Debug.Log("Create Application.persistentDataPath: " + savepath);
            }

            // The two copies run one after the other. The zipurl.txt copy made here is what lets
            // phase two below find a zip to fetch.
            yield return StartCoroutine(CopyStreamingAssets2PersistentPath("logic.bytes.a"));
            yield return StartCoroutine(CopyStreamingAssets2PersistentPath("zipurl.txt"));


            //如果是新版本，先删除原有的版本
            if (File.Exists(streamBundleDataInpersistent))
            {
                // Deleted so that DownConfigTable writes a fresh copy of the package table in its
                // place.
                File.Delete(streamBundleDataInpersistent);
            }
            // bundledata.txt is kept only when zipFile.txt marks a finished unpack.
            // ParseZipBundleData falls back to reading bundledata.txt when zipbundledata.txt is
            // absent.
            if (File.Exists(persistentBundleDataUrl)&& !File.Exists(zipFilePath))
            {
                File.Delete(persistentBundleDataUrl);
            }
            if (File.Exists(hadDownPath))
            {
                // The journal belongs to the previous version. Removing it makes FillUpdateData
                // assess every bundle again.
                File.Delete(hadDownPath);
            }
            // Called without arguments, so noNeedCopyConfig is false and every .bin, .txt and .xml
            // file in the package table is copied into savepath.
            yield return StartCoroutine(DownConfigTable());
        }

        #region 压缩包的下载方式
        // Callback that MyHttpDownLoad calls with the set of unpacked file names. It records the
        // names in zipFile.txt, saves bundledata.txt as zipbundledata.txt, and deletes the
        // archive, the extracted folder and zipurl.txt.
        Action<HashSet<string>> act = (hashSet) =>
        {
            // Set first, which ends the per-frame wait in phase two below and switches the zip
            // label to text19.
            isZipBundleReleaseOK = true;
            StringBuilder sbWrite= new StringBuilder(); 
            foreach (string fileName in hashSet)
            {
                sbWrite.AppendLine(fileName);
            }
            // Every name goes on its own line, followed by one final marker line. Only the file's
            // existence is checked elsewhere in this class.
            sbWrite.Append("UnZip finish write fileList zipfile.txt");
            byte[] bytes = Encoding.UTF8.GetBytes(sbWrite.ToString());
            using (FileStream fs = new FileStream(zipFilePath, FileMode.Create, FileAccess.ReadWrite))
            {
                fs.Write(bytes, 0, bytes.Length);
                fs.Flush();
                fs.Close();
            }
            // If the first write left no file, WriteAllBytes is retried. The loop ends as soon as
            // the file exists, or on the successful write that takes the attempt count past 20,
            // which is the 21st write.
            if (!File.Exists(zipFilePath)){
                int tryTimes = 0;
                int maxTimes = 20;
                bool isFinishWrite = false;
                while (!isFinishWrite)
                {
                    if (!File.Exists(zipFilePath))
                    {
                        try{
                          tryTimes ++;
     
                          File.WriteAllBytes(zipFilePath, Encoding.UTF8.GetBytes(sbWrite.ToString()));
                          if(tryTimes>maxTimes){
                          Debug.LogError("tryTimes:"+tryTimes);
                          isFinishWrite = true;
                          }
                        }catch(Exception ex){
                          Debug.LogError("Exception:"+ex.Message);
                        }

                    }else{
                        isFinishWrite = true;
                    }
                }
            }
            else
            {
                Debug.Log("zipfile.txt write success:" + zipFilePath);
            }
            if (File.Exists(persistentBundleDataUrl))
            {
                // File.Copy without the overwrite flag throws if zipbundledata.txt already exists,
                // so this step needs that file to be absent.
                File.Copy(persistentBundleDataUrl, zipBundleDataPath);
                Debug.LogError("copy bundledata.txt -> zipbundledata.txt");
            }
            sbWrite = null;

            //finish 删除压缩包
            if (!string.IsNullOrEmpty(zipfileName))
            {
                // For example, a savepath of "/s" and a zipfileName of "full" give the archive
                // "/s/full.zip" and the extracted folder "/s/full", and both are deleted.
                string filePath = string.Format("{0}/{1}.zip", savepath, zipfileName);
                if (File.Exists(filePath))
                {
                    try
                    {
                        File.Delete(filePath);
                    }
                    catch(Exception ex)
                    {
                        Debug.LogError(ex.ToString());
                    }
                }
                if (Directory.Exists(savepath + "/"+zipfileName))
                {
                    try {
                        string deleteFilePath = savepath + "/" + zipfileName;
                        Directory.Delete(deleteFilePath, true);
                    }
                    catch(Exception ex) {
                        Debug.LogError(ex.ToString());
                    }
                }
                if (File.Exists(zipurlPath))
                {
                    File.Delete(zipurlPath);
                }
                // Clearing this flag stops UpdateZipBundleData's progress display and lets
                // GetSDkMsg consider the zip step again. That step is skipped from now on because
                // zipFile.txt exists.
                isDownZipBundleData = false;
                GC.Collect();
            }
        };
        // Zip phase: it runs when zipurl.txt was copied in and no finished unpack has been
        // recorded yet.
        if (File.Exists(zipurlPath)&& !File.Exists(zipFilePath))
        {
            // The coroutine ends here without reaching DownServerVision. When a later GetSDkMsg
            // reports InitSucess, it starts this coroutine again.
            if (!SDKInitSuccess)
            {
                Debug.LogError("SDK Init Fail,No Write Permission Can't Download ZipPackage.");
                m_Label.text = text15;
                yield break;
            }

            var parseResult = ParseZipUrl();
            if (parseResult.Length == 0) {
                yield return null;
            }
            if (parseResult.Length > 0)
            {
                // A first field of "0" on zipurl.txt's first line means this package needs no zip.
                // Any other value downloads the zip.
                if (parseResult[0] == "0")
                {
                    Debug.LogError("Not is Little package,need't download ZipPackage");
                }
                else
                {
                    // _memorySize stays 0 until Java2Unity_Memory has run. A second request is
                    // sent here, and the check below uses whatever value is present at that
                    // moment.
                    if (_memorySize == 0)
                    {
                        CheckInternalStorage();
                    }
                    // The value is compared exactly as native code reported it. At 1024 or below,
                    // the zip is not fetched and the flow stops with text16.
                    if (_memorySize > 1024)
                    {
                        // Starts the download and returns at once. The loop below then waits frame
                        // by frame until the callback act sets isZipBundleReleaseOK.
                        DownLoadZipFile(act);
                        if (myHttpDownLoader != null)
                        {
                            while (!isZipBundleReleaseOK)
                            {
                                yield return new WaitForEndOfFrame();
                            }
                        }
                    }
                    else
                    {
                        Debug.LogError("內部存儲空間不足，請檢查");
                        m_Label.text = text16;
                        yield break;
                    }
                }
            }

        }
        else
        {
            Debug.LogError("Need't download zippackage!");
        }
        #endregion
        // After a one-second pause, DownServerVision calls StopAllCoroutines. That also stops this
        // coroutine, which is harmless because this is its last statement.
        yield return new WaitForSeconds(1);
        DownServerVision();
    }

	/// <summary>
	/// 检测磁盘内存大小
	/// </summary>
	public void CheckInternalStorage(){
        // Calls GetLeftMemory on the current Android activity. The reply is expected as a
        // Java2Unity_Memory message.
        AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
       obj_Activity.Call("GetLeftMemory");
	}
	 /// <summary>
	 /// Receives the free-storage figure as a decimal string. Int64.Parse throws on text that is
	 /// not numeric, in which case _memorySize keeps its old value.
	 /// </summary>
	 public void Java2Unity_Memory(string memorySize)
    {
      _memorySize = Int64.Parse(memorySize);
      Debug.Log("_memorySize:"+_memorySize);
    }

    /// <summary>
    /// 初始化完成之后才进行解压缩跟下载
    /// </summary>
    /// <param name="returnCoder"></param>
     public void GetSDkMsg(string returnCoder){
        // Native code sends the code as a decimal string, and Int32.Parse throws on anything else.
        // Codes other than 1 and 2 only reach the log line.
        switch((int)Int32.Parse(returnCoder)){
           case (int)SDK_ReturnCode.InitSucess:
                        SDKInitSuccess = true;
                        //检查如果有压缩包存在，需要同步下压缩包
                        if (File.Exists(zipurlPath) && !File.Exists(zipFilePath) && !isDownZipBundleData)
                        {
                            Debug.Log("SDK Init OK,Start DownLoad ZipPackage");
                            // Starts the zip phase only when zipurl.txt is present, no unpack has
                            // been recorded and no zip download is running. This avoids a second
                            // parallel download when the message comes while one is in progress.
                            StartCoroutine(DownServerVisionCoroutine());
                        }
           break;
           case (int)SDK_ReturnCode.InitFail:
                        SDKInitSuccess = false;
           break;
       }

        Debug.Log(string.Format("GetSDkMsg>>>>>>>>>>>>>>>>>>SDKInitSuccess:{0}", SDKInitSuccess));
     }

    /// <summary>
    /// Reads a file from the package through StreamPath with WWW and writes its bytes to savepath
    /// under the same name. On a read error it only logs and leaves any existing target file
    /// untouched.
    /// </summary>
    public IEnumerator CopyStreamingAssets2PersistentPath(string fileName)
    {
        Debug.Log(string.Format("大版本更新需复制{0}到persistent目录下", fileName));
        string targetFilePath = string.Empty;
        targetFilePath = savepath + "/" + fileName;
        WWW www = new WWW(StreamPath + fileName);
        yield return www;
        if (!string.IsNullOrEmpty(www.error))
        {
            Debug.LogError("www.error:" + www.error);
        }
        else
        {
            if (File.Exists(targetFilePath))
            {
                File.Delete(targetFilePath);
            }
            else
            {
                Debug.LogError(targetFilePath + " is not exists");
            }
            // File.Create truncates or creates the target, so the copy always replaces what was
            // there before.
            FileStream fs = File.Create(targetFilePath);
            fs.Write(www.bytes, 0, www.bytes.Length);
            fs.Flush();
            fs.Close();
            if (File.Exists(targetFilePath))
            {
                Debug.Log(string.Format("<color=yellow>copy {0} to {1} success!</color>", fileName, targetFilePath));
            }
            else
            {
                Debug.Log(string.Format("<color=yellow>copy {0} to {1} fail!</color>", fileName, targetFilePath));
            }
        }
        www.Dispose();
    }

    /// <summary>
    /// 比较服务器与本地数据
    /// </summary>
    public void DownLoadZipFile(Action<HashSet<string>> callback)
    {
        // Starts a zip download only when zipurl.txt exists and zipFile.txt does not. Otherwise it
        // only logs, and myHttpDownLoader keeps its previous value.
        Debug.Log("<color=yellow>Start DownLoad ZipFile</color>");
        if (File.Exists(zipurlPath) && !File.Exists(zipFilePath))
        {
            // Set before the download starts, so UpdateZipBundleData shows progress at once and
            // GetSDkMsg will not start a second download.
            isDownZipBundleData = true;

            List<string> download = new List<string>();
            myHttpDownLoader = new MyHttpDownLoad();
            myHttpDownLoader.persistancePath = savepath;
            var result = ParseZipUrl();

            if (result.Length > 0)
            {
                if (!string.IsNullOrEmpty(result[1]))
                {
                    // For a first zipurl.txt line of "1&cdn/pkg/full", the last '/' is at index 7,
                    // zipfileName becomes "full", and the download list holds "full.zip". The list
                    // is fetched from the folder URLs ParseZipUrl put in urlPath, such as
                    // "cdn/pkg/".
                    int index = result[1].LastIndexOf('/');
                    zipfileName = result[1].Substring(index + 1);
                    download.Add(zipfileName + suffix);
                    myHttpDownLoader.Download(urlPath, savepath, download,callback, GetProcessValue);
                
                }
            }
          
        }
        else
        {
            Debug.LogError("zipurl.txt is not find!!!");
        }
    }

    /// <summary>
    /// 拿zip文件夹名字和zip压缩包名字
    /// </summary>
    public string[] ParseZipUrl()
    {
        // Returns the '&'-split fields of the first line of zipurl.txt, and records every line's
        // folder in urlPath. When the file is absent, the result is a two-element array of nulls.
        string url = string.Empty;
        string[] result = new string[2]; ;
        if (File.Exists(zipurlPath))
        {
            url = File.ReadAllText(zipurlPath);
            string[] urlArray = url.Split(splitletters);

            foreach (string individual in urlArray)
            {
                if (!string.IsNullOrEmpty(individual))
                {

                    // result is always taken from the first line, however many lines the file has,
                    // so the flag and URL that callers see come from line one.
                    result = urlArray[0].Split('&');

                    //拿文件名
                    string[] tmp = individual.Split('&');
                    if (tmp.Length > 1)
                    {
                        //拿压缩包的名字，最后的尾缀应为“zip”
                        int index = tmp[1].LastIndexOf('/');
                        if (-1 != index)
                        {
                            // The slash index found in the current line is applied to the first
                            // line's URL. For "1&cdn/pkg/full", index 7 gives zipfileName "full"
                            // and zipBundleDataUrl "cdn/pkg/zipBundleData.txt".
                            zipfileName = result[1].Substring(index + 1);
                            zipBundleDataUrl = result[1].Substring(0, index) + "/zipBundleData.txt";
                            Debug.LogError("zipfileName:" + zipfileName);
                            //拼接下载地址
                            if (!urlPath.Contains(tmp[1].Substring(0, index + 1)))
                                urlPath.Add(tmp[1].Substring(0, index + 1)); 
                        }
                    }
                }
            }
           
        }
        return result;
    }


    /// <summary>
    /// Zip download fraction from 0 to 1, as reported by MyHttpDownLoad. UpdateZipBundleData treats
    /// any value below 1 as downloading and 1 as unpacking.
    /// </summary>
    float zipFileProcess;
    public void GetProcessValue(float process)
    {
        zipFileProcess = process;
    }

    /// <summary>
    /// 拷贝压缩包的BundleData
    /// </summary>
    /// <returns></returns>
    public IEnumerator DownLoadZipBundleData()
    {
        // Fetches zipBundleData.txt from the URL that ParseZipUrl built. On any WWW error, nothing
        // is written.
        if (!string.IsNullOrEmpty(zipBundleDataUrl))
        {
            Debug.Log(string.Format("<color=yellow>download zipBundleData.txt:{0}</color>", zipBundleDataUrl));
            WWW www = new WWW(zipBundleDataUrl);
            yield return www;
            if (www.error==null)
            {
                if (!Directory.Exists(savepath))
                {
                    Directory.CreateDirectory(savepath); 
                }
                // The file name written here is spelled with different letter case from
                // zipBundleDataPath.
                File.WriteAllBytes(savepath + "/zipBundleData.txt", www.bytes);
            }
            www.Dispose();
        }
    }

    /// <summary>
    /// Entry point of the version check, used after the startup phases and by the retry button. It
    /// stops running coroutines, empties the shared tables, hides the error panel and fetches the
    /// version file from three URLs, trying them in order.
    /// </summary>
    void DownServerVision()
	{
        StopAllCoroutines();
        Clear();
        HideErrorTips();

        //加载 分大测试版、内测版、公测版的
        List<string> versionFiles = new List<string>();

        // The test or release version file is chosen by whether IsTestDownLoadObj is active in the
        // scene.
        if (isTestDownObj.activeSelf)
        {
            versionFiles.Add(VersionTestFile);
            versionFiles.Add(VersionTestFileTwo);
            versionFiles.Add(VersionTestFileThree);
        }
        else
        {
            versionFiles.Add(VersionFile);
            versionFiles.Add(VersionFileTwo);
            versionFiles.Add(VersionFileThree);
        }

        StartCoroutine(DownUrl(versionFiles));
    }

    /// <summary>
    /// 检测热更新
    /// </summary>
    IEnumerator DownServerBundle()
    {
        //本地文件版本
        int downType = DetectNewVersion();
	
        // DetectNewVersion returns 1 when resources must be updated, 0 when the game can load as
        // it is, and 2 when a newer client is required. In the last case the error panel has no
        // retry button.
        if (downType == 1)
        {
            bLoadBundleDataFail = false;
            yield return StartCoroutine(CheckResourcesFileList());
            if (bLoadBundleDataFail)
            {
                // A failed list fetch is retried by starting a new DownServerBundle. Clear does
                // not reset countDownBundleData, so these three extra attempts are shared by every
                // retry during this component's lifetime.
                if (countDownBundleData < 3)
                {
                    countDownBundleData++;
                    StartCoroutine(DownServerBundle());
                }
                else
                {
                    ShowErrorTips(true, wwwErrorTipStr);
                }
            }
            else
            {
                DownServerAssetBundle();
            }
        }
        else if (downType == 0)
        {
            LoadScenes();
        }
        else if (downType == 2)
        {
            ShowErrorTips(false, text9);
        }

        yield break;

    }

    /// <summary>
    /// 开始下载
    /// </summary>
    void DownServerAssetBundle()
    {
        // FillUpdateData fills needUpdateBundleInfoDict. On mobile data, the size prompt is shown
        // and the download waits for m_Btn. On a local-area connection, it starts at once.
        FillUpdateData();
        if (needUpdateBundleInfoDict.Count > 0)
        {
            if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
            {
                ShowCdnDetail();
            }
            else if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
            { 
                ClickDownCdnFile(null);
            }
            else
            {
                // When the network is unreachable, this branch only logs. No prompt appears and
                // nothing moves the flow on.
                Debug.LogError("Application.internetReachability : " + Application.internetReachability);
            }
        }
        else
        {
            LoadScenes();
        }
    }

    /// <summary>
    /// The label depends on isIOSForCheckVersion, which only DownRemoteVersionAndCompare sets.
    /// Attaching AssemblyLoader to the object tagged "Loading" is the hand-off out of this class.
    /// </summary>
    void LoadScenes()
	{
        if (isIOSForCheckVersion)
        {
            m_Label.text = text0;
        }
        else
        {
            m_Label.text = sceneInitStr;
        }
        // If no object carries the tag, FindGameObjectWithTag returns null and the GetComponent
        // call throws.
        GameObject continueScene = GameObject.FindGameObjectWithTag("Loading");
        AssemblyLoader script = continueScene.GetComponent<AssemblyLoader>();
        if (null == script)
        {
            continueScene.AddComponent<AssemblyLoader>();
        }
    }

    /// <summary>
    /// Stops the download coroutines and empties the shared tables when this object is destroyed.
    /// </summary>
    void OnDestroy()
    {
        StopAllCoroutines();
        Clear();
    }
    /// <summary>
    /// 设置SDK上传
    /// </summary>
    public void Unity2Java_SDKBreakPoint(int gamePoint)
    {
        // Turns step numbers 1 to 6 into native event names. Any other number sends an empty name.
        // Awake sends 1, CheckResourcesFileList 2, ClickDownCdnFile 4 and DownResource 5.
        string pointName = string.Empty;
        switch (gamePoint)
        {
            case 1:
                pointName = "Game_Start";
                break;
            case 2:
                pointName = "Game_Check_Update";
                break;
            case 3:
                pointName = "Game_Check_Update_Fail";
                break;
            case 4:
                pointName = "Game_Start_Update";
                break;
            case 5:
                pointName = "Game_End_Update";
                break;
            case 6:
                pointName = "Game_Get_Announcement";
                break;
        }

        // Forwards the event name to Unity2Java_BreakPoint on the current Android activity.
        AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        obj_Activity.Call("Unity2Java_BreakPoint", pointName);
    }


    /// <summary>
    /// Each of the three progress routines checks its own flag, so only the phase that is running
    /// updates the UI.
    /// </summary>
    void Update()
    {
        if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape))
        {
            // On Android, the back key toggles the exit confirmation panel.
            m_BackPanel.SetActive(!m_BackPanel.activeSelf);
        }
        UpdateDownServerBundleProcess();
        UpdateDownStreamConfigData();

        UpdateZipBundleData();
    }
    /// <summary>
    /// 更新下载文件配置
    /// </summary>
    void UpdateDownStreamConfigData()
    {
        // Active only while DownConfigTable copies the package configs. The label and slider show
        // finished bytes plus the bytes of requests in flight, compared with allsize.
        if (isDownStreamConfig)
        {
            m_SliderParent.SetActive(true);
            m_Slider.gameObject.SetActive(true);
            // The total is recomputed only every fifth frame.
            if (Time.frameCount % 5 == 0)
            {
                cursize = 0;
                for (int i = 0; i < hasDownList.Count; i++)
                {
                    string key = hasDownList[i];
                    // Every name in hasDownList must be a key of streamBundleData; otherwise the
                    // indexer throws.
                    cursize += streamBundleData[key].bundleSize;
                }

                for (int i = cdnbundles.Count - 1; i >= 0; i--)
                {
                    if (cdnbundles[i] != null)
                    {
                        cursize += cdnbundles[i].progress * cdnbundles[i].bytesDownloaded;
                    }
                }
                // Converts bytes to megabytes with two decimals. 5,242,880 bytes gives 5120 KB,
                // times 0.1 is 512, floored and times 0.01 is 5.12. allsize uses the same
                // conversion, so a total below 10,240 bytes makes allsize 0.
                float temp = Mathf.Floor((cursize / 1024 * 0.1f)) * 0.01f;
                if (temp >= allsize)
                {
                    temp = allsize;
                }
                m_Label.text = text0 + ":" + (int)((temp / allsize) * 100) + "%";
                m_Slider.value = temp / allsize;
                
            }
        }
    }
    /// <summary>
    /// 更新下载进度条
    /// </summary>
    void UpdateDownServerBundleProcess()
    {
        // Runs every frame while DownResource is downloading. It sums serverBundleData sizes for
        // finished names plus live progress, using the same megabyte conversion as
        // UpdateDownStreamConfigData.
        if (isDownResource)
        {
            m_SliderParent.SetActive(true);
            m_Slider.gameObject.SetActive(true);
            cursize = 0;
            for (int i = 0; i < hasDownList.Count; i++)
            {
                string key = hasDownList[i];
                // The names in hasDownList come from needUpdateBundleInfoDict values, which are
                // copied from serverBundleData, so this lookup finds them.
                cursize += serverBundleData[key].bundleSize;
            }
            for (int i = cdnbundles.Count - 1; i >= 0; i--)
            {
                if (cdnbundles[i] != null)
                {
                    cursize += cdnbundles[i].progress * cdnbundles[i].bytesDownloaded;
                }
            }
            float temp = Mathf.Floor((cursize / 1024 * 0.1f)) * 0.01f;
            if (temp > allsize)
            {
                temp = allsize;
            }

            m_dowingLab.text = string.Format(text4, temp, allsize);
            m_Slider.value = temp / allsize;

            //下载进度条直接隐藏了
            if (m_Slider.value >= 1)
            {
                // The tips panel closes as soon as the computed fraction reaches 1, before
                // DownResource finishes its own bookkeeping.
                m_DownTips.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Shows the zip download's state: a network error text while unreachable or while
    /// MyHttpDownLoad reports a net error, percent and megabytes while downloading, and the
    /// unpacking text once the fraction reaches 1.
    /// </summary>
    void UpdateZipBundleData()
    {
        if (isDownZipBundleData)
        {
            m_SliderParent.SetActive(true);
            m_Slider.gameObject.SetActive(true);
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                m_Label.text = text17;
            }
            else
            {
                if (zipFileProcess < 1)
                {
                    if (myHttpDownLoader.isNetError)
                    {
                        m_Label.text = text17;
                    }
                    else
                    {
                        // The custom format "#.##" prints zero as an empty string. A download that
                        // has not started therefore shows blank megabyte figures.
                        m_Label.text = string.Format(text18, (int)(zipFileProcess * 100), (myHttpDownLoader.allFileLength / 1024f / 1024f).ToString("#.##"), (myHttpDownLoader.allTotalLength / 1024f / 1024f).ToString("#.##"));
                    }
                }
                else
                {
                    m_Label.text = text3;
                }
                m_Slider.value = zipFileProcess;
            }
            
        }
        // isZipBundleReleaseOK is not cleared anywhere in this class. Once set, this line rewrites
        // m_Label every frame, replacing text that other methods put there.
        if (isZipBundleReleaseOK)
        {
            m_Label.text = text19;
        }
    }

    /// <summary>
    /// 下载或者拷贝资源配置文件
    /// </summary>
    /// <param name="noNeedCopyConfig">是否需要拷贝TableConfig</param>
    /// <returns></returns>
    IEnumerator DownConfigTable(bool noNeedCopyConfig = false)
    {
        // Copies the package's bundledata.txt to streambundledata.txt and loads it into
        // streamBundleData. Unless noNeedCopyConfig is set, it then copies every .bin, .txt and
        // .xml entry into savepath, three at a time. After a clean run, it deletes the journal and
        // records initversion when the package is newer.
        m_Label.text = text0;
        allsize = 0;
        cdnbundles.Clear();
        streamBundleData.Clear();
        m_wwwIsErrorDict.Clear();
        //读包下载到persistenPath
        yield return StartCoroutine(Down2Persisten(streamBundleDataUrl, streamBundleDataInpersistent));

        // With noNeedCopyConfig set, only the package table is loaded and no config file is
        // copied.
        if (noNeedCopyConfig)
        {
            streamBundleData = ReadBundleData(streamBundleDataInpersistent);
            Debug.Log("Current Version for IOS Check,need't copy Configtable load from StreamingAssets,read streamBundleDataing... ");
            yield break;
        }else
        {
            if(m_wwwIsErrorDict.Count>0)
            {
                #region 下载配置表是否出错
                string errorStr = "";
                int i = 0;
                foreach (string _file in m_wwwIsErrorDict.Keys)
                {
                    errorStr += i+". "+_file+ strError0;
                    Debug.LogError(_file + "  can not load");
                }
                m_Label.text = errorStr;
                yield break;
                #endregion
            }
            else
            {
                streamBundleData = ReadBundleData(streamBundleDataInpersistent);
            }
           
        }
        //get Need
        Dictionary<string, int> needLoadDict = new Dictionary<string, int>();
        // Only these extensions are copied. Their sizes are added up in bytes and then converted
        // to megabytes like the progress figures.
        foreach (KeyValuePair<string, BundleDataInfo> item in streamBundleData)
        {
            if (item.Key.EndsWith(".bin") || item.Key.EndsWith(".txt") || item.Key.EndsWith(".xml"))
            {
                needLoadDict[item.Key] = 0;
                allsize += item.Value.bundleSize;
            }
        }

        allsize = Mathf.Floor((allsize / 1024 * 0.1f)) * 0.01f;
        if (needLoadDict.Count > 0)
        {
            isDownStreamConfig = true;
        }
        hasDownList.Clear();
        m_wwwIsErrorDict.Clear();
        // Runs until as many files have finished as are listed. Each pass starts at most one new
        // copy, and only while fewer than three are in flight. It stops early when nothing is
        // pending or retryable and nothing is in flight, which means the remaining files failed
        // for good.
        while (needLoadDict.Count > hasDownList.Count)
        {
            // A failure records count 0 the first time and 1, 2, 3 on later failures. Retries
            // happen while the count is below 3, so each file gets at most four attempts.
            if (coroutineCount < 3)
            {
                //select the bundle name need GetWWW from Zero or error<3
                string key = GetNeedDownBundleName(needLoadDict, m_wwwIsErrorDict);
                if (!string.IsNullOrEmpty(key))
                {
                    string connectTemp = "";
                    //拼接地址
                    connectTemp = StreamPath + key;
                    string targetPath = savepath + "/" + key;
                    // Names that resolve outside savepath, such as ones with "..", get status 3
                    // and count 3, so GetNeedDownBundleName never picks them again.
                    if (!IsInsideSavePath(targetPath))
                    {
                        Debug.LogError("invalid bundle name: " + key);
                        needLoadDict[key] = 3;
                        m_wwwIsErrorDict[key] = 3;
                    }
                    else
                    {
                        // The file is marked as in flight before its coroutine starts, so the next
                        // pass cannot pick it again.
                        needLoadDict[key] = 1;
                        //下载
                        StartCoroutine(Down2Persisten(connectTemp, targetPath, streamBundleData[key], key, needLoadDict));
                    }
                }
                else
                {
                    bool _isNull = false;
                    foreach (KeyValuePair<string, int> item in needLoadDict)
                    {
                        if (item.Value == 1)
                        {
                            _isNull = true;
                            break;
                        }
                    }
                    if (!_isNull)
                    {
                        break;
                    }
                }
            }
            yield return null;
        }

        // Clearing the flag stops UpdateDownStreamConfigData from changing the label and slider.
        isDownStreamConfig = false;
        #region 错误类型
        if (m_wwwIsErrorDict.Count > 0)
        {
            string errorStr = "";
            int i = 0;
            foreach (string _file in m_wwwIsErrorDict.Keys)
            {
                errorStr += i + ". " + _file + strError0;
                Debug.LogError(_file + "  can not load");
            }
            m_Label.text = errorStr;
        }
        else
        {
            // After a clean copy, the journal lines written for config files are discarded.
            if (File.Exists(hadDownPath))
            {
                File.Delete(hadDownPath);
            }
            // initversion is recorded only when the package is newer than the recorded version, so
            // a newer version from an earlier update is kept.
            if(DetectIsNewStreamData())
                { 
                    SaveNewVersionToLocal(initversion);
                }
        }
        #endregion
    }

    /// <summary>
    /// 检测资源列表文件
    /// </summary>
    IEnumerator CheckResourcesFileList()
    {
        // Reloads the package table and the persistent index, then fetches the server list into
        // serverBundleData, trying each base URL in RemotePathList in turn.
        Debug.LogError("CheckResourcesFileList,first read bundledata.txt second read persistant bundledata.txt");
        serverBundleData.Clear();
        presistenData.Clear();

        streamBundleData.Clear();
        if (File.Exists(streamBundleDataInpersistent))
        {
            streamBundleData = ReadBundleData(streamBundleDataInpersistent);
        }
        else
        {
            Debug.LogError("can not find " + streamBundleDataInpersistent + " please check it ！");
        }
        //优先读本地
        if (File.Exists(persistentBundleDataUrl))
        {
            presistenData = ReadBundleData(persistentBundleDataUrl);
        }
        else
        {
            Debug.LogError("bundledat.txt not exist in persistantpath");
        }

        m_Label.text = text8;
        // The version becomes a folder path: "1.2.3" becomes "1/2/3", so the list is read from
        // "1/2/3/bundledata.a" under each base URL.
        string dirRootPath = serverNewVersion.Replace(".", "/");

        string urlServer = dirRootPath + "/bundledata.a";
        Debug.LogError("start download cdn bundledata.a,calculate call size and down bundlefile");
        yield return StartCoroutine(OnDownServerBundleListData(RemotePathList, urlServer, serverBundleData));
        Unity2Java_SDKBreakPoint(2);
    }

    /// <summary>
    /// 数据整理
    /// 1.如果本地数据读取失败。重新下载
    /// 2.否则如果本地数的bundleVersion和server的bundleVersion 一致。说明这个资源已经在本地 (写入索引文件)
    /// 3.否则，说明本地上的资源文件和线上的不一样
    /// </summary>
    void FillUpdateData()
    {
        // Returns without queuing anything when the server version is malformed or lower in major
        // or minor. needUpdateBundleInfoDict then stays empty, and DownServerAssetBundle goes
        // straight to LoadScenes.
        if (LocalVersionIsHigh())
        {
            return;
        }
        // With an empty server list, the previous contents of the tables stay in place. In the
        // flows shown, Clear or CheckResourcesFileList has already emptied them.
        if (serverBundleData.Count > 0)
        {
            //释放
            hadDownBundleDict.Clear();
            sbHadUpdateBundle.Remove(0, sbHadUpdateBundle.Length);
            needUpdateBundleInfoDict.Clear();
            needUpdateDict.Clear();
            sbPersistentBundle.Remove(0, sbPersistentBundle.Length);

            //读取bundledata之前存储的下载的文件，没下载完的不算下载完的数据
            if (File.Exists(hadDownPath))
            {
                // Bundles finished by an interrupted run go into the new index first. Later lines
                // for the same name appear again below, and ReadBundleData keeps the last line for
                // each name.
                hadDownBundleDict = ReadBundleData(hadDownPath);
                foreach (KeyValuePair<string, BundleDataInfo> item in hadDownBundleDict)
                {
                    sbPersistentBundle.Append(item.Value.bundleVersion);
                    sbPersistentBundle.Append("&");
                    sbPersistentBundle.Append(item.Value.bundleName);
                    sbPersistentBundle.Append("&");
                    sbPersistentBundle.AppendLine(item.Value.bundleSize.ToString());

                }
            }

            //加载压缩包数据，以压缩Data为准
            Dictionary<string, BundleDataInfo> zippackageBundleData = new Dictionary<string, BundleDataInfo>();

            // The zip comparison list comes from zipbundledata.txt, or from bundledata.txt when
            // only zipFile.txt exists.
            if(File.Exists(zipBundleDataPath)|| File.Exists(zipFilePath))
            {
                zippackageBundleData = ParseZipBundleData();
            }

            foreach (KeyValuePair<string, BundleDataInfo> item in serverBundleData)
            {
                // TryGetValue assigns the default struct on a miss, so a missing entry reads as a
                // null name, version 0 and size 0. A server version of 0 therefore matches a
                // missing entry.
                BundleDataInfo _infoHadDown = new BundleDataInfo();
                BundleDataInfo _infoLocal = new BundleDataInfo();
                BundleDataInfo _infoStream = new BundleDataInfo();
                BundleDataInfo _infozippackage = new BundleDataInfo();
                //presisten在大版本解压后，已经发生改变，部分资源可能在安装包中，不需要重新下载部分资源
                presistenData.TryGetValue(item.Key, out _infoLocal);
                streamBundleData.TryGetValue(item.Key, out _infoStream);
                hadDownBundleDict.TryGetValue(item.Key, out _infoHadDown);
                zippackageBundleData.TryGetValue(item.Key, out _infozippackage);
                // A bundle that is not in the package table is always written to the new index. It
                // is queued unless the zip list holds the same version.
                if (string.IsNullOrEmpty(_infoStream.bundleName) || streamBundleData.Count == 0)
                {
                    sbPersistentBundle.Append(item.Value.bundleVersion);
                    sbPersistentBundle.Append("&");
                    sbPersistentBundle.Append(item.Value.bundleName);
                    sbPersistentBundle.Append("&");
                    sbPersistentBundle.AppendLine(item.Value.bundleSize.ToString());
                    //与压缩包的data不同，则需要重新下载
                    if (_infozippackage.bundleVersion != item.Value.bundleVersion) {
                        needUpdateBundleInfoDict[item.Key] = item.Value;
                        needUpdateDict[item.Key] = 0;
                    }
                    // zippackageBundleData was read before this loop, so deleting the file only
                    // affects later runs. Those runs fall back to bundledata.txt.
                    if (File.Exists(zipBundleDataPath))
                    {
                        File.Delete(zipBundleDataPath);
                        Debug.LogError("needUpdateList Generate OK,delete zipbundledata.txt");
                    }
                }
                else if (_infoStream.bundleVersion != item.Value.bundleVersion)
                {
                    sbPersistentBundle.Append(item.Value.bundleVersion);
                    sbPersistentBundle.Append("&");
                    sbPersistentBundle.Append(item.Value.bundleName);
                    sbPersistentBundle.Append("&");
                    sbPersistentBundle.AppendLine(item.Value.bundleSize.ToString());
                    //持久化来的Data数据，与server的不一致
                    if (_infoLocal.bundleVersion != item.Value.bundleVersion && _infoHadDown.bundleVersion != item.Value.bundleVersion)
                    {
                        // A bundle whose version differs from the package is queued only when
                        // neither bundledata.txt nor the journal already holds the server version.
                        // Bundles that match the package are not indexed at all.
                        needUpdateBundleInfoDict[item.Key] = item.Value;
                        needUpdateDict[item.Key] = 0;
                    }
                }
            }

                // Split entries not in the journal are kept in the new index unless the server
                // lists that bundle and the package version differs from the split version.
                if (File.Exists(splitBundleDataPath))
                {
                    splitBundleDict = ReadBundleData(splitBundleDataPath);
                    foreach (KeyValuePair<string, BundleDataInfo> item in splitBundleDict)
                    {
                        if (!hadDownBundleDict.ContainsKey(item.Key))
                        {
                            bool isUpdate = false;
                            if (serverBundleData.ContainsKey(item.Key))//该文件有更新
                            {
                                BundleDataInfo _info = new BundleDataInfo();
                                streamBundleData.TryGetValue(item.Key, out _info);
                                //基础包不一样，重新加载
                                if (_info.bundleVersion != item.Value.bundleVersion)
                                {
                                    // A changed base version leaves the entry out of the new
                                    // index.
                                    isUpdate = true;
                                }
                            }
                            //基础包是一样的，或者不一样而且没更新。则不走更新流程
                            if (!isUpdate)
                            {
                                sbPersistentBundle.Append(item.Value.bundleVersion);
                                sbPersistentBundle.Append("&");
                                sbPersistentBundle.Append(item.Value.bundleName);
                                sbPersistentBundle.Append("&");
                                sbPersistentBundle.AppendLine(item.Value.bundleSize.ToString());
                            }
                        }
                    }
                }

                Debug.LogError("needupdateBundleCount--" + needUpdateBundleInfoDict.Count);
            }
	}

    /// <summary>
    /// 拿到zip的data内容
    /// </summary>
    /// <returns></returns>
    public Dictionary<string, BundleDataInfo> ParseZipBundleData()
    {
        // Parses "version&name&size" lines from zipbundledata.txt, or from bundledata.txt when
        // that file is absent. It returns an empty dictionary when neither file exists.
        Dictionary<string, BundleDataInfo> zippackageBundleData = new Dictionary<string, BundleDataInfo>();
        if(File.Exists(zipBundleDataPath))
        {
            string readTextZip = File.ReadAllText(zipBundleDataPath);
            string[] bundleInfoZipArray = readTextZip.Split(splitletters);

            for (int i = 0; i < bundleInfoZipArray.Length; i++)
            {
                if (!string.IsNullOrEmpty(bundleInfoZipArray[i]))
                {
                    string[] t = bundleInfoZipArray[i].Split('&');
                    if (t != null)
                    {
                        BundleDataInfo bundleInfoZip = new BundleDataInfo();

                        bundleInfoZip.bundleName = t[1];

                        bundleInfoZip.bundleVersion = Int64.Parse(t[0]);

                        bundleInfoZip.bundleSize = Int64.Parse(t[2]);

                        // Dictionary.Add throws on a repeated name, and a line with fewer than
                        // three fields throws when t[1] or t[2] is read. ReadBundleData skips both
                        // cases instead.
                        zippackageBundleData.Add(t[1], bundleInfoZip);
                    }
                }
            }
        }
        else
        {
            //压缩包首次解压，因为server的data表不可读写，不存在bundleData.txt或加载模式改变
            
            if(!File.Exists(persistentBundleDataUrl))
            {
                Debug.LogError("Second or... can't find bundledata.txt , path  = " + zipBundleDataPath+" Read BundleData.txt:"+ persistentBundleDataUrl);
                return zippackageBundleData;
            }
            string readText = File.ReadAllText(persistentBundleDataUrl);
            string[] bundleInfoArray = readText.Split(splitletters);
            {

                for (int i = 0; i < bundleInfoArray.Length; i++)
                {
                    if (!string.IsNullOrEmpty(bundleInfoArray[i]))
                    {
                        string[] t = bundleInfoArray[i].Split('&');
                        if (t != null)
                        {
                            BundleDataInfo bundleInfo = new BundleDataInfo();

                            bundleInfo.bundleName = t[1];

                            bundleInfo.bundleVersion = Int64.Parse(t[0]);

                            bundleInfo.bundleSize = Int64.Parse(t[2]);

                            zippackageBundleData.Add(t[1], bundleInfo);
                        }
                    }
                }
            }
        }
        return zippackageBundleData;
    }

    /// <summary>
    /// Picks the first entry with status 0, meaning never started, in the dictionary's enumeration
    /// order. Otherwise it picks an error entry with a count below 3 whose status is 3, meaning
    /// failed and not in flight. It returns an empty string when there is none.
    /// </summary>
    string GetNeedDownBundleName(Dictionary<string, int> needLoadDict, Dictionary<string, int> loadErrorDict)
    {
        string needLoadName = string.Empty;
        foreach (KeyValuePair<string, int> bundleName in needLoadDict)
        {
            if (bundleName.Value == 0)
            {
                needLoadName = bundleName.Key;
                break;
            }
        }
        // Every key in loadErrorDict must also be a key of needLoadDict, or the lookup below
        // throws. The schedulers clear the shared error dictionary before each phase.
        if (string.IsNullOrEmpty(needLoadName))
        {
            if (loadErrorDict != null)
            {
                foreach (KeyValuePair<string, int> item in loadErrorDict)
                {
                    if (item.Value < 3 && needLoadDict[item.Key] == 3)
                    {
                        needLoadName = item.Key;
                        break;
                    }
                }
            }

        }
        return needLoadName;
    }
    /// <summary>
    /// 下载资源
    /// </summary>
    IEnumerator DownResource()
    {
        // Uses the same scheduler as DownConfigTable, but through DownServer2Persisten, which
        // falls back across base URLs. After a full success, it writes the new index, saves the
        // server version and hands off to LoadScenes. Any failure shows the error panel with a
        // retry button.
        if (needUpdateBundleInfoDict.Count > 0)
        {
            isDownResource = true;

            hasDownList.Clear();
            // Clears any count left by coroutines that were stopped before their final decrement.
            coroutineCount = 0;
            m_wwwIsErrorDict.Clear();
            while (needUpdateDict.Count > hasDownList.Count)
            {
                if (coroutineCount < 3)
                {
                    //select the bundle name need GetWWW from Zero or error<3
                    string key = "";
                    key = GetNeedDownBundleName(needUpdateDict, m_wwwIsErrorDict);
                    if (!string.IsNullOrEmpty(key))
                    {
                        string[] serverArray = null;
                        serverArray = serverNewVersion.Split('.');

                        string connectTemp = "";
                        // Server version "1.2.3", bundle version 7 and key "ui/main" give
                        // "1/2/7/ui/main". Spaces are then removed from the whole path.
                        connectTemp = serverArray[0] + "/" + serverArray[1] + "/" + needUpdateBundleInfoDict[key].bundleVersion + "/" + key;
                        connectTemp=connectTemp.Replace(" ", "");
                        string targetPath = savepath + "/" + key;
                        if (!IsInsideSavePath(targetPath))
                        {
                            Debug.LogError("invalid bundle name: " + key);
                            needUpdateDict[key] = 3;
                            m_wwwIsErrorDict[key] = 3;
                            m_wwwCdnError[key] = "invalid bundle name " + key;
                        }
                        else
                        {
                            // The bundle is marked as in flight before its coroutine starts, so
                            // the next frame's pass does not pick it again.
                            needUpdateDict[key] = 1;
                            StartCoroutine(DownServer2Persisten(RemotePathList, connectTemp, targetPath, needUpdateBundleInfoDict[key], key, needUpdateDict));
                        }
                    }
                    else
                    {
                        bool _isNull = false;
                        foreach (KeyValuePair<string, int> item in needUpdateDict)
                        {
                            if (item.Value == 1)
                            {
                                _isNull = true;
                                break;
                            }
                        }
                        if (!_isNull)
                        {
                            break;
                        }
                    }
                }
                yield return null;
            }

            isDownResource = false;
            if (m_DownTips.activeSelf)
            {
                m_DownTips.SetActive(false);
            }
            // Only a run with no recorded failure commits the result. Otherwise the journal stays,
            // so the next attempt skips bundles that already finished.
            if (m_wwwIsErrorDict.Count <= 0)
            {
		if (File.Exists(hadDownPath))
                {
                    File.Delete(hadDownPath);
                }
                // When sbPersistentBundle is empty, bundledata.txt is not written and the old file
                // stays.
                if (sbPersistentBundle.Length > 0)
                {
                    File.WriteAllText(savepath + "/bundledata.txt", sbPersistentBundle.ToString());
                }
                SaveNewVersion();
                Unity2Java_SDKBreakPoint(5);

                m_Label.text = "游戏初始化，不同机器时间不同...";
                // Three yields give the label frames to draw before LoadScenes replaces its text.
                yield return null;
                yield return null;
                yield return null;
                LoadScenes();
            }
            else
            {
                Debug.Log("error--DownResource");
                ShowErrorTips(true, wwwErrorTipStr);
            }

        }
        else
        {
            LoadScenes();
        }
    }
    /// <summary>
    /// 下载文件。本地的数据文件(下载的热更新文件)，服务器(cdn)资源文件
    /// </summary>
    /// <param name="url">文件路径</param>
    /// <param name="targetFilePath">目标保存文件路径</param>
    /// <param name="bunldleInfo">定义结构</param>
    /// <param name="fileName">文件名</param>
    /// <param name="needLoadDict">添加到下载队列中</param>
    /// <returns></returns>
    IEnumerator Down2Persisten(string url, string targetFilePath, BundleDataInfo? bunldleInfo = null, string fileName = null, Dictionary<string, int> needLoadDict = null)
    {
        //等待3个文件同时下载完，3个可以是8个也可以是其他的数量，8是实验出来的。把服务器控制稳定的
        coroutineCount++;
        // Downloads one URL with no timeout and registers the request in cdnbundles while it runs.
        // Without a fileName, nothing is written to any status dictionary; without bunldleInfo,
        // the journal and hasDownList are left alone.
        WWW www = new WWW(url);
        cdnbundles.Add(www);
        yield return www;
        if (www.error == null)
        {
            string dir = Path.GetDirectoryName(targetFilePath);
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
            File.WriteAllBytes(targetFilePath, www.bytes);

            if (bunldleInfo != null)
            {
                BundleDataInfo upDataInfo = bunldleInfo.Value;
                sbHadUpdateBundle.Append(upDataInfo.bundleVersion);
                sbHadUpdateBundle.Append("&");
                sbHadUpdateBundle.Append(upDataInfo.bundleName);
                sbHadUpdateBundle.Append("&");
                sbHadUpdateBundle.AppendLine(upDataInfo.bundleSize.ToString());

                if (sbHadUpdateBundle.Length > 0)
                {
                    // The whole journal is rewritten after each file. An interruption therefore
                    // leaves every file finished in this run listed.
                    File.WriteAllText(hadDownPath, sbHadUpdateBundle.ToString());
                }
                //已完成 文件
                hasDownList.Add(upDataInfo.bundleName);
            }
            if (!string.IsNullOrEmpty(fileName) && needLoadDict != null)
            {
                // Success sets status 2 and removes the file's error count. On success, the
                // scheduler loops only check the counts of files that are still failing.
                needLoadDict[fileName] = 2;
                if (m_wwwIsErrorDict.ContainsKey(fileName))
                {
                    m_wwwIsErrorDict.Remove(fileName);
                }
            }
            else if (!string.IsNullOrEmpty(fileName) && m_wwwIsErrorDict.ContainsKey(fileName))
            {
                m_wwwIsErrorDict.Remove(fileName);
            }
        }
        else
        {
            //下载失败,记录失败次数
            if (!string.IsNullOrEmpty(fileName) && needLoadDict != null)
            {
                // Failure sets status 3. The count starts at 0 and goes up by one per later
                // failure, which gives four attempts in all.
                needLoadDict[fileName] = 3;
                if (m_wwwIsErrorDict.ContainsKey(fileName))
                {
                    m_wwwIsErrorDict[fileName]++;
                }
                else
                {
                    m_wwwIsErrorDict[fileName] = 0;
                }
            }
            else if (!string.IsNullOrEmpty(fileName))
            {
                if (m_wwwIsErrorDict.ContainsKey(fileName))
                {
                    m_wwwIsErrorDict[fileName]++;
                }
                else
                {
                    m_wwwIsErrorDict[fileName] = 0;
                }
            }
        }
        cdnbundles.Remove(www);

        www.Dispose();
        coroutineCount--;
    }

    private bool IsInsideSavePath(string targetFilePath)
    {
        // The base path gets a trailing separator. With savepath "/data/app", the target
        // "/data/app/../x" resolves to "/data/x" and "/data/apps/x" fails the prefix test too. The
        // ordinal comparison is case-sensitive.
        string basePath = Path.GetFullPath(string.IsNullOrEmpty(savepath) ? "." : savepath).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
        string fullPath = Path.GetFullPath(targetFilePath);
        return fullPath.StartsWith(basePath, StringComparison.Ordinal);
    }

    /// <summary>
    /// Parses "version&amp;name&amp;size" lines into a dictionary keyed by name. Lines with fewer
    /// than three fields are skipped, and a later line for the same name replaces an earlier one.
    /// It returns an empty dictionary when the file is missing.
    /// </summary>
    Dictionary<string, BundleDataInfo> ReadBundleData(string readPath)
    {
        Dictionary<string, BundleDataInfo> resultBundleData = new Dictionary<string, BundleDataInfo>();
        if (File.Exists(readPath))
        {
            string readText = File.ReadAllText(readPath);
            string[] bundleInfoArray = readText.Split(splitletters);

            //table=dungeonData&4178&8320
            for (int i = 0; i < bundleInfoArray.Length; i++)
            {
                if (!string.IsNullOrEmpty(bundleInfoArray[i]))
                {
                    string[] t = bundleInfoArray[i].Split('&');
                    // Non-numeric version or size fields make Int64.Parse throw a FormatException.
                    if (t != null && t.Length > 2)
                    {
                        BundleDataInfo bundleInfo = new BundleDataInfo
                        {
                            bundleName = t[1],
                            bundleVersion = Int64.Parse(t[0]),
                            bundleSize = Int64.Parse(t[2])
                        };
                        resultBundleData[t[1]] = bundleInfo;
                    }
                }
            }


        }
        return resultBundleData;
    }
    /// <summary>
    /// Tries each base URL in connectPathList in order, reusing one WWW object through InitWWW, and
    /// stops at the first successful transfer. Only the last failure's text is kept. An empty body
    /// counts as a failure.
    /// </summary>
    IEnumerator DownServer2Persisten(List<string> connectPathList, string urlWithOutConnectPath, string targetFilePath,
      BundleDataInfo? bunldleInfo = null, string fileName = null, Dictionary<string, int> needLoadDict = null)
    {
        //等待3个文件同时下载完，3个可以是8个也可以是其他的数量，8是实验出来的。把服务器控制稳定的
        coroutineCount++;

        WWW www = null;
        byte[] bytes = null;
        string errorStr = string.Empty;
        string url = string.Empty;
        bool isConnectTimeOut = false;
        float timeOutTemp = 0;
        float expectTimer= 0;

        // www is still null when it is added here.
        cdnbundles.Add(www);
        int indexAdd;
        int maxCount = connectPathList.Count;
        for (indexAdd = 0; indexAdd < maxCount; indexAdd++)
        {
            isConnectTimeOut = false;

            expectTimer = Time.realtimeSinceStartup;
            // The relative path is joined straight onto the base URL, so each base URL must end
            // with '/'.
            url = connectPathList[indexAdd] + urlWithOutConnectPath;
            if (www == null)
            {
                www = new WWW(url);
            }
            else
            {
                www.InitWWW(url, null, null);
            }

            timeOutTemp = www.progress;
            while (!www.isDone && www.error == null)
            {
                // A request stalls out only when 20 s pass with progress unchanged. Progress stuck
                // at 0.4 from 10 s times out after 30 s, while any change starts the 20 s count
                // again.
                if (Time.realtimeSinceStartup - expectTimer > timeout && timeOutTemp == www.progress)
                {
                    isConnectTimeOut = true;
                    break;
                }
                else
                {
                    if (timeOutTemp != www.progress)
                    {
                        expectTimer = Time.realtimeSinceStartup;
                        timeOutTemp = www.progress;
                    }
                }

                yield return m_endFrame;
            }
            if ((isConnectTimeOut || !string.IsNullOrEmpty(www.error)))
            {
                bytes = null;
                errorStr = string.Empty;
                if (isTestDownObj.activeSelf)
                {
                    if (!isConnectTimeOut)
                    {
                        errorStr = www.error;
                    }
                    else
                    {
                        errorStr = "connect time out " + fileName;
                    }
                }
                else if (!isConnectTimeOut)
                {
                    // Outside test mode, the URL is removed from the error text and the file name
                    // is added, so the message names only the bundle.
                    errorStr = www.error.Replace(url, "") + " " + fileName;
                }
                else
                {
                    errorStr = "connect time out " + fileName;
                }
                bytes = null;
                yield return m_endFrame;
                continue;
            }
            else
            {
                bytes = www.bytes;
                errorStr = string.Empty;
                break;
            }
        }
        if ((!string.IsNullOrEmpty(errorStr) || bytes == null || bytes.Length == 0))
        {
            UnityEngine.Debug.Log("<color=red> Error  :" + coroutineCount + "    " + errorStr + "</color>");
            if (!string.IsNullOrEmpty(fileName) && needLoadDict != null)
            {
                needLoadDict[fileName] = 3;
                if (m_wwwIsErrorDict.ContainsKey(fileName))
                {
                    m_wwwIsErrorDict[fileName]++;
                }
                else
                {
                    m_wwwIsErrorDict[fileName] = 0;
                }
                // Only the first error text per file is kept, until that file succeeds and its
                // entry is removed.
                if (!m_wwwCdnError.ContainsKey(fileName))
                {
                    m_wwwCdnError[fileName] = errorStr;
                }
            }
            else if (!string.IsNullOrEmpty(fileName))
            {
                if (m_wwwIsErrorDict.ContainsKey(fileName))
                {
                    m_wwwIsErrorDict[fileName]++;
                }
                else
                {
                    m_wwwIsErrorDict[fileName] = 0;
                }
                if (!m_wwwCdnError.ContainsKey(fileName))
                {
                    m_wwwCdnError[fileName] = errorStr;
                }

            }
        }
        else
        {
            string dir = Path.GetDirectoryName(targetFilePath);
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
            File.WriteAllBytes(targetFilePath, bytes);

            if (bunldleInfo != null)
            {
                BundleDataInfo upDataInfo = bunldleInfo.Value;
                sbHadUpdateBundle.AppendLine(upDataInfo.bundleVersion + "&" + upDataInfo.bundleName + "&" + upDataInfo.bundleSize);

                if (sbHadUpdateBundle.Length > 0)
                {
                    File.WriteAllText(hadDownPath, sbHadUpdateBundle.ToString());
                }
                //已完成 文件
                hasDownList.Add(upDataInfo.bundleName);
            }
            if (!string.IsNullOrEmpty(fileName) && needLoadDict != null)
            {
                needLoadDict[fileName] = 2;
                if (m_wwwIsErrorDict.ContainsKey(fileName))
                {
                    m_wwwIsErrorDict.Remove(fileName);
                }
                if (m_wwwCdnError.ContainsKey(fileName))
                {
                    m_wwwCdnError.Remove(fileName);
                }
            }
            else if (!string.IsNullOrEmpty(fileName))
            {
                if (m_wwwIsErrorDict.ContainsKey(fileName))
                {
                    m_wwwIsErrorDict.Remove(fileName);
                }
                if (m_wwwCdnError.ContainsKey(fileName))
                {
                    m_wwwCdnError.Remove(fileName);
                }
            }
        }
        cdnbundles.Remove(www);
        // A request whose last attempt timed out is not disposed; only the reference is dropped.
        if (www != null && !isConnectTimeOut)
        {
            www.Dispose();
        }
        www = null;
        coroutineCount--;
    }


    /// <summary>
    /// 检测新版本
    /// </summary>
    /// <returns>1 需要下载  0不需要  2客户端需要更新</returns>
    int DetectNewVersion()
    {
        // Compares the local version, raised to initversion when malformed or lower in major or
        // minor, with serverNewVersion. It returns 0 for a malformed server version, 2 when the
        // server's major*1000+minor is higher, and 1 when the patch is higher and neither major
        // nor minor is lower.
        string localVersion = GetLocalVersion();
        string[] localArray = localVersion.Split('.');
        string[] initArray = initversion.Split('.');
        if (localArray == null || localArray.Length < 3)
        {
            localArray = initArray;
        }
        // Local "0.9.9" with initversion "1.0.0" is replaced by "1.0.0", so an outdated version
        // file cannot force a client update.
        if (long.Parse(localArray[0]) < long.Parse(initArray[0])
            ||long.Parse(localArray[1]) < long.Parse(initArray[1]))
        {
               localArray = initArray;
        }
        string[] serverArray = serverNewVersion.Split('.');
        if (serverArray == null || serverArray.Length < 3)
        {
            return 0;
        }

        //服务器的大版本高于本地，客户端需要更新
        if (long.Parse(serverArray[0]) * 1000 + long.Parse(serverArray[1]) > long.Parse(localArray[0]) * 1000 + long.Parse(localArray[1]))
        {
            // Local "1.0.4" with server "1.1.0" gives 1001 against 1000, so 2 is returned. A minor
            // part of 1000 or more would spill into the major part.
            return 2;
        }
        //服务器的小版本高于本地，则需要下载资源
        if (long.Parse(serverArray[0]) >= long.Parse(localArray[0]) &&
            long.Parse(serverArray[1]) >= long.Parse(localArray[1]) &&               
            long.Parse(serverArray[2]) > long.Parse(localArray[2]))
        {
            // Local "1.0.4" with server "1.0.7" gives 1, while server "1.0.2" falls through to 0.
            return 1;
        }

        //不需要下载对应的表。
        return 0;
    }


    /// <summary>
    /// Returns true when the server version is malformed or lower in major or minor than the local
    /// version. For example, local "1.2.0" with server "1.1.5" returns true.
    /// </summary>
    bool LocalVersionIsHigh()
    {
        string localVersion = GetLocalVersion();
        string[] localArray = localVersion.Split('.');
        string[] initArray = initversion.Split('.');
        if (localArray == null || localArray.Length < 3)
        {
            localArray = initArray;
        }
        // Unlike DetectNewVersion, no initversion floor is applied here, so a low stored local
        // version is compared as it is.
        string[] serverArray = serverNewVersion.Split('.');
        if (serverArray == null || serverArray.Length < 3)
        {
            return true;
        }

        //服务器低，把本地版本号发回去
        if (long.Parse(serverArray[0]) < long.Parse(localArray[0])
            || long.Parse(serverArray[1]) < long.Parse(localArray[1]))
        {
            // Only major and minor are compared, so a lower server patch alone returns false.
            return true;
        }
        return false;
    }

    /// <summary>
    /// Returns true when there is no valid local version, or when any single part of initversion is
    /// larger than the matching local part.
    /// </summary>
    bool DetectIsNewStreamData()
    {
        //检查安装包的StreamingAsset目录BundleData和Client提供的initversion版本号,
        //查询是否需要拷贝StreamingAssets目录的BundleData。此BundleData用来写BundleData.txt
        string localVersion = GetLocalVersion();
        string[] localArray = localVersion.Split('.');
        if (localArray == null || localArray.Length < 3)
        {
            return true;
        }
        string[] initArray = initversion.Split('.');
        // The parts are compared one by one, not in order of significance. initversion "1.0.5"
        // against local "2.0.1" returns true because 5 > 1.
        if (long.Parse(initArray[0]) > long.Parse(localArray[0])
            || long.Parse(initArray[1]) > long.Parse(localArray[1])
            || long.Parse(initArray[2]) > long.Parse(localArray[2]))
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Resolves this device's own host name and returns true if any of its addresses is IPv4. DNS
    /// exceptions pass to the caller; DownUrl calls this inside its try block.
    /// </summary>
    bool IsIpv4()
    {
        System.Net.IPHostEntry addressipv4 = System.Net.Dns.GetHostEntry(System.Net.Dns.GetHostName());

        bool isIpv4 = false;

        foreach (IPAddress ipaddr in addressipv4.AddressList)
        {
            if (ipaddr.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
            {
                isIpv4 = true;
            }
        }
        return isIpv4;
    }
    /// <summary>
    /// Returns the address unchanged.
    /// </summary>
    public static string ResolveIPv4Address(string ipv4)
    {
        return ipv4;
    }

    /// <summary>
    /// Adds "?p=" and two random numbers of seven digits each, from 1000000 to 7999999, so every
    /// request has a new URL that no cache has seen. The result is only well-formed for a URL that
    /// has no query yet.
    /// </summary>
    public static string URLAntiCacheRandomizer(string url)
    {
        string randomized = "";
        randomized += UnityEngine.Random.Range(1000000, 8000000).ToString();
        randomized += UnityEngine.Random.Range(1000000, 8000000).ToString();
        string result = url + "?p=" + randomized;
        return result;
    }


    /// <summary>
    /// Fetches the version file from each URL in turn with a stall timeout and stops at the first
    /// success. On success it passes the text to ParseWWWVersionText; if every URL fails, it shows
    /// the error panel with a retry button.
    /// </summary>
    IEnumerator DownUrl(List<string> urlList)
    {
        m_Label.text = text5;
        WWW www = null;
        byte[] textBytes = null;
        string errorStr = string.Empty;
        string url = string.Empty;
        bool isConnectTimeOut = false;
        float timeOutTemp = 0;
        float expectTimer = 0;
        int indexAdd;
        int maxCount = urlList.Count;
        Uri uri=null;
        for (indexAdd = 0; indexAdd < maxCount; indexAdd++)
        {
            url = urlList[indexAdd];
            // The Uri is built outside the try block, so a malformed entry in the list ends the
            // coroutine with an exception.
            uri = new Uri(url);
            try
            {
                // A DNS failure skips this URL, and the loop moves on to the next one.
                IPAddress[] ipArray = Dns.GetHostAddresses(uri.Host);
                // On a device without an IPv4 address, the host is replaced by the first resolved
                // address, in brackets when it is IPv6. The rebuilt URL keeps the scheme, port and
                // path but drops any query.
                if (!IsIpv4() && ipArray.Length > 0)
                {
                    string host = ResolveIPv4Address(ipArray[0].ToString());
                    if (ipArray[0].AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6)
                    {
                        host = "[" + host + "]";
                    }
                    url = uri.Scheme + "://" + host + ":" + uri.Port + uri.AbsolutePath;
                }
            }
            catch (Exception ex)
            {
                Debug.LogError("Can't Resolve Address , url = " + url+" exeption = "+ex.ToString());
                continue;
            }

        //防止缓存
        if (www == null)
            {
                // The first attempt creates the request; later attempts reuse it through InitWWW
                // with a new random suffix.
                www = new WWW(URLAntiCacheRandomizer(url));
            }
            else
            {
                www.InitWWW(URLAntiCacheRandomizer(url), null, null);
            }
            timeOutTemp = www.progress;
            isConnectTimeOut = false;
            expectTimer = Time.realtimeSinceStartup;
            while (!www.isDone && string.IsNullOrEmpty(www.error))
            {
                if (Time.realtimeSinceStartup - expectTimer > timeout && timeOutTemp == www.progress)
                {
                    isConnectTimeOut = true;
                    break;
                }
                else
                {
                    if (timeOutTemp != www.progress)
                    {
                        expectTimer = Time.realtimeSinceStartup;
                        timeOutTemp = www.progress;
                    }
                }
                yield return m_endFrame;
            }
            // Any successful attempt clears errorStr, so failures of earlier URLs do not count
            // against it.
            if (!isConnectTimeOut && string.IsNullOrEmpty(www.error))
            {
                textBytes = www.bytes;
                errorStr = string.Empty;
                break;
            }
            else
            {
                errorStr = string.Empty;
                textBytes = null;
                if (isTestDownObj.activeSelf)
                {
                    if (!isConnectTimeOut)
                    {
                        errorStr = www.error;
                    }
                    else
                    {
                        errorStr = "connect time out " + url;
                    }
                }
                else if (!isConnectTimeOut)
                {
                    errorStr = www.error.Replace(url, "");
                }
                else
                {
                    errorStr = "connect time out " + url;
                }
                textBytes = null;
                yield return m_endFrame;
                continue;
            }
        }
        //打开版本文件
        if (textBytes == null || textBytes.Length <= 0 || !string.IsNullOrEmpty(errorStr))
        {
            // The status label names the last URL tried, taking the part after its last '/'.
            int lindex = url.LastIndexOf("/");
            string fileName = url.Remove(0, lindex + 1);
            if (isTestDownObj.activeSelf)
            {
                m_Label.text =  fileName+ " " +strError0;
            }
            else
            {
                m_Label.text = fileName + " " +  strError0;
            }

            ShowErrorTips(true, wwwErrorTipStr);
        }
        else
        {
            //版本文件版本
            ParseWWWVersionText(RemotePath, www.text);
        }

        // A request whose last attempt timed out is not disposed here.
        if (www != null && !isConnectTimeOut)
        {
            www.Dispose();
        }
        www = null;
    }

    /// <summary>
    /// 解析热更新版本号
    /// </summary>
    /// <param name="text"></param>
    void ParseWWWVersionText(string url,string text)
    {
        // Empty text skips the bundle check and goes straight to LoadScenes.
        if (!string.IsNullOrEmpty(text))
        {
            // The version file is '|'-separated. For "x|1.0.7|1.0.0", serverNewVersion becomes
            // "1.0.7".
            string[] allVersion = text.Split('|');
            if(allVersion.Length>1)
            {
                serverNewVersion = allVersion[1];

                serverNewVersion = serverNewVersion.Trim();

                Debug.Log(serverNewVersion+"***");
            }else
            {
                // A single-field file gives "0.0.0". Against a local "1.0.0", DetectNewVersion
                // then returns 0 and the game loads without an update.
                serverNewVersion = "0.0.0";
            }
            StartCoroutine(DownServerBundle());
        }
        else
        {
            LoadScenes();
        }
    }

    /// <summary>
    /// 下载服务器的版本文件并与本地进行比较，大致区分iOS审核机和正常情况
    /// </summary>
    /// <param name="urlList">url List 用于cdn异常时候替换地址</param>
    /// <param name="callback">回调，大版本直接走SDK检测，不需要进行服务器检测</param>
    /// <returns></returns>
    IEnumerator DownRemoteVersionAndCompare(List<string> urlList, Action<bool> callback)
    {
        // Uses the same fetch loop as DownUrl. On success it sets isIOSForCheckVersion from
        // IsRemoteBundleVersionLwerLocalBundleVersion and passes that result to the callback. On
        // total failure it shows the retry panel and never calls the callback.
        WWW www = null;
        byte[] textBytes = null;
        string errorStr = string.Empty;
        string url = string.Empty;
        bool isConnectTimeOut = false;
        float timeOutTemp = 0;
        float expectTimer = 0;
        int indexAdd;
        int maxCount = urlList.Count;
        Uri uri = null;
        for (indexAdd = 0; indexAdd < maxCount; indexAdd++)
        {
            url = urlList[indexAdd];
            uri = new Uri(url);
            try
            {
                IPAddress[] ipArray = Dns.GetHostAddresses(uri.Host);
                if (!IsIpv4() && ipArray.Length > 0)
                {
                    string host = ResolveIPv4Address(ipArray[0].ToString());
                    if (ipArray[0].AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6)
                    {
                        host = "[" + host + "]";
                    }
                    url = uri.Scheme + "://" + host + ":" + uri.Port + uri.AbsolutePath;
                }
            }
            catch (Exception ex)
            {
                Debug.LogError("Can't Resolve Address , url = " + url + " exeption = " + ex.ToString());
                continue;
            }

            //防止缓存
            if (www == null)
            {
                www = new WWW(URLAntiCacheRandomizer(url));
            }
            else
            {
                www.InitWWW(URLAntiCacheRandomizer(url), null, null);
            }
            timeOutTemp = www.progress;
            isConnectTimeOut = false;
            expectTimer = Time.realtimeSinceStartup;
            while (!www.isDone && string.IsNullOrEmpty(www.error))
            {
                if (Time.realtimeSinceStartup - expectTimer > timeout && timeOutTemp == www.progress)
                {
                    isConnectTimeOut = true;
                    break;
                }
                else
                {
                    if (timeOutTemp != www.progress)
                    {
                        expectTimer = Time.realtimeSinceStartup;
                        timeOutTemp = www.progress;
                    }
                }
                yield return m_endFrame;
            }
            if (!isConnectTimeOut && string.IsNullOrEmpty(www.error))
            {
                textBytes = www.bytes;
                errorStr = string.Empty;
                break;
            }
            else
            {
                errorStr = string.Empty;
                textBytes = null;
                if (isTestDownObj.activeSelf)
                {
                    if (!isConnectTimeOut)
                    {
                        errorStr = www.error;
                    }
                    else
                    {
                        errorStr = "connect time out " + url;
                    }
                }
                else if (!isConnectTimeOut)
                {
                    errorStr = www.error.Replace(url, "");
                }
                else
                {
                    errorStr = "connect time out " + url;
                }
                textBytes = null;
                yield return m_endFrame;
                continue;
            }
        }
        //打开版本文件
        if (textBytes == null || textBytes.Length <= 0 || !string.IsNullOrEmpty(errorStr))
        {
            int lindex = url.LastIndexOf("/");
            string fileName = url.Remove(0, lindex + 1);
            if (isTestDownObj.activeSelf)
            {
                m_Label.text = fileName + " " + strError0;
            }
            else
            {
                m_Label.text = fileName + " " + strError0;
            }

            ShowErrorTips(true, wwwErrorTipStr);
        }
        else
        {
            #region 根据version.txt文件判断本地信息
            // isIOSForCheckVersion set here decides which label text LoadScenes shows.
            if (IsRemoteBundleVersionLwerLocalBundleVersion(www.text))
            {
                isIOSForCheckVersion = true;
                if (callback != null)
                {
                    callback(true);
                }
            }
            else
            {
                isIOSForCheckVersion = false;
                if (callback != null)
                {
                    callback(false);
                }
            }
            #endregion
        }

        if (www != null && !isConnectTimeOut)
        {
            www.Dispose();
        }
        www = null;
    }

    /// <summary>
    /// SDK检测本地客户端是否低于服务器要求的最低版本，低于则不需要继续检测服务器
    /// 返回低于 IOSAudit=1; 否则IOSAudit=0
    /// </summary>
    /// <param name="remoteBundleVersion"></param>
    /// <returns></returns>
    bool IsRemoteBundleVersionLwerLocalBundleVersion(string remoteBundleVersion)
    {
        // The PlayerPrefs key is deleted first. A version text with fewer than three fields
        // therefore leaves the key absent, not stale.
        bool islower = false;
        if (PlayerPrefs.HasKey("IOSAuditVersion"))
        {
            PlayerPrefs.DeleteKey("IOSAuditVersion");
        }

        string localBundleVersion = GetLocalVersion();
        if (string.IsNullOrEmpty(localBundleVersion))
        {
            localBundleVersion = initversion;
        }

        localBundleVersion = localBundleVersion.Trim();

        #region 对config格式进行兼容处理 ExportTime|TableClient|ServerLowestVersion
        // Only the third '|' field, the lowest server version, is compared. Both local and server
        // versions need three numeric parts, or int.Parse or the array index throws.
        string[] parsedArr = remoteBundleVersion.Split('|');
        if (parsedArr.Length > 2)//三种方式客户端下载时都要比较大版本号
        {
            string[] localArray = localBundleVersion.Split('.');
            string[] serverArray = parsedArr[2].Split('.');
            int localVersion1, localVersion2, localVersion3;
            int serverVersion1, serverVersion2, serverVersion3;
            localVersion1 = int.Parse(localArray[0]);
            localVersion2 = int.Parse(localArray[1]);
            localVersion3 = int.Parse(localArray[2]);

            serverVersion1 = int.Parse(serverArray[0]);
            serverVersion2 = int.Parse(serverArray[1]);
            serverVersion3 = int.Parse(serverArray[2]);

            // The score is major*1000 + minor + patch. Local "1.2.3" scores 1005 and server
            // "1.2.0" scores 1002, so the result is true and 1 is stored. "1.0.5" and "1.5.0" both
            // score 1005.
            if (localVersion1 * 1000 + localVersion2+localVersion3 > serverVersion1 * 1000 + serverVersion2+serverVersion3)
            {
                islower = true;
                PlayerPrefs.SetInt("IOSAuditVersion", 1);
            }
            else
            {
                PlayerPrefs.SetInt("IOSAuditVersion", 0);
            }

            Debug.Log(string.Format("LocalBundleVersion:{0} RemoteBundleVersion:{1} islower:{2}", localBundleVersion, remoteBundleVersion, islower));
        }
        else
        {
            Debug.LogError("remoteBundleVersion config Error," + remoteBundleVersion);
        }
        #endregion

        return islower;
    }


    /// <summary>
    /// 开始下载
    /// </summary>
    void ClickDownCdnFile(GameObject go)
    {
        // Called from m_Btn or directly when on a local-area connection, in which case go is null.
        // It switches the tips panel to the progress view, computes the total size and starts
        // DownResource.
        if (m_DownTips.activeSelf == false)
        {
            m_DownTips.SetActive(true);
        }
        // Hiding the button stops a second click from starting a second DownResource.
        if (m_Btn.gameObject.activeSelf)
        {
            m_Btn.gameObject.SetActive(false);
        }
        if (m_beforedownLab.gameObject.activeSelf)
        {
            m_beforedownLab.gameObject.SetActive(false);
        }
        if (!m_dowingLab.gameObject.activeSelf)
        {
            m_dowingLab.gameObject.SetActive(true);
        }

        cursize = 0;
        allsize = 0;
        if (needUpdateBundleInfoDict.Count > 0)
        {
            foreach (KeyValuePair<string, BundleDataInfo> item in needUpdateBundleInfoDict)
            {
                allsize = allsize + item.Value.bundleSize;
            }
            // Three files totalling 10,485,760 bytes give 10240 KB, then 1024, and 10.24 megabytes
            // in the label.
            allsize = Mathf.Floor((allsize / 1024 * 0.1f)) * 0.01f;
        }
        //初始值为0
        m_dowingLab.text = string.Format(text4, 0, allsize);
        //没有3G网络警告
        {
            // Sends "Game_Start_Update" before the download coroutine starts.
            Unity2Java_SDKBreakPoint(4);
            StartCoroutine(DownResource());
        }

    }

    /// <summary>
    /// 显示详情
    /// </summary>
    void ShowCdnDetail()
    {
        // Switches the tips panel to the prompt view with the confirm button. The download waits
        // until m_Btn calls ClickDownCdnFile.
        if (m_DownTips.activeSelf == false)
        {
            m_DownTips.SetActive(true);
        }
        if (m_beforedownLab.gameObject.activeSelf == false)
        {
            m_beforedownLab.gameObject.SetActive(true);
        }
        if (m_dowingLab.gameObject.activeSelf)
        {
            m_dowingLab.gameObject.SetActive(false);
        }

        if (!m_Btn.gameObject.activeSelf)
        {
            m_Btn.gameObject.SetActive(true);
        }

        cursize = 0;
        allsize = 0;
        if (needUpdateBundleInfoDict.Count > 0)
        {
            foreach (KeyValuePair<string, BundleDataInfo> item in needUpdateBundleInfoDict)
            {
                allsize = allsize + item.Value.bundleSize;
            }
            // Same megabyte conversion as ClickDownCdnFile; the result fills text6.
            allsize = Mathf.Floor((allsize / 1024 * 0.1f)) * 0.01f;
			string detailTips = string.Format(text6, allsize);
            m_beforedownLab.text = detailTips;
        }
        isShowCdnDetial = true;
    }

	

    /// <summary>
    /// 下载失败或者文件出错时
    /// </summary>
    void ShowReTryDown()
    {
        // Shows the retry view. tryDownCount counts calls for the component's lifetime: the first
        // three show the generic error, and from the fourth on it shows the give-up text and every
        // recorded per-file error.
        if (m_DownTips.activeSelf == false)
        {
            m_DownTips.SetActive(true);
        }
        if (m_beforedownLab.gameObject.activeSelf)
        {
            m_beforedownLab.gameObject.SetActive(false);
        }
        if (!m_dowingLab.gameObject.activeSelf)
        {
            m_dowingLab.gameObject.SetActive(true);
        }


        if (!m_Btn.gameObject.activeSelf)
        {
            m_Btn.gameObject.SetActive(true);
        }
        // tryDownCount goes up after this check, so calls with counts 0, 1 and 2 get the generic
        // message.
        if (tryDownCount < 3)
        {
            m_dowingLab.text = wwwErrorTipStr;
        }
        else
        {
            if (!m_beforedownLab.gameObject.activeSelf)
            {
                m_beforedownLab.gameObject.SetActive(true);
                m_beforedownLab.text = wwwCountOutString;
            }
            string errorDetail = "";

            foreach (KeyValuePair<string, string> item in m_wwwCdnError)
            {
                errorDetail = errorDetail + item.Value + "\n";
            }
            m_dowingLab.text = errorDetail;
        }
        isShowCdnDetial = false;
        tryDownCount++;
    }

    /// <summary>
    /// 下载服务器资源列表数据
    /// </summary>
    /// <param name="connectPathList">请求地址列表</param>
    /// <param name="urlWithOutConnectPath">没有Connect的地址</param>
    /// <param name="bundleData">下载到的数据</param>
    /// <returns></returns>
    IEnumerator OnDownServerBundleListData(List<string> connectPathList, string urlWithOutConnectPath, Dictionary<string, BundleDataInfo> bundleData)
    {
        // Fetches the server bundle list from each base URL in turn with a stall timeout. If all
        // fail, it sets bLoadBundleDataFail so that DownServerBundle retries. On success it parses
        // "version&name&size" lines into bundleData, where later lines replace earlier ones.
        WWW www = null;
        string textTemp = null;
        string errorStr = string.Empty;
        string url = string.Empty;
        bool isConnectTimeOut = false;
        float timeOutTemp = 0;
        float expectTimer = 0;
        int indexAdd;
        int maxCount = connectPathList.Count;//urlList
        for (indexAdd = 0; indexAdd < maxCount; indexAdd++)
        {
            isConnectTimeOut = false;
            expectTimer = Time.realtimeSinceStartup;
            url = connectPathList[indexAdd] + urlWithOutConnectPath;
            if (www == null)
            {
                www = new WWW(url);
            }
            else
            {
                www.InitWWW(url, null, null);
            }

            timeOutTemp = www.progress;
            while (!www.isDone && www.error == null)
            {
                if (Time.realtimeSinceStartup - expectTimer > timeout && timeOutTemp == www.progress)
                {
                    isConnectTimeOut = true;
                    break;
                }
                else
                {
                    if (timeOutTemp != www.progress)
                    {
                        expectTimer = Time.realtimeSinceStartup;
                        timeOutTemp = www.progress;
                    }
                }
                yield return m_endFrame;
            }
            if (isConnectTimeOut || !string.IsNullOrEmpty(www.error))
            {
                if (isTestDownObj.activeSelf)
                {
                    errorStr = url +"  "+ www.error;
                }
                else if (!isConnectTimeOut)
                {
                    errorStr = www.error.Replace(url, "");
                }
                else
                {
                    errorStr = url + "  "+"connect time out ";
                }
                textTemp = string.Empty;
                yield return m_endFrame;
            }
            else
            {
                textTemp = www.text;
                errorStr = string.Empty;
                break;
            }
        }
        // A successful but empty response sets no flag and parses nothing. FillUpdateData then
        // queues nothing, and the flow goes on to LoadScenes.
        if (!string.IsNullOrEmpty(errorStr))
        {
            bLoadBundleDataFail = true;
            if (isTestDownObj.activeSelf)
            {
                m_Label.text = urlWithOutConnectPath + " " + strError0;
                Debug.LogError(errorStr);
            }

        }
        else if (!string.IsNullOrEmpty(textTemp))
        {

            string readText = textTemp;
            string[] bundleInfoArray =readText.Split(splitletters);
            for (int i = 0; i < bundleInfoArray.Length; i++)
            {
                if (!string.IsNullOrEmpty(bundleInfoArray[i]))
                {
                    string[] t = bundleInfoArray[i].Split('&');
                    if (t != null)
                    {
                        BundleDataInfo bundleInfo = new BundleDataInfo
                        {
                            bundleName = t[1],
                            bundleVersion = Int64.Parse(t[0])
                        };
                        // A line with fewer than three fields throws here when t[1] or t[2] is
                        // read.
                        bundleInfo.bundleSize=Int64.Parse(t[2]);
                        bundleData[t[1]] = bundleInfo;
                    }
                }
            }
        }

        if (www != null && !isConnectTimeOut)
        {
            www.Dispose();
        }
        www = null;
        yield return null;
    }

    /// <summary>
    /// Saves the server version only while DetectNewVersion still returns 1. Because it reads
    /// currentVersion.txt, it has to run before anything else rewrites that file.
    /// </summary>
    void SaveNewVersion()
    {
        string newVersion = serverNewVersion;
        if (DetectNewVersion() == 1)
        {
            SaveNewVersionToLocal(newVersion);
        }
    }
    /// <summary>
    /// 运行平台名称
    /// </summary>
    public string RuntimePlat
    {
        get
        {
            // Platform folder name used in every CDN and package path. Any platform other than
            // Android or iPhone uses "pc".
            string plat = "pc";
            if (Application.platform == RuntimePlatform.Android)
            {
                plat = "android";
            }
            else if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                plat = "ios";
            }
            return plat;
        }
    }

    string RemotePath
    {
        get
        {
            // cdnRoot must end with '/', since the platform folder is joined straight onto it.
            return cdnRoot + RuntimePlat+"/";
        }
    }

    string RemotePathTwo
    {
        get
        {
            // Builds the same string as RemotePath.
            return cdnRoot + RuntimePlat + "/";
        }
    }

    string RemotePathThree
    {
        get
        {
            return cdnRoot + RuntimePlat + "/";
        }
    }

    string VersionFile
    {
        get
        {
            // Release version file. The "Two" and "Three" variants below build the same URL.
            return cdnRoot + RuntimePlat + "/version.txt";
        }
    }

    string VersionTestFile
    {
        get
        {
            // Version file used when IsTestDownLoadObj is active. The "Two" and "Three" variants
            // build the same URL.
            return cdnRoot + RuntimePlat + "/versionTestDownLoad.txt";
        }
    }

    string VersionFileTwo
    {
        get
        {
            return cdnRoot + RuntimePlat + "/version.txt";
        }
    }

    string VersionTestFileTwo
    {
        get
        {
            return cdnRoot + RuntimePlat + "/versionTestDownLoad.txt";
        }
    }

    string VersionFileThree
    {
        get
        {
            return cdnRoot + RuntimePlat + "/version.txt";
        }
    }

    string VersionTestFileThree
    {
        get
        {
            return cdnRoot + RuntimePlat + "/versionTestDownLoad.txt";
        }
    }

    string StreamPath
    {
        //本地资源默认路径,需要考虑平台
        get
        {
            return "jar:file://" + Application.dataPath + "!/" + "assets" + "/" + RuntimePlat + "/";
        }
    }

    //保存本地版本号
    public void SaveNewVersionToLocal(string newVersion)
    {
        // Updates the static versionNumber and the file together.
        versionNumber = newVersion;
        File.WriteAllText(versionPath, newVersion);
        Debug.Log("write to currentVersion.txt:" + versionNumber);
    }
    //读取本地版本号
    public string GetLocalVersion()
    {
        // Returns an empty string when the file is missing, which every version check treats as an
        // invalid local version. Non-empty text also refreshes the static versionNumber.
        if (!File.Exists(versionPath))
        {
            return "";
        }
        string localVersion = File.ReadAllText(versionPath);
        if (!string.IsNullOrEmpty(localVersion))
        {
            versionNumber = localVersion;
        }
        return localVersion;
    }
    /// <summary>
    /// Empties the bundle tables and the index builders. coroutineCount, m_wwwIsErrorDict,
    /// hasDownList, countDownBundleData and tryDownCount are not touched; the schedulers reset the
    /// first three themselves.
    /// </summary>
    private void Clear()
    {
        connecttimes = 0;
        serverBundleData.Clear();
        presistenData.Clear();
        streamBundleData.Clear();

        hadDownBundleDict.Clear();
        sbHadUpdateBundle.Remove(0, sbHadUpdateBundle.Length);
        needUpdateBundleInfoDict.Clear();
        sbPersistentBundle.Remove(0, sbPersistentBundle.Length);
        needUpdateDict.Clear();
        cdnbundles.Clear();


    }
    private int connecttimes = 0;
    /// <summary>
    /// Extra list-fetch attempts made by DownServerBundle, capped at three.
    /// </summary>
    private int countDownBundleData = 0;
    private int downall = 0;
    private int down = 0;
    private uint zipcount = 0;
    private uint unzip = 0;
    private bool beginUnzip = false;
    private bool downSlider = false;
    private bool unzipSlider = false;
    private bool downcdnfiles = false;
    /// <summary>
    /// Number of ShowReTryDown calls; from three on, it switches to the detailed error view.
    /// </summary>
    private int tryDownCount = 0;
    /// <summary>
    /// True only during DownConfigTable's copy loop; it gates UpdateDownStreamConfigData.
    /// </summary>
    private bool isDownStreamConfig;
    private bool isDownResource;
    private bool isDownZipBundleData;
    private bool isZipBundleReleaseOK;
    /// <summary>
    /// Number of download coroutines running. Each Down2Persisten and DownServer2Persisten adds one
    /// at its start and removes one at its end, and the schedulers start new work only below 3.
    /// </summary>
    private int coroutineCount;

    /// <summary>
    /// 测试专用
    /// </summary>
    GameObject isTestDownObj;
    float starttime;

    /// <summary>
    /// Total to download, in two-decimal megabytes after the conversion.
    /// </summary>
    private float allsize = 0;
    /// <summary>
    /// Running sum in bytes, converted to megabytes only for display.
    /// </summary>
    private float cursize = 0;

    #region 实体类属性
    /// <summary>
    /// Init assigns this field and the other serialized UI fields again by hierarchy path.
    /// </summary>
    [SerializeField]
    UISlider m_Slider;
    [SerializeField]
    GameObject m_DownTips;
    [SerializeField]
    UILabel m_Label;
    [SerializeField]
    GameObject m_SliderParent;
    [SerializeField]
    GameObject m_Btn;
    [SerializeField]
    UILabel m_beforedownLab;
    [SerializeField]
    UILabel m_dowingLab;
    /// <summary>
    /// 出错要退出游戏时候的判定
    /// </summary>
    [SerializeField]
    GameObject m_ErrorTips;
    [SerializeField]
    GameObject m_ErrorTipsOkBtn;
    [SerializeField]
    GameObject m_ErrorReTryBtn;
    [SerializeField]
    UIGrid m_ErrorGrid;
    [SerializeField]
    UILabel m_ErrorTextLabel;
    /// <summary>
    /// Splash element faded out by StartShireFirst1.
    /// </summary>
    GameObject garreDexObj;

    /// <summary>
    /// Both panels stay active and are swapped only by setting their alpha.
    /// </summary>
    UIPanel downTrans;
    UIPanel shireTrans;


    /// <summary>
    /// Set by OnDownServerBundleListData when every base URL failed, and reset by DownServerBundle
    /// before each attempt.
    /// </summary>
    private bool bLoadBundleDataFail;
    enum UnZipStep
    {
        None,
        Stream,
        Bundle,
    }
    UnZipStep step;
    /// <summary>
    /// 检测苹果服务器是否低于国内服务器的版本，审核专用数据
    /// </summary>
    GameObject m_DownNewVersionTip;
    GameObject m_DownNewVersionTipOKBtn;
    GameObject m_DownNewVersionTipCancelBtn;
    /// <summary>
    /// Written only by DownRemoteVersionAndCompare, and read by LoadScenes to choose the label
    /// text.
    /// </summary>
    private bool isIOSForCheckVersion;

    /// <summary>
    /// 安卓点返回按键变为退出界面
    /// </summary>
    GameObject m_BackPanel;

    GameObject m_backOKBtn;
    GameObject m_backCancelBtn;

    /// <summary>
    /// The values native code sends to GetSDkMsg, as decimal strings.
    /// </summary>
    enum SDK_ReturnCode
    {
        InitSucess = 1,
        InitFail = 2
    }

    /// <summary>
    /// A value type, so a missed TryGetValue gives a null name with version and size of 0. Each
    /// field comes from a "version&amp;name&amp;size" line, with version and size parsed as Int64.
    /// </summary>
    public struct BundleDataInfo
    {
        public string bundleName;
        public Int64 bundleVersion;
        public Int64 bundleSize;
    }

	#endregion

	#region 获取手机可用内存
	/// <summary>
	/// Free storage as reported by native code; it stays 0 until Java2Unity_Memory has run.
	/// </summary>
	long _memorySize=0;


	#endregion

    /// <summary>
    /// 下载压缩包对应的类
    /// </summary>
    MyHttpDownLoad myHttpDownLoader;
    
}
