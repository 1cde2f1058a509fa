/// <summary>
/// Holds an NPC id, a float position pair and an isOut flag.
/// </summary>
public class NpcData
{
    public int id;
    public float pox;
    public float poy;
    public bool isOut;
}
