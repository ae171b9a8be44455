/*
 * Builds and drives the grid of owned plant cells that sits beside the plant array handled by
 * plantArrayManager. initOwnedPlant must run first. It fills parallel id and cell lists that later
 * lookups by original position index into, blacks out plants already in the array, and shows the
 * first free plant's info. Pressing a cell highlights it and shows its info; holding it for 0.1
 * seconds clones it under arrayParentTransform for dragging, and releasing cancels the pending
 * clone and notifies plantArrayManager. The arrow handlers tween the cell container 275 units per
 * page across three pages and update the page dots.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ManageOwnedPlant : MonoBehaviour {

	public ManagePlantArray plantArrayManager;
	
	public GameObject iconLockPrefab;
	/// <summary>
	/// Index 0 is the container that holds every cell and is tweened when paging; index i + 1 is
	/// the slot for the plant at original position i.
	/// </summary>
	public List<Transform> cellTransforms;
	public GameObject plantCellPrefab;

	//翻页小圆点
	public Transform PageControllGrid;
	public Transform arrayParentTransform;
	public UIPanel clippingPanel;
	public UIPanel topPanel;
	
	//翻页部分人物缓动
	private bool isPageMoving = false;
	/// <summary>
	/// One-based page number, kept between 1 and 3 by the arrow handlers; each page holds six
	/// plants.
	/// </summary>
	private int currentPageNum;
	private TweenPosition positonScript;

	//取子阵信息
	private List<string> ownedplantIdList;
	/// <summary>
	/// Parallel to ownedplantIdList: entry i is the cell for the plant at original position i.
	/// </summary>
	private List<GameObject> ownedplantCellList;

	//保持选中状态
	private int selectedPlantCellPos = -1;

	/// <summary>
	/// Expects cellTransforms to hold at least plantList.Count + 1 entries. The first plant not
	/// found in the player's array is highlighted and its info shown, and if every plant is in the
	/// array null is shown instead. For example, with plants A, B and C and only A in the array, A
	/// is blacked out and B is displayed at position 1.
	/// </summary>
	public void initOwnedPlant(List<user_plant> plantList)
	{
		int plantListSize = plantList.Count;
		ownedplantIdList = new List<string>(plantListSize);
		ownedplantCellList = new List<GameObject>(plantListSize);

		List<PlayerArrayInfo> arrayInfoList = UserInstanceData.getInstance().getPlayerArray();

		bool finishInitPlantInfo = false;	//如果所有植物都在子阵的话，显示第一株植物
		user_plant firstPlantInfo = null;

		for (int i = 0; i < plantListSize; i++) {
			user_plant plant = plantList[i];

			string plantId = plant.plantInfo.playerPlantId;
			ownedplantIdList.Add(plantId);

			// Cells are parented to the paging container so they move with each page tween.
			GameObject plantCell = CommonFunc.CreateGameObject(cellTransforms[0].gameObject, plantCellPrefab);
			plantCell.transform.localScale = plantCellPrefab.transform.localScale;
			plantCell.transform.position = cellTransforms[i + 1].position;
			ownedplantCellList.Add(plantCell);
			ManagePlantCell managePlantCell = plantCell.GetComponent<ManagePlantCell>();
			managePlantCell.initPlantCell(plant);
			managePlantCell.setButtonMsgTarget(gameObject);
			managePlantCell.setOriginalPosition(i);

			if (!finishInitPlantInfo) {
				firstPlantInfo = plant;
			}

			foreach(PlayerArrayInfo arrayInfo in arrayInfoList) {
				if (plantId == arrayInfo.player_plant_id) {
					managePlantCell.chageIconBlack();	//子阵属性改为遮蔽
					firstPlantInfo = null;	//子阵属性显示在子阵上
				}
			} 

			if (firstPlantInfo != null) {
				desplayFirstPlant(firstPlantInfo, i);
				finishInitPlantInfo = true;
				firstPlantInfo = null;
			}
		}

		if (!finishInitPlantInfo) {
			desplayFirstPlant(null, -1);
		}
		
		currentPageNum = 1;
		refleshPageIndicator(currentPageNum);
	}

	/// <summary>
	/// A null plant skips the highlight because there is no cell to mark, but it is still passed on
	/// to plantArrayManager.
	/// </summary>
	private void desplayFirstPlant(user_plant firstPlantInfo, int position)
	{
		if (firstPlantInfo != null) {
			changePlantCellBg(null, position, true);
		}
		plantArrayManager.desplayPlantInfo(firstPlantInfo);
	}

	public void updateSelectedPlantCellBg(int position)
	{
		// A value of -1 means no selection, for both the stored position and the argument.
		if (selectedPlantCellPos != -1) {
			changePlantCellBg(null, selectedPlantCellPos, false);
		}

		if (position != -1) {
			changePlantCellBg(null, position, true);
		}
	}

	/// <summary>
	/// When OriginalPosition is -1, the position is looked up from playerPlantId. Deselecting
	/// leaves selectedPlantCellPos unchanged, so it keeps the last highlighted position.
	/// </summary>
	public void changePlantCellBg(string playerPlantId, int OriginalPosition, bool isSelected)
	{
		if (OriginalPosition == -1) {
			OriginalPosition = ownedplantIdList.IndexOf(playerPlantId);
		}
		UISprite cellSprite = cellTransforms[OriginalPosition + 1].GetComponent<UISprite>();
		cellSprite.color = isSelected ? new Color(0.3f, 1f, 0.3f) : Color.white;

		if (isSelected) {
			selectedPlantCellPos = OriginalPosition;
		}
			
	}
	
	/// <summary>
	/// Restores a blacked-out cell, found by position or, when given -1, by id, and points its
	/// button messages back at this component.
	/// </summary>
	public void enablePlant(string playerPlantId, int OriginalPosition)
	{
		if (OriginalPosition == -1) {
			OriginalPosition = ownedplantIdList.IndexOf(playerPlantId);
		}

		ManagePlantCell managePlantCell = ownedplantCellList[OriginalPosition].GetComponent<ManagePlantCell>();
		managePlantCell.setButtonMsgTarget(gameObject);
		managePlantCell.resumeIconColor();
	}

	//光标向左
	void OnLeftClicked (GameObject go)
	{
		if (!isPageMoving && currentPageNum > 1) {
			TweenBegin(false);
		}
	}
	//光标向右
	void OnRightClicked (GameObject go)
	{
		// isPageMoving blocks a second page turn until TweenFinished runs, and the page bounds 1
		// and 3 are fixed here and in OnLeftClicked.
		if (!isPageMoving && currentPageNum < 3) {
			TweenBegin(true);
		}
	}

	//转页效果
	void TweenBegin(bool forward)
	{
		isPageMoving = true;
		// Moving forward shifts the container 275 units to the left; moving backward flips the
		// sign.
		float delta_x = -275f;

		if (forward) {
			currentPageNum++;
		} else {
			currentPageNum--;
			delta_x = -delta_x;
		}
		
		// A new TweenPosition is added for each page turn and destroyed in TweenFinished.
		positonScript = cellTransforms[0].gameObject.AddComponent<TweenPosition>();
		positonScript.callWhenFinished = "TweenFinished";
		positonScript.eventReceiver = gameObject;
		positonScript.from.x = cellTransforms[0].localPosition.x;
		positonScript.to.x = cellTransforms[0].localPosition.x + delta_x;
		positonScript.duration = 0.3f;
		positonScript.method = UITweener.Method.EaseInOut;
	}
	void TweenFinished()
	{
		isPageMoving = false;
		Object.Destroy(positonScript);
		refleshPageIndicator(currentPageNum);
	}
	/// <summary>
	/// Marks the dot for the current page and clears its two neighbours. Out-of-range indices are
	/// ignored, so page 2 selects dot 1 and clears dots 0 and 2.
	/// </summary>
	private void refleshPageIndicator(int pageNum)
	{
		swichPageIndicatorState(pageNum - 1, true); // 当前选中位置
		swichPageIndicatorState(pageNum - 2, false); // 上一个选中位置
		swichPageIndicatorState(pageNum, false); // 下一个选中位置
	}
	private void swichPageIndicatorState(int indicatorIndex, bool isSelected)
	{
		if (indicatorIndex < 0 || indicatorIndex > PageControllGrid.childCount - 1) {
			return;
		}

		Transform transform = PageControllGrid.GetChild(indicatorIndex);
		UISprite sprite = transform.GetComponent<UISprite>();
		if (isSelected) {
			sprite.spriteName = "Common_Page_CurrentNum";
		} else {
			sprite.spriteName = "Common_Page_Num";
		}
	}

	//玩家选择植物
	private void OnPlantPressed(GameObject go)
	{		
		// Selection and info display happen at once; the drag copy appears only if the press lasts
		// 0.1 seconds, because an earlier release stops the coroutine.
		ManagePlantCell managePlantCell = go.GetComponent<ManagePlantCell>();		
		int newSelectedPos = managePlantCell.getOriginalPosition();
		updateSelectedPlantCellBg(newSelectedPos);
		
		plantArrayManager.updateSelectedPlantCellBg(0); //设置子阵选择的植物为也至0
		plantArrayManager.desplayPlantInfo(managePlantCell.getPlantInfo());

		// Started by name so that OnPlantReleased can stop it with StopCoroutine using the same
		// name.
		StartCoroutine("ownedPlantPressEnabled", go);
	}

	// 玩家释放选择
	private void OnPlantReleased(GameObject go)
	{
		StopCoroutine("ownedPlantPressEnabled");
		plant_released(go);
	}

	// 选中植物未移动，模拟拖动效果
	IEnumerator ownedPlantPressEnabled(GameObject go)
	{
		yield return new WaitForSeconds(0.1f);
		plant_pressed(go);
	}
	
	private void plant_pressed(GameObject plantCell)
	{
		if (plantArrayManager.isPlantMoving()) {
			return;
		}

		ManagePlantCell managePlantCell = plantCell.GetComponent<ManagePlantCell>();
		int oringal_pos = managePlantCell.getOriginalPosition();
		// Page p shows original positions (p - 1) * 6 through p * 6 - 1, so page 2 covers 6 to 11
		// and cells scrolled out of view cannot be dragged.
		if (oringal_pos < (currentPageNum - 1) * 6 || oringal_pos > currentPageNum * 6 - 1) {
			return; //当前页并没有这个植物
		}

		// The clone sits outside the paging container and sends its messages to
		// arrayParentTransform, so the array side handles the drag while the original stays greyed
		// in the grid.
		GameObject newPlantCell = CommonFunc.CreateGameObject(arrayParentTransform.gameObject,plantCell);
		newPlantCell.transform.localScale = plantCell.transform.localScale;
		newPlantCell.transform.position = plantCell.transform.position;
		
		managePlantCell.chageIconBlack();	//拖到子阵的植物变为黑色遮蔽
		
		ManagePlantCell newManagePlantCell = newPlantCell.GetComponent<ManagePlantCell>();		
		newManagePlantCell.setButtonMsgTarget(arrayParentTransform.gameObject);
		newManagePlantCell.changeLvAndBgAndZ(false);
		
		copyPlantCellInfo(managePlantCell, newManagePlantCell);
		
		plantArrayManager.ownedPlantPressed(newPlantCell);
	}
	
	private void plant_released(GameObject plantCell)
	{
		plantArrayManager.ownedPlantReleased ();
	}
	

	//修改选中后的样式
	private void copyPlantCellInfo(ManagePlantCell fromManager, ManagePlantCell toManager)
	{
		toManager.setArrayInfo(fromManager.getArrayInfo());
		toManager.setArrayPosition(0);	//选中的内容需要拖入到阵中，所以数据位置设置为0
		
		toManager.setPlantInfo(fromManager.getPlantInfo());
		toManager.setOriginalPosition(fromManager.getOriginalPosition());	//需要把原始数据保留
	}
}
