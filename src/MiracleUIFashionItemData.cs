
/// <summary>
/// One card of the fashion panel: a fashion dress, its config and whether it is owned, worn,
/// shown as appearance or can be activated.
/// </summary>
public class MiracleUIFashionItemData
{
	/// <summary>
	/// 时装ID
	/// </summary>
	public uint fashionDressId;
	/// <summary>
	/// 时装配置ID
	/// </summary>
	public uint cfgId;
	/// <summary>
	/// 已激活（已拥有）
	/// </summary>
	public bool alreadyActivity;
	/// <summary>
	/// 穿在身上
	/// </summary>
	public bool equiped;
	/// <summary>
	/// 作为外观
	/// </summary>
	public bool isAppearEquiped;
	/// <summary>
	/// 可以激活
	/// </summary>
	public bool canActivity;
}
