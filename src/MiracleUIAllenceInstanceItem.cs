/*
 * Renders one alliance instance row from a GuildInstData config. UpdateInfo runs Init lazily on
 * first use, then picks one of three states from MiracleAllienceData: finished and live
 * (clickable, text 82, tip shown), finished and gone (collider off, text 759, tip hidden), or not
 * yet opened (clickable, text 549, tip hidden). It renames the row to its insId and loads the icon
 * only while no texture is set.
 */
using System;
using UnityEngine;

public class MiracleUIAllenceInstanceItem : MonoBehaviour {

    UILabel nameLab;
    UITexture bgSpr;
    UILabel timeLab, stateLab;
    /// <summary>
    /// Set by Init so UpdateInfo looks up the child references only once.
    /// </summary>
    bool haveInit = false;
    BoxCollider collder;
    GameObject tipsObj;
	public void Init()
    {
        Transform trans = this.transform;
        nameLab = trans.Find("Label").GetComponent<UILabel>();

        bgSpr = trans.Find("Sprite").GetComponent<UITexture>();

        timeLab = trans.Find("Label_countdown").GetComponent<UILabel>();
        stateLab = trans.Find("Label_Times").GetComponent<UILabel>();
        tipsObj = trans.Find("UI_Tips").gameObject;
        collder = trans.GetComponent<BoxCollider>();
        haveInit = true;
    }

    public void UpdateInfo(GuildInstData data)
    {
        if (!haveInit)
        {
            Init();
        }

        nameLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(data.nameid);
        // The countdown label is always cleared here.
        timeLab.text = string.Empty;

        if (Singleton<MiracleAllienceData>.Instance.IsHaveFinish(data.insId))//已开启过的
        {
            if (Singleton<MiracleAllienceData>.Instance.IsHaveMonsterInvaID(data.insId))//已生成
            {
                collder.enabled = true;
                stateLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(82);
                if (!tipsObj.activeInHierarchy)
                {
                    tipsObj.SetActive(true);
                }
              
            }
            else//已结束
            {
                collder.enabled = false;
                stateLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(759);
                if (tipsObj.activeSelf)
                {
                    tipsObj.SetActive(false);
                }
            }
        }
        else//未开启
        {
            collder.enabled = true;
            stateLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(549);
            if (tipsObj.activeSelf)
            {
                tipsObj.SetActive(false);
            }
        }

        this.transform.name = data.insId.ToString();

        // The icon loads only while the texture is empty, so a reused row keeps its first icon.
        if (bgSpr.mainTexture == null)
        {
            MiracleResourceManager.Instance.LoadAssetBundle(data.icon, MiracleEnumType.TargetType.DUNGEON_ICON, typeof(Texture), (asset) =>
            {
                Texture texture = (Texture)asset;
                if (texture != null)
                {
                    // A texture assigned while the load was pending is destroyed before being
                    // replaced; the true argument lets DestroyImmediate remove asset objects too.
                    if (null != bgSpr.mainTexture)
                    {
                        UnityEngine.Object.DestroyImmediate(bgSpr.mainTexture, true);
                    }

                    bgSpr.mainTexture = texture;
                    bgSpr.Update();
                    texture = null;
                }
            });
        }
    }
}
