/// <summary>
/// Event carrying the int occp passed to its constructor in a public field.
/// </summary>
public class MiracleOnMiracleTransferOccupationLoadFinishEvt
{
    public int occp;
    public MiracleOnMiracleTransferOccupationLoadFinishEvt(int occp)
    {
        this.occp = occp;
    }
}
