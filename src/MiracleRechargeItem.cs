/*
 * Shows one recharge slot in the grid. InitItem fills the price, diamond and limit labels from a
 * RechargeInfo and decides whether the gift marker shows. SetDefault hides the content and swaps
 * the background texture. Clicking the slot sends a buy request for the stored id. Child lookups
 * happen once, on the first of these calls.
 */
using UnityEngine;

public class MiracleRechargeItem : MonoBehaviour
{
    //PUBLIC

    public UITexture texture;

    //PRIVATE

    private Transform charge1;

    private UILabel priceLab;

    private UILabel onceLimitLab;

    private UISprite itemSpr;

    private UILabel itemRechargeLab;

    private GameObject GiveingObj;

    private bool haveInit = false;

    private int itemId;

    private void InitComponments()
    {
        // Child 0 must hold the labels and the icon; the lookups run once, so repeated InitItem
        // and SetDefault calls reuse them.
        if (!haveInit)
        {
            Transform tform = transform;

            texture = tform.GetComponent<UITexture>();
            charge1 = tform.GetChild(0);
            priceLab = charge1.Find("Num_Price").GetComponent<UILabel>();
            onceLimitLab = charge1.Find("Label_Restriction").GetComponent<UILabel>();
            itemRechargeLab = charge1.Find("UI_Dimond/Label_Num").GetComponent<UILabel>();
            itemSpr = charge1.Find("DiamondIcon").GetComponent<UISprite>();
            GiveingObj =charge1.FindChild("GiftDiamondBG").gameObject;
            UIEventListener.Get(this.gameObject).onClick = ConfirmBuy;

            haveInit = true;
        }
    }

    public void InitItem(RechargeInfo recharge)
    {
        InitComponments();

        itemId = recharge.id;
        itemSpr.spriteName = recharge.icon;

        priceLab.text = string.Format(InfoMgr<LanguageInfo>.Instance.GetInfo(1032).cn, recharge.otherShowCost);
        itemRechargeLab.text = string.Format(InfoMgr<LanguageInfo>.Instance.GetInfo(1033).cn, recharge.diamond.ToString());
        onceLimitLab.text = string.Format(InfoMgr<LanguageInfo>.Instance.GetInfo(1034).cn, recharge.diamond.ToString());

        charge1.gameObject.SetActive(true);
        GetTextureByPath( "Charge_Deco01");
        //首冲赠送钻石图标是否要显示
        if (Singleton<MiracleShopData>.Instance.ReChargeItemsDic.ContainsKey((uint)recharge.id)
            && (Singleton<MiracleShopData>.Instance.ReChargeItemsDic[(uint)recharge.id]) > 0)
        {
            // A positive count in ReChargeItemsDic for this id hides the limit label and the gift
            // marker; a missing or zero entry shows both.
            onceLimitLab.enabled = false;
            GiveingObj.SetActive(false);
        }
        else
        {
            onceLimitLab.enabled = true;
            GiveingObj.SetActive(true);
        }
    }

    public void SetDefault()
    {
        InitComponments();

        charge1.gameObject.SetActive(false);
        GetTextureByPath("Charge_Deco02");
    }

    public void GetTextureByPath(string name)
    {
        if (texture != null)
        {
            MiracleResourceManager.Instance.LoadAssetBundle(name, MiracleEnumType.TargetType.TEXTURE, typeof(Texture), (asset) =>
            {
                // The load is asynchronous; if the slot was destroyed in the meantime, Unity's
                // null check is true and the loaded bundle is released instead of assigned.
                if (this != null)
                {
                    Texture value = asset as Texture;
                    if (value != null)
                    {
                        texture.mainTexture = value;
                    }
                    else
                    {
                        Debug.LogError("cant find npc icon in Resources/Texture " + name);
                    }
                }
                else
                {
                    MiracleResourceManager.Instance.RemoveLoadAssetBundle(name, MiracleEnumType.TargetType.TEXTURE, false);
                }
            });
        }
    }

    public void ConfirmBuy(GameObject go)
    {
        // itemId is 0 until InitItem first sets it, so a slot that was never filled sends no
        // request.
        if (itemId != 0)
        {
            Singleton<MiracleShopData>.Instance.SendBuyRechargeShopItem(itemId);
        }
    }
}
