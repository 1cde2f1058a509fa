// Stand-in of NGUI: RealTime, the time that does not scale with Time.timeScale.
using UnityEngine;

public class RealTime
{
	static public float time { get { return Time.realtimeSinceStartup; } }
	static public float deltaTime { get { return Time.unscaledDeltaTime; } }
}
