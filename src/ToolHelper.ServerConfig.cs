/*
 * Helpers on the ToolHelper singleton for quality-colored item and pet frames and textures, button
 * sprite animations, mount skill icons, reading local config text files and the remote server
 * list, setting up materials from stored property data, get-or-add component wrappers, pet data
 * serialization, input cleanup and gray/normal atlas swapping. Texture and effect loaders go
 * through MiracleResourceManager and finish in callbacks, so their work lands after the call
 * returns. GetServerConfig is a coroutine that tries each address until one answers, then hands
 * the body to SplitServerConfig, which fills the ClientServerInfo table. Shared state lives in
 * fields of the partial class, such as AtlasLists, ShieldWordsData, gameIdAndServerCoinfig and the
 * lazily filled attribute id arrays.
 */
using UnityEngine;
using System.Collections;
using Proto;
using System.Collections.Generic;
using System;
using System.Text;
using System.IO;
using WellFired;
using System.Text.RegularExpressions;

/// <summary>
/// 公共方法
/// </summary>
public partial class ToolHelper : Singleton<ToolHelper>
{
    #region 品质
    /// <summary>
    /// Wraps text in an NGUI color tag: the prefix comes from GetPetHexColor and "[-]" closes it.
    /// If that call returned "[ff0000]", then "Hi" would become "[ff0000]Hi[-]".
    /// </summary>
    public string CombineHexColor(Dictionary<int, List<string>> datas, string text)
    {
        StringBuilder sb = new StringBuilder();
        sb.Append(GetPetHexColor(datas));
        sb.Append(text);
        sb.Append("[-]");
        return sb.ToString();
    }
    /// <summary>
    /// Tints the frame sprite with the item palette and shows it only for colors above white, so a
    /// white item has no visible frame. The optional fx sprite is passed on to SetItemQulity.
    /// </summary>
    public void SetItemStaticQulity(int color, UISprite sprite, UISprite fx = null, int idx = 0)
    {
        if (null == sprite)
        {
            return;
        }
        sprite.color = GetRGBColor(color);
        bool showFrame = color > (int)ItemColor.ItemColor_White;
        // SetActive is called only when the state really changes, so repeated refreshes don't
        // toggle the object.
        if (sprite.gameObject.activeSelf != showFrame)
        {
            sprite.gameObject.SetActive(showFrame);
        }
        SetItemQulity(color, fx);
    }
    /// <summary>
    /// Same flow as SetItemStaticQulity, but the tint comes from the pet palette (GetPetRGBColor)
    /// instead of the item palette.
    /// </summary>
    public void SetPetQulityColor(int color, UISprite sprite, UISprite fx = null)
    {
        if (null == sprite)
        {
            return;
        }
        sprite.color = GetPetRGBColor(color);
        bool showFrame = color > (int)ItemColor.ItemColor_White;
        if (sprite.gameObject.activeSelf != showFrame)
        {
            sprite.gameObject.SetActive(showFrame);
        }
        SetItemQulity(color, fx);
    }
    /// <summary>
    /// Loads the quality title background for a pet into a UITexture. White, green, blue and purple
    /// map to the ItemQuality textures named below; any other color leaves mName empty.
    /// </summary>
    public void SetPetQualityTitleBg(UITexture texture, int color)
    {
        if (null != texture)
        {
            string mName = "";
            switch (color)
            {
                case (int)ItemColor.ItemColor_White:
                    mName = "ItemQuality_01";
                    break;
                case (int)ItemColor.ItemColor_Green:
                    mName = "ItemQuality_02";
                    break;
                case (int)ItemColor.ItemColor_Blue:
                    mName = "ItemQuality_04";
                    break;
                case (int)ItemColor.ItemColor_Purple:
                    mName = "ItemQuality_05";
                    break;
            }
            // If the current texture already ends with the wanted name, nothing is reloaded.
            // Otherwise the slot is cleared first, so the old texture doesn't stay visible while
            // the new one loads.
            if (null != texture.mainTexture)
            {
                if (texture.mainTexture.name.EndsWith(mName))
                {
                    return;
                }
                else
                {
                    texture.mainTexture = null;
                }
            }
            // The cached bundle entry for this name is removed before loading again, so the load
            // below goes back to the resource manager rather than reusing an earlier entry.
            MiracleResourceManager.Instance.RemoveLoadAssetBundle(mName, MiracleEnumType.TargetType.TEXTURE, false);
            MiracleResourceManager.Instance.LoadAssetBundle(mName, MiracleEnumType.TargetType.TEXTURE, typeof(Texture), delegate(UnityEngine.Object asset)
            {
                Texture temp = (Texture)asset;
                if (temp != null)
                {
                    // The callback runs later, and another load may have filled the slot in the
                    // meantime. That texture is destroyed (asset destruction allowed by the true
                    // flag) before the new one is assigned.
                    if (null != texture.mainTexture)
                    {
                        UnityEngine.Object.DestroyImmediate(texture.mainTexture, true);
                        texture.mainTexture = null;
                    }
                    texture.mainTexture = temp;
                    texture.Update();
                    temp = null;
                }
            });
        }
    }


    /// <summary>
    /// Shows the star sprite for a pet step. Step 0 hides the sprite and clears its name. Steps 1
    /// to 5 map to Mounts_Star01 to Mounts_Star05. A larger step leaves the sprite visible with
    /// whatever name it had before.
    /// </summary>
    public void SetPetStep(UISprite m_StepNum, uint petStep = 0)
    {
        m_StepNum.gameObject.SetActive(petStep != 0);
        switch (petStep)
        {
            case 0:
                m_StepNum.spriteName = "";
                break;
            case 1:
                m_StepNum.spriteName = "Mounts_Star01";
                break;
            case 2:
                m_StepNum.spriteName = "Mounts_Star02";
                break;
            case 3:
                m_StepNum.spriteName = "Mounts_Star03";
                break;
            case 4:
                m_StepNum.spriteName = "Mounts_Star04";
                break;
            case 5:
                m_StepNum.spriteName = "Mounts_Star05";
                break;
        }
        // Tells NGUI to rebuild the widget, so the new sprite name is drawn.
        m_StepNum.MarkAsChanged();
    }

    /// <summary>
    /// Drives the special-effect overlay. The fx sprite is shown only for the Samsung and
    /// AngelWeapon colors, each with its own sprite name, and is hidden for every other color. A
    /// null sprite means there is no overlay and the call does nothing.
    /// </summary>
    private void SetItemQulity(int color, UISprite sprite)
    {
        if(sprite == null)
        {
            return;
        }

        bool fxState = false;
        if (color == (int)ItemColor.ItemColor_Samsung)
        {
            sprite.spriteName = "UI_Samsung";
            fxState = true;
        }
        else if (color == (int)ItemColor.ItemColor_AngelWeapon)
        {
            sprite.spriteName = "UI_AngelWeapon";
           fxState = true;
        }

        if (sprite.gameObject.activeSelf != fxState)
        {
            sprite.gameObject.SetActive(fxState);
        }
    }

    #endregion

    #region 加载
    /// <summary>
    /// Loads the item quality frame texture for a color into a UITexture. Purple and the three star
    /// colors share ItemQuality_04, and Gold and Angel share ItemQuality_05. Unlike
    /// SetPetQualityTitleBg, this does not drop the cached bundle before loading.
    /// </summary>
    public void LoadTexture(UITexture texture, int color, int idx = 0)
    {
        if (null != texture)
        {
            string mName = "";

            switch (color)
            {

                case (int)ItemColor.ItemColor_White:
                    mName = "ItemQuality_01";
                    break;
                case (int)ItemColor.ItemColor_Green:
                    mName = "ItemQuality_02";
                    break;
                case (int)ItemColor.ItemColor_Blue:
                    mName = "ItemQuality_03";
                    break;
                case (int)ItemColor.ItemColor_Purple:
                case (int)ItemColor.ItemColor_Star_1:
                case (int)ItemColor.ItemColor_Star_2:
                case (int)ItemColor.ItemColor_Star_3:
                    mName = "ItemQuality_04";
                    break;
                case (int)ItemColor.ItemColor_Gold:
                    mName = "ItemQuality_05";
                    break;
                case (int)ItemColor.ItemColor_Orange:
                    mName = "ItemQuality_06";
                    break;
                case (int)ItemColor.ItemColor_Angel:
                    mName = "ItemQuality_05";
                    break;
            }

            // Skips the load when the frame already shows the wanted texture, and otherwise clears
            // it before the asynchronous load begins.
            if (null != texture.mainTexture)
            {
                if (texture.mainTexture.name.EndsWith(mName))
                {
                    return;
                }
                else
                {
                    texture.mainTexture = null;
                }
            }

            MiracleResourceManager.Instance.LoadAssetBundle(mName, MiracleEnumType.TargetType.TEXTURE, typeof(Texture), delegate(UnityEngine.Object asset)
            {
                Texture temp = (Texture)asset;
                if (temp != null)
                {
                    // A texture assigned by an earlier load that finished while this one was
                    // pending is destroyed, so only the newest one stays on the widget.
                    if (null != texture.mainTexture)
                    {
                        UnityEngine.Object.DestroyImmediate(texture.mainTexture, true);
                        texture.mainTexture = null;
                    }
                    texture.mainTexture = temp;
                    texture.Update();
                    temp = null;
                }
            });
        }
    }
    #endregion
    #region 特效
    /// <summary>
    /// Hides the first UISpriteAnimation found under parent, including inactive children. Other
    /// animations under the same parent are left alone.
    /// </summary>
    public void HideBtnEffect(Transform parent)
    {
        UISpriteAnimation[] animations = parent.GetComponentsInChildren<UISpriteAnimation>(true);
        if (animations.Length > 0 && null != animations[0] && animations[0].gameObject.activeSelf)
        {
            animations[0].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Re-activates the first UISpriteAnimation under parent when one exists. When none is found,
    /// it builds a new effect object through CreateBtnEffect. Each call with no existing animation
    /// starts a new asynchronous creation.
    /// </summary>
    public void ShowBtnEffect(Transform parent, int depth, int width, int height, string atlasName, string prefix)
    {
        UISpriteAnimation[] animations = parent.GetComponentsInChildren<UISpriteAnimation>(true);

        if (animations.Length > 0)
        {
            if (null != animations[0])
            {
                if (!animations[0].gameObject.activeSelf)
                {
                    animations[0].gameObject.SetActive(true);
                }
            }
            else
            {
                CreateBtnEffect(parent, depth, width, height, atlasName, prefix);
            }
        }
        else
        {
            CreateBtnEffect(parent, depth, width, height, atlasName, prefix);
        }
    }
    /// <summary>
    /// Loads the "effect" UI prefab, clones it under parent at unit scale and zero local position,
    /// and copies the parent's layer so the same UI camera renders it. It then adds a looping
    /// sprite animation that uses prefix to pick frames from the atlas.
    /// </summary>
    private void CreateBtnEffect(Transform parent, int depth, int width, int height, string atlasName, string prefix)
    {
        MiracleResourceManager.Instance.LoadUIAssetBundle("effect", MiracleEnumType.TargetType.UI, typeof(GameObject), delegate(UnityEngine.Object asset)
        {
            GameObject obj = (GameObject)UnityEngine.Object.Instantiate((GameObject)asset);
            if (null != obj)
            {
                obj.transform.parent = parent;
                obj.transform.localScale = Vector3.one;
                obj.transform.localPosition = Vector3.zero;
                obj.layer = parent.gameObject.layer;
                UISpriteAnimation ani = Singleton<ToolHelper>.Instance.AddComponent<UISpriteAnimation>(obj);
                ani.namePrefix = prefix;
                ani.loop = true;
                UISprite sprite = Singleton<ToolHelper>.Instance.AddComponent<UISprite>(obj);
                // The atlas arrives in a second callback, so depth and size are set only once it
                // is available. Until then the sprite has no atlas.
                Singleton<MiracleAtlas>.Instance.GetUIAtlas(atlasName, delegate(UIAtlas atlas)
                {
                    sprite.atlas = atlas;
                    sprite.depth = depth;
                    sprite.width = width;
                    sprite.height = height;
                });
            }
        });
    }
    #endregion
    #region 伙伴
    /// <summary>
    /// Picks a mount skill icon by looking the id up in two '#'-separated id lists from ConstData
    /// 169 and 170. Both lists are read once and kept in fields. Matching compares the id's decimal
    /// text, so if entry 169 held "3#7", id 7 would give Mounts_Skill01. An id found in both lists
    /// counts as primary, and an id in neither gives Mounts_Skill03.
    /// </summary>
    public string GetHorseRaraTypeIcons(uint id)
    {
        if (primeryAttrId == null)
        {
            ConstData cd = InfoMgr<ConstData>.Instance.GetInfo(169);
            primeryAttrId = cd.constdata.Split('#');
        }
        if (secondyAttrId == null)
        {
            ConstData cd = InfoMgr<ConstData>.Instance.GetInfo(170);
            secondyAttrId = cd.constdata.Split('#');
        }
        string horseIcons = string.Empty;

        if (Array.IndexOf(primeryAttrId, id.ToString()) != -1)
        {
            horseIcons = "Mounts_Skill01";
        }
        else if (Array.IndexOf(secondyAttrId, id.ToString()) != -1)
        {
            horseIcons = "Mounts_Skill02";
        }
        else
        {
            horseIcons = "Mounts_Skill03";
        }
        return horseIcons;
    }

    #endregion
    #region 网络配置、客户端列表
    /// <summary>
    /// Reads worldserverconfig.txt under the given folder into gameIdAndServerCoinfig. Each line
    /// that doesn't start with "//" is split on '|'. The first field is parsed as an int id and the
    /// second is stored as its value, so "3|abc" maps 3 to "abc". If an id repeats, the first line
    /// wins, and a non-numeric id makes Int32.Parse throw.
    /// </summary>
    private void LoadTxtData(string file)
    {
        string path = file + "worldserverconfig.txt";
        if (!File.Exists(path))
            DebugUtil.LogError("file not exits:" + path);

        using (FileStream fs = File.Open(path, FileMode.Open, FileAccess.Read, FileShare.Read))
        {
            using (StreamReader sr = new StreamReader(fs))
            {
                string line = "";

                while ((line = sr.ReadLine()) != null)
                {
                    if (!line.StartsWith("//"))
                    {
                        string[] fields = line.Split(('|'));
                        int id = Int32.Parse(fields[0]);
                        if (!gameIdAndServerCoinfig.ContainsKey(id))
                        {
                            gameIdAndServerCoinfig.Add(id, fields[1]);
                        }
                    }
                }
                sr.Close();
            }
            fs.Close();
        }
    }
    /// <summary>
    /// Reads WorldConfigUrl.txt under the file field and returns the number in the second '|'
    /// field. Every line overwrites v, so the last line decides. A missing file returns -1, and an
    /// empty file returns 0.
    /// </summary>
    public int LoadServerConfigURL()
    {
        string path = file + "WorldConfigUrl.txt";
        int v = 0;
        if (!File.Exists(path))
        {
            DebugUtil.LogError("file not exits:" + path);
            return -1;
        }

        using (FileStream fs = File.Open(path, FileMode.Open, FileAccess.Read, FileShare.Read))
        {
            using (StreamReader sr = new StreamReader(fs))
            {
                string line = "";

                while ((line = sr.ReadLine()) != null)
                {
                    string[] fields = line.Split(('|'));
                    // TryParse sets v to 0 when parsing fails, so a bad last line yields 0 rather
                    // than a value from an earlier line.
                    int.TryParse(fields[1], out v);
                }
                sr.Close();
            }
            fs.Close();
        }

        return v;
    }

    /// <summary>
    /// Returns the contents of currentVersion.txt in persistent storage, with no trimming. An empty
    /// file falls back to MiracleDownManager.versionNumber, and a missing file falls back to
    /// MiracleDownManager.initversion.
    /// </summary>
    public string GetLocalVersion()
    {
        string localVersionPath = Application.persistentDataPath + "/currentVersion.txt";
        string localVersion = "";

        if (File.Exists(localVersionPath))
        {
            localVersion = File.ReadAllText(localVersionPath);
            if (string.IsNullOrEmpty(localVersion))
            {
                localVersion = MiracleDownManager.versionNumber;
            }
        }
        else
        {
            localVersion = MiracleDownManager.initversion;
        }

        return localVersion;
    }

    /// <summary>
    /// Decides split-package mode from whether splitpackageurl.txt exists under the given folder.
    /// When it exists, the last line that doesn't start with "//" becomes splitUrl. If MyHttp
    /// reports that not all files are unpacked, Update.a and splitbundledata.txt are downloaded
    /// into persistent storage and progress display is switched on. Otherwise progress is set to
    /// 100 and hidden.
    /// </summary>
    public void CheckIsUsingSplitPackage(string file)
    {
        if (MiracleGameManager.Instance == null)
        {
            return;
        }
        string path = file + "splitpackageurl.txt";
        if (!File.Exists(path))
        {
            MiracleGameManager.Instance.isSplitPackageEdition = false;
            return;
        }
        else
        {
            MiracleGameManager.Instance.isSplitPackageEdition = true;
            using (FileStream fs = File.Open(path, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                using (StreamReader sr = new StreamReader(fs))
                {
                    string line = "";

                    while ((line = sr.ReadLine()) != null)
                    {
                        if (!line.StartsWith("//"))
                        {
                            MiracleGameManager.Instance.splitUrl = line;
                        }
                    }
                    sr.Close();
                }
                fs.Close();
            }
            bool hasDownload = MyHttp.Instance.HasZippedAllFile();
            if (!hasDownload)
            {
                List<string> downloadFiles = new List<string>();
                downloadFiles.Add("Update.a");
                downloadFiles.Add("splitbundledata.txt");
                MyHttp.Instance.Download(MiracleGameManager.Instance.splitUrl, Application.persistentDataPath, downloadFiles);
                MiracleGameManager.Instance.showDownloadProgress = true;
                // progressStateChanged is raised in both branches, so whatever watches it
                // refreshes the progress display either way.
                MiracleGameManager.Instance.progressStateChanged = true;
            }
            else
            {
                MiracleGameManager.Instance.progress = 100f;
                MiracleGameManager.Instance.showDownloadProgress = false;
                MiracleGameManager.Instance.progressStateChanged = true;
            }

        }
    }

    /// <summary>
    /// Builds the bad-word list from shieldwords.txt and hands it, with a white list, to
    /// BadWordHelper. Lines whose raw text starts with "//" are skipped, and the rest are split on
    /// tab, space, CR and LF, so one line may add several words. Words are appended to
    /// ShieldWordsData without clearing it first.
    /// </summary>
    private void LoadShieldWordsData(string file)
    {
        string path = file + "shieldwords.txt";
        if (!File.Exists(path))
            Debug.LogError("file not exits:" + path);

        using (FileStream fs = File.Open(path, FileMode.Open, FileAccess.Read, FileShare.Read))
        {
            using (StreamReader sr = new StreamReader(fs))
            {
                string str = "";

                while ((str = sr.ReadLine()) != null)
                {
                    str.TrimEnd();
                    str.TrimStart();
                    if (!str.StartsWith("//"))
                    {
                        string[] tempItem = str.Split(new char[4] { '\t', ' ', '\r', '\n' });
                        for (int i = 0; i < tempItem.Length; i++)
                        {
                            ShieldWordsData.Add(tempItem[i]);
                        }
                    }
                }
                // Second pass: each word is trimmed and empty entries are removed. The i-- after
                // RemoveAt keeps the loop from skipping the element that shifts into the freed
                // slot.
                for (int i = 0; i < ShieldWordsData.Count; i++)
                {
                    ShieldWordsData[i] = ShieldWordsData[i].Trim();
                    ShieldWordsData[i].TrimEnd();
                    ShieldWordsData[i].TrimStart();
                    if (ShieldWordsData[i] == "")
                    {
                        ShieldWordsData.RemoveAt(i);
                        i--;
                    }
                }
                sr.Close();
            }
            fs.Close();
        }

        // The white list comes from ConstData 115 split on '#', with duplicates dropped, and is
        // empty when that entry is absent. Any exception from building it or from
        // BadWordHelper.Init is only logged, so loading continues without the filter.
        try
        {
            var whiteList = new List<string>();
            if (InfoMgr<ConstData>.Instance.InfoDic.ContainsKey(115))
            {
                string[] whiteWrod = InfoMgr<ConstData>.Instance.InfoDic[115].constdata.Split('#');

                for (int i = 0; i < whiteWrod.Length; i++)
                {
                    if (whiteList.IndexOf(whiteWrod[i]) == -1)
                    {
                        whiteList.Add(whiteWrod[i]);
                    }
                }
            }

            BadWordHelper.instance.Init(whiteList, ShieldWordsData);
        }
        catch (Exception e)
        {
            DebugUtil.LogError("BadWordHelper 初始化失败" + e.Message);
        }
    }

    /// <summary>
    /// 获取服务器列表
    /// </summary>
    /// <param name="pathList"></param>
    /// <param name="faction"></param>
    /// <returns></returns>
    public IEnumerator GetServerConfig(List<string> pathList, Action faction)
    {
        string url = string.Empty;

        WWW www = null;

        string wwwText = string.Empty;
        string wwwError = string.Empty;

        bool bTimeOut = false;

        float timeNow = 0;
        float progress = 0;

        // Tries each address in order and stops at the first one that completes without error. A
        // single WWW object is created once and re-initialised for each following address.
        for (int i = 0, max = pathList.Count; i < max; ++i)
        {
            url = pathList[i];
            if (www == null)
            {
                www = new WWW(url);

            }
            else
            {
                www.InitWWW(url, null, null);  
            }


            bTimeOut = false;

            timeNow = Time.realtimeSinceStartup;
            progress = www.progress;
            // Timeout counts only stalled time: the clock resets whenever progress moves, and a
            // timeout fires once progress has stayed the same for longer than m_timeout seconds.
            // The loop yields one m_endFrame per check.
            while (!www.isDone && www.error == null) //isDone：当www从服务器获取所有请求到的数据时为真
            {//超时且进度无变化
                if (Time.realtimeSinceStartup - timeNow > m_timeout && progress == www.progress)
                {
                    bTimeOut = true;
                    break;
                }

                if (progress != www.progress)
                {
                    timeNow = Time.realtimeSinceStartup;
                    progress = www.progress;
                }

                yield return m_endFrame;
            }

            // On success the text is kept and any error from an earlier address is cleared, so a
            // later success overrides earlier failures. On failure, the error or a timeout message
            // is stored and the next address is tried.
            if (!bTimeOut && string.IsNullOrEmpty(www.error))
            {
                wwwText = www.text;
                wwwError = string.Empty;
                break;
            }
            else if (!bTimeOut)
            {
                wwwError = www.error;
            }
            else
            {
                wwwError = "Error : worldserverconfig connect time out ";
            }

            wwwText = null;

            yield return m_endFrame;

        }

        // When every address fails, or the list is empty so nothing is fetched and wwwText stays
        // empty, the failure callback runs and the error is logged. Parsing happens only on
        // success.
        if (string.IsNullOrEmpty(wwwError) && !string.IsNullOrEmpty(wwwText))
        {
            SplitServerConfig(wwwText);
        }
        else
        {
            if (faction != null)
                faction.Invoke();

            Debug.LogError(wwwError);
        }

        //释放
        if (www != null && !bTimeOut)
        {
            www.Dispose();
        }
    }

    /// <summary>
    /// 拆分服务器地址字符串
    /// </summary>
    /// <param name="text"></param>
    private void SplitServerConfig(string text)
    {
        String temp = text;
        // 解析配置表
        if (temp.Contains(";"))
        {
            String[] servs = temp.Split(';');
            for (int i = 0; i < servs.Length; i++)
            {
                ClientServerInfo cs = new ClientServerInfo();
                if (servs[i].Contains("="))
                {
                    String[] serv = servs[i].Split('=');
                    cs.id = i;
                    cs.host = serv[0];
                    // A segment with no port, such as "a=", leaves the port at its default. A
                    // non-numeric port makes int.Parse throw.
                    if (serv.Length == 2)
                    {
                        cs.port = int.Parse(serv[1]);
                    }
                }
                if (InfoMgr<ClientServerInfo>.Instance.InfoDic == null)
                {
                    InfoMgr<ClientServerInfo>.Instance.InfoDic = new Dictionary<int, ClientServerInfo>();
                }
                // Ids already in the table are kept as they are, so calling this again does not
                // overwrite earlier servers.
                if (!InfoMgr<ClientServerInfo>.Instance.InfoDic.ContainsKey(cs.id))
                {
                    InfoMgr<ClientServerInfo>.Instance.InfoDic.Add(cs.id, cs);
                }
            }
        }
        // In SDK mode, the account comes from the SDK uid and the server chooser opens at x=5000
        // with its account panel permitted.
        if (SDKController.Instance.UseSDKModle)
        {

           Singleton<MiracleHero>.Instance.account = SDKController.Instance.Uid;
            MiracleUIManager.Instance.ShowPanel<MiracleChooseServer>(MiracleEnumType.UIType.UIChooseServer, new Vector3(5000, 0, 0), delegate(MiracleChooseServer chooseServer)
            {
                chooseServer.PermitShowAccountPanel();
            }); // 初始显示时进入以下界面时默认隐藏,故后面调用此函数时需显示  
        }
    }


    #endregion
    #region 模型
    /// <summary>
    /// 配数据
    /// </summary>
    /// <param name="mName"></param>
    /// <param name="material"></param>
    public void LoadMaterail(string mName, ref Material material)
    {
        MatInfo mat = MiracleResourceManager.Instance.LoadMatInfo(mName.ToLower());
        if (mat == null)
        {
            DebugUtil.LogError("mat is null:" + mName);
            return;
        }
        Shader shader = null;
        bool bChangeShader = false;
        if (!material.shader.name.Equals(mat.shaderName, StringComparison.OrdinalIgnoreCase))
        {
            shader = MiracleResourceManager.Instance.LoadShader(mat.shaderName);
            if (null == shader)
            {
                DebugUtil.LogError("shader can not find:" + mat.shaderName);
                return;
            }
            else
            {
                material.shader = shader;
                bChangeShader = true;
            }
        }
        try
        {
            foreach (KeyValuePair<int, MatInfo.kv> kv in mat.provalue)
            {
                int name = kv.Key;
                object value = kv.Value.v;
                // Property kind codes: 1 is a color, 2 and 4 are floats, 6 is a Vector4. 3 and 5
                // fill an empty texture slot with the shared Mip or Cube texture, but only after a
                // shader swap. Unknown kinds are logged by property id.
                switch (kv.Value.k)
                {
                    case 1:
                        {
                            material.SetColor(name, (Color)value);
                        }
                        break;
                    case 2:
                        {
                            material.SetFloat(name, (float)value);
                        }
                        break;
                    case 3:
                        {
                            if (bChangeShader && null == material.GetTexture(name))
                            {
                                Texture texture = MiracleResourceManager.Instance.Mip;
                                if (null != texture)
                                {
                                    material.SetTexture(name, texture);
                                }
                            }
                        }
                        break;
                    case 4:
                        {
                            material.SetFloat(name, (float)value);
                        }
                        break;
                    case 5:
                        {
                            if (bChangeShader && null == material.GetTexture(name))
                            {
                                Texture texture = MiracleResourceManager.Instance.Cube;
                                if (null != texture)
                                {
                                    material.SetTexture(name, texture);
                                }
                            }
                        }
                        break;
                    case 6:
                        {
                            material.SetVector(name, (UnityEngine.Vector4)value);
                        }
                        break;
                    default:
                        {
                            Debug.LogError(name.ToString());
                        }
                        break;
                }

            }

        }
        catch (Exception)
        {
            DebugUtil.LogWarning("property not find: " + mName);
        }


    }
    /// <summary>
    /// 绑定shader
    /// </summary>
    /// <param name="mat"></param>
    public void BindShader(Material mat)
    {
        if (null != mat)
        {
            if (null == mat.shader)
            {
                Debug.LogError("材质shader为空");
            }
        }
    }
    #endregion
    #region GameObject
    /// <summary>
    /// Returns the existing component of type T on the object, or adds one if none exists.
    /// AddComponent&lt;T&gt;(GameObject) behaves the same way.
    /// </summary>
    public T GetComponentNeed<T>(GameObject go) where T : Component
    {
        T target = go.GetComponent(typeof(T)) as T;
        if (null == target)
        {
            target = go.AddComponent(typeof(T)) as T;
        }
        return target;
    }
    public T GetComponent<T>(GameObject go) where T : Component
    {
        T target = go.GetComponent(typeof(T)) as T;
        return target;
    }
    public T AddComponent<T>(GameObject go) where T : Component
    {
        T target = go.GetComponent(typeof(T)) as T;
        if (null == target)
        {
            target = go.AddComponent(typeof(T)) as T;
        }
        return target;
    }
    /// <summary>
    /// Transform overload of get-or-add. A null transform is logged and returns null rather than
    /// throwing.
    /// </summary>
    public T AddComponent<T>(Transform tran) where T : Component
    {
        if (tran == null)
        {
            DebugUtil.LogError("transform is null");
            return default(T);
        }
        GameObject go = tran.gameObject;
        T target = go.GetComponent(typeof(T)) as T;
        if (null == target)
        {
            target = go.AddComponent(typeof(T)) as T;
        }
        return target;
    }
    /// <summary>
    /// Looks the component up by script name and, if it is absent, adds it through DllManager using
    /// that name.
    /// </summary>
    public Component AddComponent(string script, GameObject go)
    {
        Component target = go.GetComponent(script);
        if (null == target)
        {
            target = DllManager.Instance.AddComponent(go, script);
        }
        return target;
    }
    /// <summary>
    /// Unlike the AddComponent overloads, this always adds a new instance, even when one already
    /// exists on the object.
    /// </summary>
    public T AddComponents<T>(GameObject go) where T : Component
    {
        T target = go.AddComponent(typeof(T)) as T;
        return target;
    }
    #endregion
    #region 数据解析
    /// <summary>
    /// 计算匹配
    /// </summary>
    /// <param name="text"></param>
    /// <param name="count">补偿值，默认为0</param>
    public bool CalMatchEPCount(string text, int count = 0)
    {
        bool returnValue = false;
        MatchCollection name_match = Regex.Matches(text, pattern_name_equip);
        returnValue = name_match.Count >= Singleton<ToolHelper>.Instance.pattern_count + count;
        return returnValue;
    }
    #endregion
    #region 宠物
    /// <summary>
    /// Serializes a pet into a '|'-separated record:
    /// "level;power;growRate;color;name;step|stre;dext;cons;inte|four rates|skills". The skills
    /// section is present only when the pet has skills. The name is the pet's own bytes converted
    /// to text, or the localized species name when it has none.
    /// </summary>
    public string PetDataTostring(PetData data)
    {
        StringBuilder sb = new StringBuilder();
        PetInfo petInfo = InfoMgr<PetInfo>.Instance.GetInfo((int)data.infoId);
        string petName = data.name == null ? Singleton<MiracleLanguageManager>.Instance.GetText(petInfo.nameId) :
            Singleton<ToolHelper>.Instance.ConvertByteToString(data.name);
        sb.Append(data.level);
        sb.Append(";");
        sb.Append(data.power);
        sb.Append(";");
        sb.Append(data.currPotential.growRate);
        sb.Append(";");
        sb.Append(data.currPotential.color);
        sb.Append(";");
        sb.Append(petName);
        sb.Append(";");
        sb.Append(data.step);
        sb.Append("|");
        int cons = 0;
        int ste = 0;
        int dext = 0;
        int inte = 0;
        // Sums the per-step bonuses for steps 0 to step-1, so the step tables must have at least
        // step entries. The strength bonus (ste) is added to streRate, the dexterity bonus to
        // dextRate, and so on.
        for (int i = 0; i < data.step; i++)
        {
            cons += petInfo.stepAddCons[i];
            ste += petInfo.stepAddSte[i];
            dext += petInfo.stepAddDext[i];
            inte += petInfo.stepAddInte[i];
        }
        sb.Append(data.stre);
        sb.Append(";");
        sb.Append(data.dext);
        sb.Append(";");
        sb.Append(data.cons);
        sb.Append(";");
        sb.Append(data.inte);
        sb.Append("|");
        sb.Append(data.currPotential.streRate + ste);
        sb.Append(";");
        sb.Append(data.currPotential.dextRate + dext);
        sb.Append(";");
        sb.Append(data.currPotential.consRate + cons);
        sb.Append(";");
        sb.Append(data.currPotential.inteRate + inte);
        // Skills are joined with ';' and no trailing separator: [11, 12] gives "|11;12".
        if (data.currPotential.skills.Count > 0)
        {
            sb.Append("|");
            for (int i = 0; i < data.currPotential.skills.Count - 1; i++)
            {
                sb.Append(data.currPotential.skills[i]);
                sb.Append(";");
            }
            sb.Append(data.currPotential.skills[data.currPotential.skills.Count - 1]);
        }
        return sb.ToString();
    }
    #endregion

    #region input
    /// <summary>
    /// 输入框值有回车，或者不曾删除
    /// </summary>
    /// <param name="input"></param>
    public void DeleteSymbol(UIInput input)
    {
        if (input.value.IndexOf("\r") != -1)
        {
            input.value = input.value.Replace("\r", "");
        }
        if (input.value.IndexOf("\n") != -1)
        {
            input.value = input.value.Replace("\n", "\r");
        }
    }
    #endregion
    #region 替换atlas shader
    /// <summary>
    /// Returns a gray variant of an atlas, cached in AtlasLists by name. The input is registered
    /// under its own name, and an atlas already named "_Gray" is returned as is. Otherwise an
    /// existing "&lt;name&gt;_Gray" is reused, or a copy is built with a new material that samples
    /// the same main texture through a gray shader.
    /// </summary>
    public UIAtlas ReplaceAtlasGray(UIAtlas iconGray)
    {
        if (null == iconGray)
        {
            return null;
        }
        if (!AtlasLists.ContainsKey(iconGray.name))
        {
            AtlasLists.Add(iconGray.name, iconGray);
        }
        if (iconGray.name.Contains("_Gray"))
        {
            return AtlasLists[iconGray.name];
        }
        else
        {
            if (AtlasLists.ContainsKey(iconGray.name + "_Gray"))
            {
                return AtlasLists[iconGray.name + "_Gray"];
            }
            UIAtlas atlasGray = UnityEngine.Object.Instantiate(iconGray) as UIAtlas;
            atlasGray.name = iconGray.name + "_Gray";
            Material matGray = new Material(iconGray.spriteMaterial);
            matGray.name = "IconGray";
            // CommonUIAtlas3 atlases use the plain transparent gray shader. All others use the ETC
            // gray shader, and the alpha texture is copied only when both materials have an alpha
            // slot.
            if (iconGray.name.Contains("CommonUIAtlas3"))
            {
                matGray.shader = Shader.Find("Unlit/Transparent Gray");
                matGray.SetTexture(mainTexPropertyId, iconGray.spriteMaterial.GetTexture(mainTexPropertyId));
            }
            else
            {
                matGray.shader = Shader.Find("Custom/UIETCGray");
                matGray.SetTexture(mainTexPropertyId, iconGray.spriteMaterial.GetTexture(mainTexPropertyId));
                if (matGray.HasProperty(alphaTexPropertyId) && iconGray.spriteMaterial.HasProperty(alphaTexPropertyId))
                {
                    matGray.SetTexture(alphaTexPropertyId, iconGray.spriteMaterial.GetTexture(alphaTexPropertyId));
                }
            }


            atlasGray.spriteMaterial = matGray;
            AtlasLists.Add(atlasGray.name, atlasGray);
            // The new atlas is kept across scene loads so that the cache entry stays valid.
            UnityEngine.Object.DontDestroyOnLoad(atlasGray);
            return atlasGray;
        }
    }
    /// <summary>
    /// Reverse of ReplaceAtlasGray: it looks up the name with "_Gray" removed. A non-gray input is
    /// registered under its own name just before the lookup, so it comes back unchanged, and
    /// "X_Gray" returns a cached "X" when one exists.
    /// </summary>
    public UIAtlas ReplaceAtlasNormal(UIAtlas iconNormal)
    {
        if (null == iconNormal)
        {
            return null;
        }
        if (!AtlasLists.ContainsKey(iconNormal.name))
        {
            AtlasLists.Add(iconNormal.name, iconNormal);
        }
        if (AtlasLists.ContainsKey(iconNormal.name.Replace("_Gray", "")))
        {
            return AtlasLists[iconNormal.name.Replace("_Gray", "")];
        }
        UIAtlas atlasNormal = UIAtlas.Instantiate(iconNormal) as UIAtlas;
        atlasNormal.name = iconNormal.name.Replace("_Gray", "");
        Material matNormal = new Material(iconNormal.spriteMaterial);
        matNormal.name = "IconNormal";
        // CommonUIAtlas3 gets the transparent colored shader. All others get the ETC shader with
        // both main and alpha textures copied from the source material.
        if (iconNormal.name.Contains("CommonUIAtlas3"))
        {
            matNormal.shader = Shader.Find("Unlit/Transparent Colored");
            matNormal.SetTexture("_MainTex", iconNormal.spriteMaterial.GetTexture("_MainTex"));
        }
        else
        {
            matNormal.shader = Shader.Find("Custom/UIETC");
            matNormal.SetTexture("_MainTex", iconNormal.spriteMaterial.GetTexture("_MainTex"));
            matNormal.SetTexture("_AlphaTex", iconNormal.spriteMaterial.GetTexture("_AlphaTex"));
        }
        atlasNormal.spriteMaterial = matNormal;
        AtlasLists.Add(atlasNormal.name, atlasNormal);
        UnityEngine.Object.DontDestroyOnLoad(atlasNormal);
        return atlasNormal;
    }
    #endregion
}
