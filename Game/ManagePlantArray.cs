/*
 * Lets the player arrange team plants on a grid of cells by dragging them, either between grid
 * cells or in from a separate owned-plant list. initPlantArray builds the grid from saved
 * positions and caches the usable cells' screen points. A press starts a short delay before a drag
 * begins. While dragging, Update follows the touch and picks a target cell. On release,
 * plant_released swaps, places, rejects or returns the plant, then updates the total power and the
 * array description. Drags that start in the owned list enter through ownedPlantPressed and
 * ownedPlantReleased, so both managers share the moving cell.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class ManagePlantArray : MonoBehaviour {
	public ManagePlantInfo_Team plantInfoManager;
	public ManageOwnedPlant ownedPlantManager;
	public Camera mCamera;
	/// <summary>
	/// Indexed by array position; every array_pos and selection index in this class is an index
	/// into this list.
	/// </summary>
	public List<Transform> cellTransforms;
	public GameObject plantCellPrefab;
	public Transform ownedPlantGridFrame;
	public AtlasNum powerNumLabel;
	public UILabel arrayName;
	public UILabel arrayDescription;
	public UILabel arrayTip;
	/// <summary>
	/// Screen-space pixel radius around a usable cell within which a drag snaps to that cell.
	/// </summary>
	public float validDistance = 38.0f;
	/// <summary>
	/// Screen-space pixel distance from the first cached cell beyond which a drag falls back to its
	/// starting cell.
	/// </summary>
	public float invalidDistance = 200.0f;
	private List<GameObject> plantArrayList;
	private List<Transform> validBaseCells;
	/// <summary>
	/// Kept parallel to validBaseCells, so index i in both lists refers to the same cell.
	/// </summary>
	private List<Vector2> validBaseCells_screenPos;
	private bool isMoving;
	private GameObject plantCellMoving;
	/// <summary>
	/// Null while the drag came from the owned list, and that null is what later code checks to
	/// tell the two drag sources apart.
	/// </summary>
	private Transform position_from;
	private Transform position_to;
	/// <summary>
	/// Target from the previous frame, kept so highlights change only when the target changes.
	/// </summary>
	private Transform position_pre_to;
	private float ownedPlantGridFrame_Xmin;
	private float ownedPlantGridFrame_Xmax;
	private float ownedPlantGridFrame_Ymin;
	private float ownedPlantGridFrame_Ymax;
	/// <summary>
	/// Zero serves as "nothing selected", so cell 0 can never be highlighted.
	/// </summary>
	private int selectedPlantCellPos;
	private int totalPowerNum;
	
	private int playerLevel;
	private int playerPlantMaxNum;
	
	void Start () {
		// Treats the frame's localScale as its size, so the bounds are centre ± half scale, e.g. x
		// 100 and scale 200 give 0..200.
		ownedPlantGridFrame_Xmin = ownedPlantGridFrame.localPosition.x - ownedPlantGridFrame.localScale.x/2;
		ownedPlantGridFrame_Xmax = ownedPlantGridFrame.localPosition.x + ownedPlantGridFrame.localScale.x/2;
		ownedPlantGridFrame_Ymin = ownedPlantGridFrame.localPosition.y - ownedPlantGridFrame.localScale.y/2;
		ownedPlantGridFrame_Ymax = ownedPlantGridFrame.localPosition.y + ownedPlantGridFrame.localScale.y/2;
	}
	
	void Update () {
		// Runs only between plant_pressed or ownedPlantPressed and the matching release.
		if (!isMoving || plantCellMoving == null) {
			return;
		}
		
		plantCellMoving.transform.localPosition = CommonFunc.getTouchPosition(transform);
		
		float movingXPos = plantCellMoving.transform.localPosition.x;
		float movingYPos = plantCellMoving.transform.localPosition.y;
		// Hovering over the owned-plant frame clears the target, which on release sends the plant
		// back to the owned list.
		if(movingXPos > ownedPlantGridFrame_Xmin && movingXPos < ownedPlantGridFrame_Xmax
			&& movingYPos > ownedPlantGridFrame_Ymin && movingYPos < ownedPlantGridFrame_Ymax){
			position_to = null;
		}else{
			// Index 0 holds cell 5 when that cell is usable, so it serves as the reference point
			// for the far-away test.
			float distance = Vector2.Distance(UICamera.lastTouchPosition, validBaseCells_screenPos[0]);
			if(distance > invalidDistance){
				position_to = position_from;
			}else{
				// If several cells are within validDistance, the last one wins; if none is, the
				// target from the previous frame stays.
				for(int i=0; i<validBaseCells.Count; i++){
					float distanceToLevel = Vector2.Distance(UICamera.lastTouchPosition, validBaseCells_screenPos[i]);
					if(distanceToLevel < validDistance){
						position_to = validBaseCells[i];
					}
				}
			}
		}
		
		// A changed target whitens the old cell, tints the new one green and tells the owned list
		// whether to show the plant as about to return.
		if(position_to != position_pre_to){
			if(position_pre_to != null){
				UISprite preSprite = position_pre_to.GetComponent<UISprite>();
				preSprite.color = Color.white;
			}
			if(position_to != null){
				UISprite currentSprite = position_to.GetComponent<UISprite>();
				currentSprite.color = new Color(0.3f, 1.0f, 0.3f);
				plant_prepare_resume(plantCellMoving, false);
			}else{
				plant_prepare_resume(plantCellMoving, true);
			}
			position_pre_to = position_to;
		}
	}
	
	public void initPlantArray(List<PlayerArrayInfo> plantList){
		if(plantList == null){
			Debug.Log("plantList is null");
		}else{
			Debug.Log("plantList_count="+plantList.Count);
		}
		// Cached here because plant_released compares the array size against playerPlantMaxNum.
		playerLevel = UserData.getInstance().getPlayerInfo().level;
		playerPlantMaxNum = CommonFunc.getTeamMaxNum();
		// Must run before the drag logic, which reads the cached cell lists.
		initBaseGrid();
		plantArrayList = new List<GameObject>(9);
		if(plantList != null)
		foreach(PlayerArrayInfo plantInfo in plantList){
			GameObject plantCell = CommonFunc.CreateGameObject(gameObject, plantCellPrefab);
			plantCell.transform.localScale = plantCell.transform.localScale;
			plantCell.transform.position = cellTransforms[plantInfo.array_pos].position;
			Debug.Log("initPlantArray->plant_Position="+plantInfo.array_pos);
			// The -20 z offset is applied after every placement in this class, keeping placed
			// cells at the same depth relative to their grid cell.
			plantCell.transform.localPosition += new Vector3(0.0f, 0.0f, -20.0f);
			plantArrayList.Add(plantCell);
			
			ManagePlantCell plantCellManager = plantCell.GetComponent<ManagePlantCell>();
			plantCellManager.initPlantCell(plantInfo);
			// Routes the cell's button messages here, which is how OnPlantPressed and
			// OnPlantReleased are reached.
			plantCellManager.setButtonMsgTarget(gameObject);
			totalPowerNum += plantCellManager.getPlantPower();
		}
		// When the first returned element is nonzero, both elements are spliced between three
		// localized strings; otherwise the tip text is left unchanged.
		int[] value = CommonFunc.getNextTeamMaxNum(playerLevel);
		if(value[0]!=0){
			arrayTip.text = StringInfo.getString(StringInfo.STR_PLANT_ARRAY_1)+value[0]+StringInfo.getString(StringInfo.STR_PLANT_ARRAY_2)+value[1]+StringInfo.getString(StringInfo.STR_PLANT_ARRAY_3);
		}
		powerNumLabel.SetValue(totalPowerNum.ToString());
		updateArrayType();
	}
	
	/// <summary>
	/// Only positions listed by getCanUsedPlayerArray become drop targets. Screen points are
	/// computed once here, so Update compares against where the cells were at init.
	/// </summary>
	private void initBaseGrid(){
		validBaseCells = new List<Transform>(9);
		validBaseCells_screenPos = new List<Vector2>(9);
		List<int> usedPosition = UserInstanceData.getInstance().getCanUsedPlayerArray();
		foreach(int cellPos in usedPosition){
			Debug.Log("valid PlantCell Postition="+cellPos);
			Transform cell = cellTransforms[cellPos];
			Vector2 screenPos = mCamera.WorldToScreenPoint(cell.position);
			// Cell 5 goes to the front of both lists and keeps its sprite; every other usable cell
			// gets a different sprite name.
			if(cellPos == 5){
				validBaseCells.Insert(0, cell);
				validBaseCells_screenPos.Insert(0, screenPos);
			}else{
				validBaseCells.Add(cell);
				validBaseCells_screenPos.Add(screenPos);
				UISprite sprite = cell.GetComponent<UISprite>();
				sprite.spriteName = "Vs_Array_Plant_BG_03";
			}
		}
	}
	
	public bool isPlantMoving(){
		return isMoving;
	}
	
	/// <summary>
	/// Clears the owned-list highlight (-1), highlights this cell and shows its stats, then
	/// schedules the drag. Starting the coroutine by name lets OnPlantReleased stop it by name.
	/// </summary>
	private void OnPlantPressed(GameObject go){
		ManagePlantCell plantCellManager = go.GetComponent<ManagePlantCell>();
		ownedPlantManager.updateSelectedPlantCellBg(-1);
		updateSelectedPlantCellBg(plantCellManager.getArrayPosition());
		desplayPlantInfo(plantCellManager.getPlantInfo());
		StartCoroutine("pressEnabled", go);
	}
	
	private void OnPlantReleased(GameObject go){
		// A release within 0.1 s cancels the pending drag, so a quick tap only selects.
		// plant_released then returns early because isMoving is still false.
		StopCoroutine("pressEnabled");
		plant_released(go);
	}
	
	IEnumerator pressEnabled(GameObject go){
		yield return new WaitForSeconds(0.1f);
		plant_pressed(go);
	}
	
	private void plant_pressed(GameObject plantCell){
		if(isMoving){
			return;
		}
		Debug.Log("Array Plant Pressed");
		plantCellMoving = plantCell;
		ManagePlantCell plantCellManager = plantCellMoving.GetComponent<ManagePlantCell>();
		// The drag source is the cell the plant currently occupies.
		position_from = cellTransforms[plantCellManager.getArrayPosition()];
		position_to = position_from;
		position_pre_to = position_from;
		isMoving = true;
		// Hides the level and background and shifts depth; plant_released makes the matching true
		// call so the offsets cancel.
		plantCellManager.changeLvAndBgAndZ(false);
	}
	
	private void plant_released(GameObject go){
		if(!isMoving || plantCellMoving == null){
			return;
		}
		Debug.Log("Array Plant Released");
		SoundPlayer.getInstance().playSoundEffectById(1);
		
		ManagePlantCell plantCellManager = plantCellMoving.GetComponent<ManagePlantCell>();
		plantCellManager.changeLvAndBgAndZ(true);
		GameObject goResume = null;
		// A null target means the plant was dropped over the owned list or never reached a cell.
		if(position_to != null){
			int originalPos = plantCellManager.getArrayPosition();
			int currentPos = cellTransforms.IndexOf(position_to);
			selectedPlantCellPos = currentPos;
			bool isContaint = false;
			// The scan also sees the moving cell itself. A plant dropped on its own cell matches
			// here, and the later placement puts it back on the same cell.
			foreach(GameObject plantCell in plantArrayList){
				ManagePlantCell otherPlantCellManager = plantCell.GetComponent<ManagePlantCell>();
				if(currentPos == otherPlantCellManager.getArrayPosition()){
					isContaint = true;
					// An array-to-array drop swaps: the occupant moves to the source cell. A drop
					// from the owned list instead sends the occupant back to the owned list.
					if(position_from != null){
						plantCell.transform.position = position_from.position;
						plantCell.transform.localPosition += new Vector3(0.0f, 0.0f, -20.0f);
						otherPlantCellManager.setArrayPosition(originalPos);
					}else{
						goResume = plantCell;
					}
				}
			}
			// The list already holds the moving cell, so dropping into an empty cell is refused
			// once it exceeds the cap. For example, with a max of 3, three placed plants plus one
			// dragged in gives 4 > 3, and the new one is returned.
			if(!isContaint && plantArrayList.Count > playerPlantMaxNum){
					Toast.showToast(StringInfo.getString(StringInfo.STR_PLANT_BATTLE_TEAM_NUM_ARRIVE_MAX_1)+playerPlantMaxNum+StringInfo.getString(StringInfo.STR_PLANT_BATTLE_TEAM_NUM_ARRIVE_MAX_2),
						ToastConfig.ToastShowLength.longLen);
					
					goResume = plantCellMoving;
					updateSelectedPlantCellBg(0);
					ownedPlantManager.updateSelectedPlantCellBg(plantCellManager.getOriginalPosition());
			}else{
				plantCellMoving.transform.position = position_to.position;
				plantCellMoving.transform.localPosition += new Vector3(0.0f, 0.0f, -20.0f);
				plantCellManager.setArrayPosition(currentPos);
			}
		}else{
			goResume = plantCellMoving;
		}
		plantCellMoving = null;
		// plant_resume is what removes the plant's power, so the count also stays right when a
		// drop is refused.
		if(goResume != null){
			plant_resume(goResume);
		}
		updateArrayType();
		// Advances the guide only for drags that began in the owned list.
		if(position_from==null)
		GuideManager.getInstance().AddStep();
		position_from = null;
		position_to = null;
		position_pre_to = null;
		isMoving = false;
	}
	
	/// <summary>
	/// Returns a plant to its original slot in the owned list, removes it from the array and from
	/// the power total, then destroys the grid object.
	/// </summary>
	private void plant_resume(GameObject plantCell){
		Debug.Log("Array Plant Resume");
		
		ManagePlantCell plantCellManager = plantCell.GetComponent<ManagePlantCell>();
		int originalPos = plantCellManager.getOriginalPosition();
		string plantId = plantCellManager.getArrayInfo().player_plant_id;
		ownedPlantManager.enablePlant(plantId, originalPos);
		plantArrayList.Remove(plantCell);
		totalPowerNum -= plantCellManager.getPlantPower();
		powerNumLabel.SetValue(totalPowerNum.ToString());
		Destroy(plantCell);
	}
	
	private void plant_prepare_resume(GameObject plantCell, bool shouldPrepare){
		ManagePlantCell plantCellManager = plantCell.GetComponent<ManagePlantCell>();
		int originalPos = plantCellManager.getOriginalPosition();
		string plantId = plantCellManager.getArrayInfo().player_plant_id;
		ownedPlantManager.changePlantCellBg(plantId, originalPos, shouldPrepare);
	}
	
	
	/// <summary>
	/// Called by the owned list when one of its plants starts being dragged. The plant is counted
	/// in the list and in the power total at once, and plant_released undoes this through
	/// plant_resume if the drop fails.
	/// </summary>
	public void ownedPlantPressed(GameObject plantCell){
		position_from = null;
		position_to = null;
		position_pre_to = null;
		isMoving = true;
		plantCellMoving = plantCell;
		ManagePlantCell plantCellManager = plantCell.GetComponent<ManagePlantCell>();
		plantArrayList.Add(plantCell);
		totalPowerNum += plantCellManager.getPlantPower();
	}
	
	public void ownedPlantReleased(){
		// plant_released works on plantCellMoving, not on the argument, so null is enough here.
		OnPlantReleased(null);
		// Refreshes the label here because plant_released changes the label only through
		// plant_resume.
		powerNumLabel.SetValue(totalPowerNum.ToString());
	}
	
	public void updateSelectedPlantCellBg(int position){
		if(selectedPlantCellPos != 0){
			UISprite preSprite = cellTransforms[selectedPlantCellPos].GetComponent<UISprite>();
			preSprite.color = Color.white;
		}		
		if(position != 0){
			UISprite currentSprite = cellTransforms[position].GetComponent<UISprite>();
			currentSprite.color = new Color(0.3f, 1.0f, 0.3f);
			selectedPlantCellPos = position;
		}
	}
	
	/// <summary>
	/// The family of the plant on cell 5 chooses the array description; family 0 or no plant there
	/// shows the "none" text.
	/// </summary>
	private void updateArrayType(){
		int arrayId = 0;
		foreach(GameObject plantCell in plantArrayList){
			ManagePlantCell plantCellManager = plantCell.GetComponent<ManagePlantCell>();
			if(plantCellManager.getArrayPosition() == 5){
				arrayId = plantCellManager.getPlantInfo().plantDetail.family;
			}
		}
		if(arrayId == 0){
			arrayName.text = StringInfo.getString(StringInfo.STR_NONE);
			arrayDescription.text = StringInfo.getString(StringInfo.STR_NONE);
		}else{			
			cap_plant_array_eye plantArray = PersistenceGameData.getInstance().getArrayByFamilyId(arrayId);
			arrayName.text = plantArray.array_eye_name;
			arrayDescription.text = plantArray.array_desc;
		}
	}
	
	public void desplayPlantInfo(user_plant plantInfo){
		plantInfoManager.initPlantInfo_Team(plantInfo);
	}
	
	/// <summary>
	/// Returns the cells' own PlayerArrayInfo objects, not new ones, so later drags change the
	/// returned entries.
	/// </summary>
	public List<PlayerArrayInfo> getPlantArrayInfo() {
		List<PlayerArrayInfo> list = new List<PlayerArrayInfo>(9);
		foreach(GameObject plantCell in plantArrayList){
			ManagePlantCell plantCellManager = plantCell.GetComponent<ManagePlantCell>();
			list.Add(plantCellManager.getArrayInfo());
		}
		return list;
	}
}
