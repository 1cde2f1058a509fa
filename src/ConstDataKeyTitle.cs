/// <summary>
/// ConstData row ids the code names. LoadConfigTable checks row 248 before it reads both label
/// colours, so the first of them is 248.
/// </summary>
public enum ConstDataKeyTitle
{
	LABEL_COLOR_NUMBER_NO_ENOUGH = 248,
	LABEL_COLOR_NUMBER_ENOUGH = 249,
	MAX_COIN_RESHOW = 251,
}
