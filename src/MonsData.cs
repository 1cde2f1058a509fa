/// <summary>
/// A monster of a map in map.xml: its id and position.
/// </summary>
public class MonsData
{
    public int id;
    public float pox;
    public float poy;
}
