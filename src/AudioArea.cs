/// <summary>
/// A sound area of a map in map.xml (an "area" element): its rectangle, type, id and model.
/// </summary>
public class AudioArea
{
    public float pox;
    public float poy;
    public float width;
    public float height;
    public int type;
    public int id;
    public int model;
}
