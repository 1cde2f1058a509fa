/// <summary>
/// A rectangular area of a map in map.xml (a "secut" element), with its type.
/// </summary>
public class SecuData
{
    public float pox;
    public float poy;
    public float width;
    public float height;
    public int type;
}
