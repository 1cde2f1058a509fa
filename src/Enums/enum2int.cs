namespace enum2int
{
	public enum LanguageEnum
	{
		LeaderNotYet = 0,
		IDS_SPORTS_RANK = 1,
		OpenTimeLvUpShow = 2
	}

	public enum EnumFunction
	{
		ITEMINFOPANEL = 0
	}
}
