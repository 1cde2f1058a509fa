using Proto;

/// <summary>
/// One activity page of the welfare (new server) panels: MiracleUIWelfareNeuServer and
/// MiracleUIPreference build the page, show it with the activity's data and hide it.
/// </summary>
public interface IMiracleWelfareNeuServerInterface
{
	void Init();
	void Show(ActivityComment comment, bool isChangePage);
	void SetSelfActive(bool bState);
}
