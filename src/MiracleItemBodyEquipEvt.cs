/// <summary>
/// Event carrying one int pos, set from its constructor's argument.
/// </summary>
public class MiracleItemBodyEquipEvt
{
    public int pos;
    public MiracleItemBodyEquipEvt(int pos)
    {
        this.pos = pos;

    }
}
