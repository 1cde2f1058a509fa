/*
 * Shows one start window as 'HH:MM~HH:MM' on the UILabel of its own GameObject.
 * MiracleUIMatchInstance calls SetDate once per row, and calls UpdateText whenever the window
 * opens or closes.
 */
using UnityEngine;
using System;

public class MiracleUIMatchInstanchTimeListItem : MonoBehaviour {

	public DateTime startTime;
	public DateTime endTime;
	
	public UILabel label_Time;
	
	public bool isGreen = false;
	
	public void SetDate (DateTime dateTime, DateTime endTime){
		startTime = dateTime;
		this.endTime = endTime;
		this.label_Time = gameObject.GetComponent<UILabel>();
		this.label_Time.text = string.Format("{0}:{1}", CheckTime(startTime.Hour), CheckTime(startTime.Minute) + "~" + string.Format("{0}:{1}", CheckTime(endTime.Hour), CheckTime(endTime.Minute)));
	}
	
	/// <summary>
	/// Zero-pads to two digits, e.g. 5 gives '05'.
	/// </summary>
	public string CheckTime (int time){
		if (time >= 10){
			return time.ToString();
		}else{
			return "0" + time.ToString();
		}
	}
	
	public void UpdateText(bool isOpen){
		this.label_Time = gameObject.GetComponent<UILabel>();
		this.label_Time.text = string.Format("{0}:{1}", CheckTime(startTime.Hour), CheckTime(startTime.Minute) + "~" + string.Format("{0}:{1}", CheckTime(endTime.Hour), CheckTime(endTime.Minute)));
		// While the window is open, the plain range is wrapped in a localized text.
		if (isOpen) {
			this.label_Time.text = MiracleLanguageManager.Instance.GetText(0x319, new object[]{this.label_Time.text});
		}
	}
}
