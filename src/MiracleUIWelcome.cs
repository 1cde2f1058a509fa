/*
 * Continues new task 1 when the Enter button is clicked or 30 seconds after the panel is enabled.
 * Disabling cancels the pending timed call.
 */
using UnityEngine;

public class MiracleUIWelcome : MonoBehaviour {
	public GameObject btn_Enter;
	public void Awake(){
		btn_Enter = transform.FindChild("Sprite/Enter").gameObject;
	}
	
	public void OnEnable(){
		this.Invoke("StartTask", 30);
	}
	
	public void OnDisable(){
		this.CancelInvoke("StartTask");
	}
	
	public void Start(){
		UIEventListener.Get (this.btn_Enter).onClick = ClickStartTask;
	}
	
	public void ClickStartTask(GameObject go){
		this.StartTask ();
	}
	
	public void StartTask(){
		if (MiracleTaskManager.Instance != null) {
			MiracleTaskManager.Instance.ContinueNewTask(1);
		}
	}
}
