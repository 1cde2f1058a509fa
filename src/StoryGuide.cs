/*
 * Reads one guide step row from a binary stream in declaration order: Int32 layout values
 * interleaved with four strings (assetName, bgName, effectColor, targetRootName), keyed by ID. The
 * same columns serve several guide types, so Load reads every column for every row regardless of
 * guideType.
 */
using System;
using System.Text;
using System.IO;
[Serializable]
public class StoryGuide : IInfo
{
    public int ID; //ID 
    public int guideType; //引导类型(1:界面引导；2：聊天引导；3：3D世界引导；100：点击激活) 
    public string assetName; //引导资源具体位置(界面引导、聊天引导、3D世界引导都使用) 
    public int localPostionX; //显示位置x(界面引导、聊天引导、3D世界引导都使用) 界面指示箭头位置x 坐标，3D世界引导就是指示图标偏移量 3D世界引导值，预制体相对于固定模型的坐标值x 
    public int localPostionY; //显示位置Y(界面引导、聊天引导、3D世界引导都使用) 界面指示箭头位置y坐标，3D世界引导就是指示图标偏移量 3D世界引导值，预制体相对于固定模型的坐标值y 
    /// <summary>
    /// rotationZ is read before rotationX, following the field order, so the stream must carry the
    /// Z value first.
    /// </summary>
    public int rotationZ; //方向X(界面引导使用) 指示箭头旋转角度，按照Z轴旋转。单位为度，3D世界引导就是指示图标偏移量 3D世界引导值，预制体相对于固定模型的坐标值z 
    public int rotationX; //方向Y 指示箭头翻转状态 1 : x轴翻转180度 2 : y轴翻转180度 3 : x,y轴翻转180 
    public int localScaleX; //缩放X(界面引导使用) 指示箭头x轴缩放， 3D世界引导为模型的偏角 
    public int localScaleY; //缩放Y(界面引导使用)  指示箭头y轴缩放， 3D世界引导为模型的偏角 
    public string bgName; //界面引导，背景的名称 
    public int bgScaleX; //背景界面的缩放X 
    public int bgScaleY; //背景界面的缩放Y 
    public int desStrID; //引导内容StrID(界面引导、聊天引导、 3D世界引导都使用) 
    public int desPostionX; //内容显示位置x 内容相对偏移位置x 
    public int desPostionY; //内容显示位置y 内容相对偏移位置y 
    public int desScaleX; //内容综高度缩放，如果内容过多，可能需要缩放 
    public int desScaleY; //内容综高度缩放，如果内容过多，可能需要缩放 
    /// <summary>
    /// overFlow and alignment are stored as raw Int32 codes; Load does not check them against the
    /// listed values.
    /// </summary>
    public int overFlow; //是否允许截取按钮以外的部分(1:允许(多余部分会遮档) ； 2:不允许(自动使用被截取部分来作为遮罩)) 
    public int alignment; //对齐方式(当指示框比引导目标大的时候使用，1：靠左显示 ； 2：剧中显示 ； 3：靠右显示) 
    public int effectStyle; //特效样式 
    /// <summary>
    /// effectColor is kept as text; Load does not parse it into a color, and an unused column
    /// arrives as an empty string.
    /// </summary>
    public string effectColor; //特效颜色(这个是可选项，如果特效支持不同的显示颜色，那么可以通过这个配置参数具体的颜色值) 
    public int audioID; //音效ID 
    public string targetRootName; //目标按钮在主界面挂载的根节点(3D世界引导使用) 
    
    /// <summary>
    /// Minimal size: 19 Int32 values plus four empty strings gives (19 + 4) × 4 = 92 bytes.
    /// </summary>
    public void Load(BinaryReader reader)
    {
        ID = reader.ReadInt32();
        guideType = reader.ReadInt32();
        { int len = reader.ReadInt32(); assetName = Encoding.UTF8.GetString(reader.ReadBytes(len)); }
        localPostionX = reader.ReadInt32();
        localPostionY = reader.ReadInt32();
        rotationZ = reader.ReadInt32();
        rotationX = reader.ReadInt32();
        localScaleX = reader.ReadInt32();
        localScaleY = reader.ReadInt32();
        { int len = reader.ReadInt32(); bgName = Encoding.UTF8.GetString(reader.ReadBytes(len)); }
        bgScaleX = reader.ReadInt32();
        bgScaleY = reader.ReadInt32();
        desStrID = reader.ReadInt32();
        desPostionX = reader.ReadInt32();
        desPostionY = reader.ReadInt32();
        desScaleX = reader.ReadInt32();
        desScaleY = reader.ReadInt32();
        overFlow = reader.ReadInt32();
        alignment = reader.ReadInt32();
        effectStyle = reader.ReadInt32();
        { int len = reader.ReadInt32(); effectColor = Encoding.UTF8.GetString(reader.ReadBytes(len)); }
        audioID = reader.ReadInt32();
        { int len = reader.ReadInt32(); targetRootName = Encoding.UTF8.GetString(reader.ReadBytes(len)); }
    }
    public int GetKey()
    {
        return ID;
    }
}
