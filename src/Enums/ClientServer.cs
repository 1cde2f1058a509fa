/*
 * Holds one target kind, the role, for the ClientServer namespace.
 */
namespace ClientServer
{
	public enum TargetType
	{
		/// <summary>
		/// Zero, so an unset TargetType field reads as the role.
		/// </summary>
		TargetTypeRole = 0
	}
}
