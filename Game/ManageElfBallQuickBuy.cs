/*
 * Dialog shown for a catch attempt. It either confirms using a ball, showing its success rate, or
 * offers a quick purchase priced in diamonds. initDialog maps the ball id to a buy event, an item
 * name and a rate, then fills the labels through one of two builders. Showing the dialog registers
 * its cameras with GuideManager, and Start hides it.
 */
using UnityEngine;

public class ManageElfBallQuickBuy : MonoBehaviour {

	public UILabel tipContent;
	public UILabel successRate;
	
	public Transform noMoreAlert;
	
	public System.Collections.Generic.List<Camera> m_cameralist;
	void Start () 
	{
		hideSelf ();
	}
	
	void OnExitClicked(GameObject go)
	{
		hideSelf ();
	}
	
	public void initDialog(int magicId,string plantName,bool isConfirmAlert)
	{
		// These defaults stay in place for an id outside 6041 to 6044.
		int event_id = 0;
		string itemName = "【??】";
		string rate = "??";
		switch (magicId)
		{
		// Ids 6041 to 6044 map to buy events 8 to 11. Only the master ball has a fixed rate, 100%.
		case 6041:
			event_id = 8;
			itemName = StringInfo.getString(StringInfo.STR_ELF_BALL_PRIMARY)+"x1";
			rate = StringInfo.getString(StringInfo.STR_RATE_1);
			break;
		case 6042:
			event_id = 9;
			itemName = StringInfo.getString(StringInfo.STR_ELF_BALL_MIDDLE)+"x1";
			rate = StringInfo.getString(StringInfo.STR_RATE_2);
			break;
		case 6043:
			event_id = 10;
			itemName = StringInfo.getString(StringInfo.STR_ELF_BALL_ADVANCED)+"x1";
			rate = StringInfo.getString(StringInfo.STR_RATE_3);
			break;
		case 6044:
			event_id = 11;
			itemName = StringInfo.getString(StringInfo.STR_ELF_BALL_MASTER)+"x1";
			rate = "100%";
			break;
		}
		if(isConfirmAlert)
		{
			initDialog_confirm(itemName,plantName,rate);
		}
		else{
			// The quick-buy path replaces the item name with the diamond price from the buy event.
			Debug.LogWarning("quick_buy_eventId="+event_id);
			const_buy_event eventInfo =PersistenceGameData.getInstance().getBuyEventById(event_id);
			// A diamond cost of 20 gives the diamond name in brackets followed by "x20".
			itemName = "【"+StringInfo.getString(StringInfo._STR_DIAMOND)+"】x"+eventInfo.diamond_cost;
			initDialog_quickBuy(itemName,rate);
		}
	}
	
	private void initDialog_confirm(string itemName,string plantName,string rate)
	{		
		// The hex codes colour the item and plant names, and [-] ends each colour.
		tipContent.text = StringInfo.getString(StringInfo.STR_CATCH_CONFIRM_1)+"[04ff74]"+itemName+"[-]"
		+StringInfo.getString(StringInfo.STR_CATCH_CONFIRM_2)+"[88ff08]"+plantName+"[-]"
		+StringInfo.getString(StringInfo.STR_CATCH_CONFIRM_3);
		successRate.text = StringInfo.getString(StringInfo.STR_RATE) + "[04ff74]"+rate+"[-]";	
		showSelf();
	}
	
	private void initDialog_quickBuy(string itemName,string rate)
	{		
		tipContent.text = StringInfo.getString(StringInfo.STR_CATCH_QBUY_CONFIRM_1)+"[04ff74]"+itemName+"[-]"
		+StringInfo.getString(StringInfo.STR_CATCH_QBUY_CONFIRM_2);
		successRate.text = StringInfo.getString(StringInfo.STR_RATE) + "[04ff74]"+rate+"[-]";	
		showSelf();
		// showSelf reactivates every child, so the no-more-alert option is hidden afterwards. Only
		// the confirm dialog keeps it visible.
		noMoreAlert.gameObject.SetActiveRecursively(false);
	}
	
	public void showSelf()
	{
		gameObject.SetActiveRecursively (true);
		GuideManager.getInstance().AddStep(m_cameralist);
	}
	
	public void hideSelf()
	{
		gameObject.SetActiveRecursively (false);
	}

}
