
/// <summary>
/// The main game UI as the death handler checks it: MiracleGlobal.DeathEvent shows the death
/// panels only once the main UI is loaded.
/// </summary>
public static class fate2017_village_jingyu
{
	public static class game_mainui
	{
		/// <summary>
		/// 主界面；未加载时为null
		/// </summary>
		public static MiracleUIGameUI loadAwakeCamp
		{
			get
			{
				return MiracleGameManager.Instance != null ? MiracleGameManager.Instance.GameUI : null;
			}
		}
	}
}
