/*
 * Writes one history line and alternates the row background by index, dark for odd and light for
 * even, finding both widgets on first use.
 */
using UnityEngine;

public class MiracleTradeRecordItem:MonoBehaviour
{
	UILabel infoLab;
	UISprite bgSpr;

	public void InitInfo(string msg,int index)
	{
		if (null == infoLab)
		{
			infoLab = transform.Find("Label_Name").GetComponent<UILabel>();
		}
		if (null == bgSpr)
		{
			bgSpr = transform.Find("BG").GetComponent<UISprite>();
		}
		infoLab.text = msg;
		if (index % 2 == 1)
		{
			bgSpr.spriteName = "UI_BG_DarkList";
		}
		else
		{
			bgSpr.spriteName = "UI_BG_LightList";
		}
	}
}
