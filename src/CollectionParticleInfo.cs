/*
 * Reads an id, a particle name as a length-prefixed UTF-8 string, and an integer scale, in that
 * order, keyed by id.
 */
using System;
using System.IO;
using System.Text;

[Serializable]
public class CollectionParticleInfo : IInfo
{
	public int id;
	public string particleName;
	public int collectionTaskParticleScale;

	public void Load(BinaryReader reader)
	{
		id = reader.ReadInt32();
		int len_particleName = reader.ReadInt32();
		particleName = Encoding.UTF8.GetString(reader.ReadBytes(len_particleName));
		collectionTaskParticleScale = reader.ReadInt32();
	}

	public int GetKey()
	{
		return id;
	}
}
