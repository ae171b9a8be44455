/*
 * Button for one instance. It stores its cap_instance for InstanceMap's click handler, loads the
 * icon and sets the name. It also enables or disables both UIButton and UIButtonMessage, so a
 * locked instance neither looks active nor sends clicks.
 */
using UnityEngine;

public class UIInstanceBtnWidget : UIButtonMessage {
	
	public UILabel InstanceName;
	public UITexture InstanceIcon;
	public cap_instance Instance;
	
	public void setInstanceBtn(cap_instance instance,bool enable){
		Instance = instance;
		ResourceLoader.getInstance().getIconById(instance.instance_icon,InstanceIcon);
		InstanceName.text = instance.instance_name;
		
		if(!enable){
			GetComponent<UIButton>().isEnabled = false;
			GetComponent<UIButtonMessage>().enabled = false;
		}else{
			GetComponent<UIButton>().isEnabled = true;
			GetComponent<UIButtonMessage>().enabled = true;
		}
	}
}
