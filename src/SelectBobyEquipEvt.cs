/// <summary>
/// Event carrying the int pos passed to its constructor in a public field.
/// </summary>
public class SelectBobyEquipEvt
{
    public int pos;
    public SelectBobyEquipEvt(int pos)
    {
        this.pos = pos;

    }
}
