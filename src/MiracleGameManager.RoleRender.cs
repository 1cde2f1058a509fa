using UnityEngine;

public partial class MiracleGameManager
{
	/// <summary>
	/// Shows or hides another player's model: RefreshPlayerInScreen draws only the nearest ones.
	/// The role's transform stays active and keeps moving; its children (the loaded model) are
	/// switched.
	/// </summary>
	private void RefreshRoleRendered(ulong roleId, Transform roleModel, bool isActive)
	{
		for (int i = 0; i < roleModel.childCount; i++)
		{
			GameObject child = roleModel.GetChild(i).gameObject;
			if (child.activeSelf != isActive)
			{
				child.SetActive(isActive);
			}
		}
	}
}
