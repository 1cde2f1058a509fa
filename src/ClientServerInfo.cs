/*
 * Reads an id, a host string prefixed by its UTF-8 byte count, and a port integer, then keys the
 * row by id.
 */
using System;
using System.IO;
using System.Text;

[Serializable]
public class ClientServerInfo : IInfo
{
	public int id;
	public string host;
	public int port;

	public void Load(BinaryReader reader)
	{
		id = reader.ReadInt32();
		int len_host = reader.ReadInt32();
		host = Encoding.UTF8.GetString(reader.ReadBytes(len_host));
		port = reader.ReadInt32();
	}

	public int GetKey()
	{
		return id;
	}
}
