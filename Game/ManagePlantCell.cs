/*
 * Holds one plant tile used both on the team grid and in the owned list. It keeps the tile's
 * position data and plant data, draws its icon, quality background and level, and offers depth,
 * dimming, collider and message-routing switches that the managers call during drags.
 */
using UnityEngine;

public class ManagePlantCell : MonoBehaviour {
	public UISprite plantBg;
	public PlantIcon plantIcon;
	public UITexture iconTexture;
	public UILabel plantLevel;
	public UISprite plantLevelBg;
	
	private PlayerArrayInfo currentArrayInfo;
	private user_plant currentPlantInfo;
	/// <summary>
	/// Slot index in the owned list, used to send the plant back; -1 until setOriginalPosition is
	/// called.
	/// </summary>
	private int originalPosition = -1;
	
	public void initPlantCell(PlayerArrayInfo playerArrayInfo) {
		// Builds a new info object holding the id and position, then looks the plant up by id and
		// draws it through the other overload.
		currentArrayInfo = new PlayerArrayInfo();
		currentArrayInfo.player_plant_id = playerArrayInfo.player_plant_id;
		currentArrayInfo.array_pos = playerArrayInfo.array_pos;
		user_plant tmpPlantInfo = SpriteHouseData.getInstance().getUserPlantByPlayerPlantId(currentArrayInfo.player_plant_id);
		initPlantCell(tmpPlantInfo);
	}
	
	public void initPlantCell(user_plant userPlantInfo) {
		currentPlantInfo = userPlantInfo;
		// Tiles made straight from a plant (owned-list case) get an info object carrying only the
		// id, so array_pos keeps its default until setArrayPosition is called.
		if(currentArrayInfo == null){
			currentArrayInfo = new PlayerArrayInfo();
			currentArrayInfo.player_plant_id = currentPlantInfo.plantInfo.playerPlantId;
		}
		int iconId = (int)userPlantInfo.plantInfo.plantIconId;
		int quantity = userPlantInfo.plantInfo.plantQualityInfo.quality;
		int level = userPlantInfo.plantInfo.plantLevel;
		plantBg.spriteName = CommonFunc.GetPlantBgQuantity(quantity);
		plantIcon.SetIconById(Globe.ICON_TYPE.ICON_TYPE_CHARACTER, iconId);
		plantLevel.text = "LV." + level;
	}
	
	public void setOriginalPosition(int positionIndex){
		originalPosition = positionIndex;
	}
	
	public int getOriginalPosition(){
		return originalPosition;
	}
	
	public void setArrayPosition(int positionIndex){
		// Positions are stored as a byte, so indices above 255 would wrap.
		currentArrayInfo.array_pos = (byte)positionIndex;
	}
	
	public int getArrayPosition() {
		return currentArrayInfo.array_pos;
	}
	
	public void setArrayInfo(PlayerArrayInfo arrayInfo){
		currentArrayInfo = arrayInfo;
	}
	
	public PlayerArrayInfo getArrayInfo() {
		return currentArrayInfo;
	}
	
	public void setPlantInfo(user_plant plantInfo){
		currentPlantInfo = plantInfo;
	}
	
	public user_plant getPlantInfo(){
		return currentPlantInfo;
	}
	
	public int getPlantPower() {
		return currentPlantInfo.plantInfo.plantQualityInfo.plantFighting;
	}

	public void changeLvAndBgAndZ(bool isVisible){
		changeLvAndBgVisible(isVisible);
		// Hiding subtracts 100 from the icon's z and texture depth and showing adds it back, so
		// calls must come in false/true pairs or the depth drifts.
		int zOffset = isVisible?100:-100;
		changeZDepth(zOffset);
	}
	
	private void changeLvAndBgVisible(bool isVisible){
		plantBg.gameObject.SetActiveRecursively(isVisible);
		plantLevel.gameObject.SetActiveRecursively(isVisible);
		plantLevelBg.gameObject.SetActiveRecursively(isVisible);
	}
	
	private void changeZDepth(int zOffset){
		if(zOffset == 0){
			return;
		}
		plantIcon.transform.localPosition += new Vector3(0.0f, 0.0f, (float)zOffset);
		iconTexture.depth = iconTexture.depth + zOffset;
	}

	/// <summary>
	/// Darkens the icon, hides its extras and disables its collider so it can't be pressed;
	/// resumeIconColor reverses all three.
	/// </summary>
	public void chageIconBlack() {
		iconTexture.color = new Color(0.2f, 0.2f, 0.2f); 
		changeLvAndBgVisible(false);
		changeColliderEnable(false);
	}

	public void resumeIconColor() {
		iconTexture.color = Color.white; 
		changeLvAndBgVisible(true);
		changeColliderEnable(true);
	}
	
	private void changeColliderEnable(bool isEnable) {
		collider.enabled = isEnable;
	}
	
	/// <summary>
	/// Points every UIButtonMessage on this tile at the receiver, so its press and release messages
	/// go there.
	/// </summary>
	public void setButtonMsgTarget(GameObject receiver){
		UIButtonMessage[] buttons = GetComponents<UIButtonMessage>();
		foreach(UIButtonMessage button in buttons){
			button.target = receiver;
		}
	}
	
	public void setDragTarget(Transform targetTransform){
		UIDragObject dragCells = GetComponent<UIDragObject>();
		if(dragCells != null){
			dragCells.target = targetTransform;
		}
	}
	
	public void removeFromPanel(UIPanel panelScript){
		panelScript.RemoveWidget(iconTexture);
		panelScript.RemoveWidget(plantBg);
		panelScript.RemoveWidget(plantLevel);
		panelScript.RemoveWidget(plantLevelBg);
	}
	
	public void addToPanel(UIPanel panelScript){
		panelScript.AddWidget(iconTexture);
		panelScript.AddWidget(plantBg);
		panelScript.AddWidget(plantLevel);
		panelScript.AddWidget(plantLevelBg);
	}
}
