/// <summary>
/// A teleport area of a map in map.xml (a "port" element): its rectangle, type and id.
/// </summary>
public class TransposData
{
    public float pox;
    public float poy;
    public float width;
    public float height;
    public int type;
    public int id;
}
