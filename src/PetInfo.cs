/*
 * Holds one pet row from a binary table. Load reads it front to back in declaration order: the
 * strings name, model and icon among the leading fields, then Int32 values up to activeItemnNum,
 * then several fixed-length array blocks, and finally CommonMaterialItem. Strings are an Int32
 * byte count followed by UTF-8 bytes, and array lengths are hard-coded rather than stored. GetKey
 * returns id.
 */
using System.IO;
using System.Text;

[System.Serializable]
public class PetInfo : IInfo
{
    public int id;
    public string name;
    public int nameId;
    public string model;
    public int modelOffset;
    public string icon;
    public int isCanshowInatlas;
    public int animatorId;
    public int safeSpeed;
    public int unsafeSpeed;
    public int battleLevel;
    public int special;
    public int originStr;
    public int originDex;
    public int originPhy;
    public int originInte;
    public int growthRate;
    public int str;
    public int dex;
    public int phy;
    public int inte;
    public int resetItemId;
    public int resetItemNum;
    public int mainSkill;
    public int maxSkillGridNum;
    public int giftSkill1;
    public int giftSkill2;
    public int giftSkill3;
    public int scale;
    public int saletype;
    public int shopid;
    public int nameOffsetY;
    public int uisacle;
    public int rotateY;
    public int mainAttrType;
    public int elementType;
    public int potentialType;
    public int activeItemId;
    public int activeItemnNum;
    public int[] StepItemNum;
    public int[] skill;
    public int[] skillRate;
    public string[] stepAddRole;
    public int[] stepAddSte;
    public int[] stepAddDext;
    public int[] stepAddCons;
    public int[] stepAddInte;
    public int CommonMaterialItem;

    /// <summary>
    /// From isCanshowInatlas to activeItemnNum the row is 33 consecutive Int32 values, 132 bytes.
    /// Any field added there shifts all the arrays that follow.
    /// </summary>
    public void Load(BinaryReader reader)
    {
        id = reader.ReadInt32();
        name = Encoding.UTF8.GetString(reader.ReadBytes(reader.ReadInt32()));
        nameId = reader.ReadInt32();
        model = Encoding.UTF8.GetString(reader.ReadBytes(reader.ReadInt32()));
        modelOffset = reader.ReadInt32();
        icon = Encoding.UTF8.GetString(reader.ReadBytes(reader.ReadInt32()));
        isCanshowInatlas = reader.ReadInt32();
        animatorId = reader.ReadInt32();
        safeSpeed = reader.ReadInt32();
        unsafeSpeed = reader.ReadInt32();
        battleLevel = reader.ReadInt32();
        special = reader.ReadInt32();
        originStr = reader.ReadInt32();
        originDex = reader.ReadInt32();
        originPhy = reader.ReadInt32();
        originInte = reader.ReadInt32();
        growthRate = reader.ReadInt32();
        str = reader.ReadInt32();
        dex = reader.ReadInt32();
        phy = reader.ReadInt32();
        inte = reader.ReadInt32();
        resetItemId = reader.ReadInt32();
        resetItemNum = reader.ReadInt32();
        mainSkill = reader.ReadInt32();
        maxSkillGridNum = reader.ReadInt32();
        giftSkill1 = reader.ReadInt32();
        giftSkill2 = reader.ReadInt32();
        giftSkill3 = reader.ReadInt32();
        scale = reader.ReadInt32();
        saletype = reader.ReadInt32();
        shopid = reader.ReadInt32();
        nameOffsetY = reader.ReadInt32();
        uisacle = reader.ReadInt32();
        rotateY = reader.ReadInt32();
        mainAttrType = reader.ReadInt32();
        elementType = reader.ReadInt32();
        potentialType = reader.ReadInt32();
        activeItemId = reader.ReadInt32();
        activeItemnNum = reader.ReadInt32();
        // The array section reads StepItemNum (5), skill (4), skillRate (4), stepAddRole (5
        // strings) and the four stepAdd integer arrays (5 each). Each array is filled completely
        // before the next one starts.
        StepItemNum = new int[5];
        for (int i = 0; i < 5; i++)
        {
            StepItemNum[i] = reader.ReadInt32();
        }
        // skill and skillRate both have four entries and are read as two separate blocks of 16
        // bytes each.
        skill = new int[4];
        for (int i = 0; i < 4; i++)
        {
            skill[i] = reader.ReadInt32();
        }
        skillRate = new int[4];
        for (int i = 0; i < 4; i++)
        {
            skillRate[i] = reader.ReadInt32();
        }
        // Each of the five strings carries its own Int32 length. With strings of 2, 0, 0, 0 and 3
        // bytes, the block takes 20 + 5 = 25 bytes.
        stepAddRole = new string[5];
        for (int i = 0; i < 5; i++)
        {
            int length = reader.ReadInt32();
            stepAddRole[i] = Encoding.UTF8.GetString(reader.ReadBytes(length));
        }
        // The four stepAdd integer arrays together take 20 Int32 values (80 bytes), read array by
        // array rather than step by step.
        stepAddSte = new int[5];
        for (int i = 0; i < 5; i++)
        {
            stepAddSte[i] = reader.ReadInt32();
        }
        stepAddDext = new int[5];
        for (int i = 0; i < 5; i++)
        {
            stepAddDext[i] = reader.ReadInt32();
        }
        stepAddCons = new int[5];
        for (int i = 0; i < 5; i++)
        {
            stepAddCons[i] = reader.ReadInt32();
        }
        stepAddInte = new int[5];
        for (int i = 0; i < 5; i++)
        {
            stepAddInte[i] = reader.ReadInt32();
        }
        // CommonMaterialItem is the last field, so the reader stops right after these four bytes.
        CommonMaterialItem = reader.ReadInt32();
    }

    /// <summary>
    /// Returns id, the row's first field.
    /// </summary>
    public int GetKey()
    {
        return id;
    }
}
