
/// <summary>
/// Pet system values shared by the pet panels.
/// </summary>
public static class PetSystemHelper
{
	/// <summary>
	/// 灵兽的元素属性
	/// </summary>
	public enum PetElement
	{
		NONE = 0,
		EARTH = 1,
		WATER = 2,
		FIRE = 3,
		WIND = 4,
		THUNDER = 5,
		DARK = 6
	}
}
