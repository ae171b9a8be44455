/*
 * Shows counts for four catch balls, item ids 6041 to 6044, and passes ball clicks to CatchPlant.
 * Counts come from WarehouseMagicData. If that data is not CLEAN, the script shows the waiting
 * indicator, requests a refresh and polls every frame in Update until the data is clean, then
 * fills the icons and labels. currentBallNumIndex remembers the last clicked ball, so elfBallUsed
 * decrements that slot.
 */
using UnityEngine;

public class ManageElfBall : MonoBehaviour {
	
	public CatchPlant catchPlantManager;
	public PlantIcon[] elfBallIcons;
	public UILabel[] elfBallNumLabels;
	
	/// <summary>
	/// Slot 0 to 3 holds the counts for ids 6041 to 6044.
	/// </summary>
	private int[] elfBallNum;
	private int currentBallNumIndex;
	/// <summary>
	/// True while a warehouse refresh is pending, and Update polls only during that time.
	/// </summary>
	private bool isWaiting;
	
	void Start () {
		observeDataState();
	}
	
	void Update () {
		if (isWaiting) {
			observeDataState();
		}
	}
	
	/// <summary>
	/// Each button handler maps its ball to an item id and a slot index.
	/// </summary>
	void OnElfBallClicked_primary (GameObject go) {
		OnElfBallClicked(6041,0);
	}
	
	void OnElfBallClicked_middle (GameObject go) {
		OnElfBallClicked(6042,1);
	}
	
	void OnElfBallClicked_advanced (GameObject go) {
		OnElfBallClicked(6043,2);
	}
	
	void OnElfBallClicked_master (GameObject go) {
		OnElfBallClicked(6044,3);
	}
	
	private void OnElfBallClicked(int elfBallId,int ballNumIndex)
	{
		currentBallNumIndex = ballNumIndex;
		// CatchPlant receives whether the player has at least one ball of this kind and decides
		// what to do with that.
		bool isCanUse = elfBallNum[ballNumIndex]>0;
		catchPlantManager.tryToCatchPlant (elfBallId,isCanUse);
	}
	
	public void elfBallUsed(int elfBallId)
	{
		// The slot comes from the last click, and elfBallId is used only for the warehouse
		// removal.
		int elfBallNum_use = elfBallNum[currentBallNumIndex];
		// At zero nothing changes. With 3 balls the count becomes 2 and the label reads "x2".
		if (elfBallNum_use>0) {
			elfBallNum[currentBallNumIndex] = elfBallNum_use-1;
			elfBallNumLabels[currentBallNumIndex].text = "x"+(elfBallNum_use-1);

			WarehouseMagicData.getInstance().removeMagic(elfBallId);
		}
	}
	
	private void observeDataState()
	{
		DataConfig.DATA_STATE dataState = WarehouseMagicData.getInstance().getDataStat();
		if (dataState == DataConfig.DATA_STATE.CLEAN) {

			if(isWaiting){
				Waiting.HideWaiting();
			}
			isWaiting = false;
			desplayElfBall();
		}
		else {
			
			// Returning here stops a second refresh request while one is already pending.
			if(isWaiting){
				return;
			}
			isWaiting = true;
			Waiting.ShowWaiting();
			WarehouseMagicData.getInstance().refresh();
		}
	}
	
	private void desplayElfBall()
	{
		elfBallIcons[0].SetIconById(Globe.ICON_TYPE.ICON_TYPE_ITEM,6041);
		elfBallIcons[1].SetIconById(Globe.ICON_TYPE.ICON_TYPE_ITEM,6042);
		elfBallIcons[2].SetIconById(Globe.ICON_TYPE.ICON_TYPE_ITEM,6043);
		elfBallIcons[3].SetIconById(Globe.ICON_TYPE.ICON_TYPE_ITEM,6044);
		
		// A new array each time resets every count to zero, so balls missing from the list count
		// as none.
		elfBallNum = new int[4];
		System.Collections.Generic.List<user_magic> magicList = WarehouseMagicData.getInstance().getMagicList();
		foreach(user_magic magic in magicList)
		{
			if(magic.magicInfo.magicInfo.magicId==6041)
			{
				int elfBallNum_primary = magic.magicInfo.magicNum;
				elfBallNum[0]= elfBallNum_primary;
				elfBallNumLabels[0].text = "x"+elfBallNum_primary;
			}
			else if(magic.magicInfo.magicInfo.magicId==6042)
			{
				int elfBallNum_middle = magic.magicInfo.magicNum;
				elfBallNum[1]= elfBallNum_middle;
				elfBallNumLabels[1].text = "x"+elfBallNum_middle;
			}
			else if(magic.magicInfo.magicInfo.magicId==6043)
			{
				int elfBallNum_advanced = magic.magicInfo.magicNum;
				elfBallNum[2]= elfBallNum_advanced;
				elfBallNumLabels[2].text = "x"+elfBallNum_advanced;
			}
			else if(magic.magicInfo.magicInfo.magicId==6044)
			{
				int elfBallNum_master = magic.magicInfo.magicNum;
				elfBallNum[3]= elfBallNum_master;
				elfBallNumLabels[3].text = "x"+elfBallNum_master;	
			}
		}
	}
}
