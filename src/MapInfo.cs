/*
 * Holds a map's id, name key, scene name, size and lists of NPC, monster and other entries, all
 * starting empty. Load reads nothing, so the stream leaves these unchanged.
 */
using System.IO;
using System.Collections.Generic;


public class MapInfo : IInfo
{
    public List<NpcData> npcDatas = new List<NpcData>();
    public List<MonsData> monsDatas = new List<MonsData>();
    public List<SecuData> secDatas = new List<SecuData>();
    public List<AudioArea> audioDatas = new List<AudioArea>();
    public List<TransposData> transposData = new List<TransposData>();

    public int mapId;
    public bool isStatic;
    public int nameKey;
    public string sceneName;
    public uint width;
    public uint height;

    public int GetKey()
    {
        return mapId;
    }

    public void Load(BinaryReader reader)
    {
    }

    /// <summary>
    /// Joins the fields with hyphens, e.g. id 3, nameKey 10, "town", 256, 128 gives
    /// MapInfo:3-10-town-256-128.
    /// </summary>
    public override string ToString()
    {
        return "MapInfo:" + mapId + "-" + nameKey + "-" + sceneName + "-" + width + "-" + height;
    }
}
