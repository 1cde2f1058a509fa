using System.IO;

/// <summary>
/// A row of a configuration table: Load reads one row from the table file, GetKey gives the key
/// the row is stored under in InfoMgr.
/// </summary>
public interface IInfo
{
	void Load(BinaryReader reader);

	int GetKey();
}
