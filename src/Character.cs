using System.Collections.Generic;
using Proto;

/// <summary>
/// A character as the logic layer packs it for the model: its body data, by body position.
/// </summary>
public class Character
{
	public LogPackage m_logPackage = new LogPackage();

	public class LogPackage
	{
		public LogicData LogicAttribute = new LogicData();
	}

	public class LogicData
	{
		public BodyInfo BodyData = new BodyInfo();
	}

	public class BodyInfo
	{
		/// <summary>
		/// Indexed by body position.
		/// </summary>
		public List<BodyPosData> Body = new List<BodyPosData>();
	}
}
