/*
 * Event holding a success flag and a uint opentime, both set by its constructor.
 */
using Net;

public class MiracleConnectServerEvent
{
	public MiracleConnectServerEvent(bool _success,uint _opentime)
	{
		this.success=_success;
		this.opentime=_opentime;
	}
	public bool success=false;
	public uint opentime=0;
}
