/*
 * Radio-style group. setSwitchOn turns the given button on and every other one off, and
 * onSwitchChange forwards the clicked button to the receiver's function.
 */
using UnityEngine;

public class UISwitchGroupWidget : MonoBehaviour {
	
	public UISwitchBtnWidget[] UI_SwitchBtns;
	
	public GameObject eventReceiver;
	public string function;
	
	public void onSwitchChange(GameObject btn){
		if(eventReceiver!=null)
			eventReceiver.SendMessage(function,btn,SendMessageOptions.DontRequireReceiver);
		
	}
	
	public void setSwitchOn(UISwitchBtnWidget btn){
		for(int i=0;i<UI_SwitchBtns.Length;i++){
			// Buttons are matched by reference, so a button outside the array leaves all of them
			// off.
			if(UI_SwitchBtns[i]==btn){
				UI_SwitchBtns[i].SwitchOn = true;
			}else{
				UI_SwitchBtns[i].SwitchOn = false;
			}
		}
	}
}
