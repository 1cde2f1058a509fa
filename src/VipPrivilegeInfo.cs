/*
 * Keeps one VIP level's privilege row from a binary table, keyed by id: a recharge figure, text
 * and gift fields, and a long run of Int32 limits, counts and flags. Load fills all 50 fields in
 * declared order, so adding, removing or reordering a field here without the same change in the
 * table file shifts every later value into the wrong field.
 */
using System;
using System.IO;

[Serializable]
public class VipPrivilegeInfo : IInfo
{
    public int id;
    public int recharge;
    public int sloagnLanId;
    public string vipPrivilegeLanId;
    public string buyGift;
    public int buyGiftMoneyType;
    public int giftShowPrice;
    public int giftrealBuyPrice;
    public int withmeStore;
    public int withmePharmacy;
    public int everydayconveryCrystalCeil;
    public int everydayconveryCoinCeil;
    public int actTitle1;
    public int actTitle2;
    public string vipChatTagActive;
    public int OneDimdPriviledgeBuy;
    public int ThreeDimdPriviledgeBuy;
    public int SixDimdPriviledgeBuy;
    public int equipstrengfailbessinitAdd;
    public int wingstrengfailbessinitAdd;
    public int shieldStrengfailbessinitAdd;
    public int worldBossFreeDelivery;
    public int freeResurrectionTime;
    public int skillMonsterAdditionalExp;
    public int freeRefersh;
    public int freeRuneRefersh;
    public int everydayWorldChannelSpeakTime;
    public int expUserUpper10;
    public int everydayInitActiveValue;
    public int offLineHangUpTimes;
    public int offLineExpBuy15;
    public int everydayDevilAdditionalTimes;
    public int everydayBloodCastleAdditionalTimes;
    public int samedayDevilFristReward;
    public int samedayBloodCastleFristReward;
    public int arenaAdditionalBuyTime;
    public int arenaCDTimeRemove;
    public int auctionHouseshelvesPropNum;
    public int auctionHouseTaxrate;
    public int braveRetrunBuyJionTime;
    public int ancientbattleAdditionalEnterTime;
    public int bandofwarriorsMakeEquipAppearprobability;
    public int bandofwarriorsAssistAdditionalTime;
    public int everydayAdditionalDonateCrystalTime;
    public int everydayAdditionalDonateDimond;
    public int bandofwarriorsToastAdditionalTime;
    public int mapTrans;
    public int takTrans;
    public int isReback;
    public int isHanger;
    /// <summary>
    /// Layout is 47 Int32s and three strings, the strings being vipPrivilegeLanId, buyGift and
    /// vipChatTagActive; each string is an Int32 byte count followed by that many UTF-8 bytes, so a
    /// record with all three empty takes 47*4 + 3*4 = 200 bytes.
    /// </summary>
    public void Load(BinaryReader reader)
    {
        id = reader.ReadInt32();
        recharge = reader.ReadInt32();
        sloagnLanId = reader.ReadInt32();
        // Unlike sloagnLanId just before it, vipPrivilegeLanId is stored as a length-prefixed
        // string, not a plain Int32.
        int strLenvipPrivilegeLanId = reader.ReadInt32();
        vipPrivilegeLanId = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(strLenvipPrivilegeLanId));
        // buyGift is kept as raw text; Load does not split or parse it.
        int strLenbuyGift = reader.ReadInt32();
        buyGift = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(strLenbuyGift));
        buyGiftMoneyType = reader.ReadInt32();
        giftShowPrice = reader.ReadInt32();
        giftrealBuyPrice = reader.ReadInt32();
        withmeStore = reader.ReadInt32();
        withmePharmacy = reader.ReadInt32();
        everydayconveryCrystalCeil = reader.ReadInt32();
        everydayconveryCoinCeil = reader.ReadInt32();
        actTitle1 = reader.ReadInt32();
        actTitle2 = reader.ReadInt32();
        // This is the third and last string; everything after it is a flat run of 35 Int32s ending
        // with isHanger.
        int strLenvipChatTagActive = reader.ReadInt32();
        vipChatTagActive = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(strLenvipChatTagActive));
        // From here each field is one ReadInt32, four little-endian bytes as BinaryReader reads
        // them; a stream that ends early throws EndOfStreamException partway through, with earlier
        // fields already set on this object.
        OneDimdPriviledgeBuy = reader.ReadInt32();
        ThreeDimdPriviledgeBuy = reader.ReadInt32();
        SixDimdPriviledgeBuy = reader.ReadInt32();
        equipstrengfailbessinitAdd = reader.ReadInt32();
        wingstrengfailbessinitAdd = reader.ReadInt32();
        shieldStrengfailbessinitAdd = reader.ReadInt32();
        worldBossFreeDelivery = reader.ReadInt32();
        freeResurrectionTime = reader.ReadInt32();
        skillMonsterAdditionalExp = reader.ReadInt32();
        freeRefersh = reader.ReadInt32();
        freeRuneRefersh = reader.ReadInt32();
        everydayWorldChannelSpeakTime = reader.ReadInt32();
        expUserUpper10 = reader.ReadInt32();
        everydayInitActiveValue = reader.ReadInt32();
        offLineHangUpTimes = reader.ReadInt32();
        offLineExpBuy15 = reader.ReadInt32();
        everydayDevilAdditionalTimes = reader.ReadInt32();
        everydayBloodCastleAdditionalTimes = reader.ReadInt32();
        samedayDevilFristReward = reader.ReadInt32();
        samedayBloodCastleFristReward = reader.ReadInt32();
        arenaAdditionalBuyTime = reader.ReadInt32();
        arenaCDTimeRemove = reader.ReadInt32();
        auctionHouseshelvesPropNum = reader.ReadInt32();
        auctionHouseTaxrate = reader.ReadInt32();
        braveRetrunBuyJionTime = reader.ReadInt32();
        ancientbattleAdditionalEnterTime = reader.ReadInt32();
        bandofwarriorsMakeEquipAppearprobability = reader.ReadInt32();
        bandofwarriorsAssistAdditionalTime = reader.ReadInt32();
        everydayAdditionalDonateCrystalTime = reader.ReadInt32();
        everydayAdditionalDonateDimond = reader.ReadInt32();
        bandofwarriorsToastAdditionalTime = reader.ReadInt32();
        mapTrans = reader.ReadInt32();
        takTrans = reader.ReadInt32();
        isReback = reader.ReadInt32();
        isHanger = reader.ReadInt32();
    }
    /// <summary>
    /// Returns id as this row's key; recharge and the other fields play no part in it.
    /// </summary>
    public int GetKey()
    {
        return id;
    }
}
