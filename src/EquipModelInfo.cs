using Proto;

/// <summary>
/// One model part of an equipment or suit (EquipBaseInfo.modelList): which part it is, where it
/// goes on the body and the asset to load.
/// </summary>
public class EquipModelInfo
{
	public uint id;
	public BodyPosition pos;
	public string path;
}
