/// <summary>
/// Empty class with no fields, methods or behavior of its own.
/// </summary>
public class MiracleGodWingEnhanceSucEvt
{
}
