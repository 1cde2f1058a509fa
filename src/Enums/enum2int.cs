namespace enum2int
{
	/// <summary>
	/// Numbers: LanguageInfo ids apart from the ids the code names itself (1, 2, 3...).
	/// </summary>
	public enum LanguageEnum
	{
		LeaderNotYet = 99000600,
		IDS_SPORTS_RANK = 99000601,
		OpenTimeLvUpShow = 99000602
	}

	public enum EnumFunction
	{
		ITEMINFOPANEL = 0
	}
}
