/*
 * Builds and grows a paged ranking list for one of four ranking kinds and shows the details of the
 * selected row. Each addRankList_ method appends one page. The first row reuses the template cell
 * already in the grid, and later rows are cloned from it. Every cell gets a CellIndex equal to its
 * position in the matching data list, which the click handlers use to look up that row's data.
 * When the first page of a kind arrives, the templates of the other kinds are destroyed. After
 * each page the load-more entry is moved to the end of the grid or destroyed, and the grid is laid
 * out again.
 */
using UnityEngine;
using System.Collections.Generic;

public class ManageRankList : MonoBehaviour 
{
	public ManageDetail detailManager;
	public Transform gridView;
	
	/// <summary>
	/// Template cells, one per ranking kind; each becomes the first row of its list, and every
	/// later row of that kind is cloned from it.
	/// </summary>
	public GameObject heroRankCell;
	public GameObject powerRankCell;
	public GameObject levelRankCell;
	public GameObject battleRankCell;
	
	/// <summary>
	/// Load-more entry, kept as the grid's last child while more pages remain.
	/// </summary>
	public GameObject loadMore;
	
	/// <summary>
	/// Kind passed to the most recent non-empty addRankList_ call; destroyOtherCell uses it to
	/// choose which templates to remove.
	/// </summary>
	private Rank.RankType currentType;
	
	/// <summary>
	/// Rows received so far for each kind, in display order; a cell's CellIndex.m_index indexes
	/// into its kind's list. Each list is null until the first page of that kind arrives.
	/// </summary>
	private List<HeroesListInfo> heroList;
	private List<CombatPowerDarenInfo> powerList;
	private List<PlayerLevelListInfo> levelList;
	private List<HonorIntegrationInfo> battleList;

	/// <summary>
	/// Cell currently drawn as selected; switchCellBg uses it to restore the previous cell's look
	/// when another cell is chosen.
	/// </summary>
	private GameObject selectedCell;
	
	
	/// <summary>
	/// Destroys the three templates that do not match currentType, so currentType must be set
	/// first. It is called only when the list for a kind is first created.
	/// </summary>
	private void destroyOtherCell()
	{
		if (currentType == Rank.RankType.HERO)
		{
			Destroy(powerRankCell);
			Destroy(levelRankCell);
			Destroy(battleRankCell);
		}
		else if (currentType == Rank.RankType.POWER)
		{
			Destroy(heroRankCell);
			Destroy(levelRankCell);
			Destroy(battleRankCell);
		}
		else if (currentType == Rank.RankType.LEVEL)
		{
			Destroy(heroRankCell);
			Destroy(powerRankCell);
			Destroy(battleRankCell);
		}
		else if (currentType == Rank.RankType.BATTLE)
		{
			Destroy(heroRankCell);
			Destroy(powerRankCell);
			Destroy(levelRankCell);
		}
	}

	/// <summary>
	/// Appends a page of hero rows. A null or empty page is only logged, and currentType stays
	/// unchanged. For example, after a first page of 20 rows lastCount is 20, so the next page's
	/// rows get indices 20 to 39 and are all clones.
	/// </summary>
	public void addRankList_hero(List<HeroesListInfo> list, bool isLastPage)
	{
		if (list == null || list.Count == 0)
		{
			Debug.Log("addRankList_hero->list is empty");
			return;
		}
		
		currentType = Rank.RankType.HERO;
		
		// First page of this kind: remove the other kinds' templates and start the list.
		if (heroList == null)
		{
			destroyOtherCell();
			heroList = new List<HeroesListInfo>();
		}
		
		int lastCount = heroList.Count;
		for (int i = 0, m = list.Count; i < m; i++)
		{
			GameObject obj;
			// The very first row reuses the template itself instead of a clone.
			if (i == 0 && lastCount == 0)
			{
				obj = heroRankCell;
			}
			else
			{
				obj = CommonFunc.CreateGameObject(gridView.gameObject, heroRankCell);
				// Gives the clone the template's scale so that new rows match the first row.
				obj.transform.localScale = heroRankCell.transform.localScale;
			}
			
			// Every new row starts with the unselected background.
			switchCellBg(obj, false);
			
			ManageHeroRankCell script = obj.GetComponent<ManageHeroRankCell>();
			script.initHeroRankCell(list[i]);
			
			CellIndex index = obj.GetComponent<CellIndex>();
			// Continues numbering from the rows already held, so the index matches this row's
			// position in heroList.
			index.m_index = lastCount + i;
			
			heroList.Add(list[i]);
		}
		
		// Adds the load-more entry after the new rows, or removes it on the last page.
		repositionLoadMore(isLastPage);
		
		// Selects the first row only when nothing is selected yet, so loading later pages keeps
		// the current selection.
		if (selectedCell == null)
		{
			OnHeroClicked(heroRankCell);
		}
	}
	
	/// <summary>
	/// Same flow as addRankList_hero, for combat power rows; selecting one opens the plant detail.
	/// </summary>
	public void addRankList_power(List<CombatPowerDarenInfo> list, bool isLastPage)
	{
		if (list == null || list.Count == 0)
		{
			Debug.Log("addRankList_power->list is empty");
			return;
		}
		
		currentType = Rank.RankType.POWER;
		
		if (powerList == null)
		{
			destroyOtherCell();
			powerList = new List<CombatPowerDarenInfo>();
		}
		
		int lastCount = powerList.Count;
		for (int i = 0, m = list.Count; i < m; i++)
		{
			GameObject obj;
			if (i == 0 && lastCount == 0)
			{
				obj = powerRankCell;
			}
			else
			{
				obj = CommonFunc.CreateGameObject(gridView.gameObject, powerRankCell);
				obj.transform.localScale = powerRankCell.transform.localScale;
			}
			
			switchCellBg(obj, false);
			
			ManagePowerRankCell script = obj.GetComponent<ManagePowerRankCell>();
			script.initPowerRankCell(list[i]);
			
			CellIndex index = obj.GetComponent<CellIndex>();
			index.m_index = lastCount + i;
			
			powerList.Add(list[i]);
		}
		
		repositionLoadMore(isLastPage);
		
		if (selectedCell == null)
		{
			OnPowerClicked(powerRankCell);
		}
	}
	
	/// <summary>
	/// Same flow as addRankList_hero, for player level rows.
	/// </summary>
	public void addRankList_level(List<PlayerLevelListInfo> list, bool isLastPage)
	{
		if (list == null || list.Count == 0)
		{
			Debug.Log("addRankList_level->list is empty");
			return;
		}
		
		currentType = Rank.RankType.LEVEL;
		
		if (levelList == null)
		{
			destroyOtherCell();
			levelList = new List<PlayerLevelListInfo>();
		}
		
		int lastCount = levelList.Count;
		for (int i = 0, m = list.Count; i < m; i++)
		{
			GameObject obj;
			if (i == 0 && lastCount == 0)
			{
				obj = levelRankCell;
			}
			else
			{
				obj = CommonFunc.CreateGameObject(gridView.gameObject, levelRankCell);
				obj.transform.localScale = levelRankCell.transform.localScale;
			}
			
			switchCellBg(obj, false);
			
			ManageLevelRankCell script = obj.GetComponent<ManageLevelRankCell>();
			script.initLevelRankCell(list[i]);
			
			CellIndex index = obj.GetComponent<CellIndex>();
			index.m_index = lastCount + i;
			
			levelList.Add(list[i]);
		}
		
		repositionLoadMore(isLastPage);
		
		if (selectedCell == null)
		{
			OnLevelClicked(levelRankCell);
		}
	}
	
	/// <summary>
	/// Same flow as addRankList_hero, for honor rows.
	/// </summary>
	public void addRankList_battle(List<HonorIntegrationInfo> list, bool isLastPage)
	{
		if (list == null || list.Count == 0)
		{
			Debug.Log("addRankList_battle->list is empty");
			return;
		}
		
		currentType = Rank.RankType.BATTLE;
		
		if (battleList == null)
		{
			destroyOtherCell();
			battleList = new List<HonorIntegrationInfo>();
		}
		
		int lastCount = battleList.Count;
		for (int i = 0, m = list.Count; i < m; i++)
		{
			GameObject obj;
			if (i == 0 && lastCount == 0)
			{
				obj = battleRankCell;
			}
			else
			{
				obj = CommonFunc.CreateGameObject(gridView.gameObject, battleRankCell);
				obj.transform.localScale = battleRankCell.transform.localScale;
			}
			
			switchCellBg(obj, false);
			
			ManageBattleRankCell script = obj.GetComponent<ManageBattleRankCell>();
			script.initBattleRankCell(list[i]);
			
			CellIndex index = obj.GetComponent<CellIndex>();
			index.m_index = lastCount + i;
			
			battleList.Add(list[i]);
		}
		
		repositionLoadMore(isLastPage);
		
		if (selectedCell == null)
		{
			OnBattleClicked(battleRankCell);
		}
	}
	
	/// <summary>
	/// On the last page the load-more entry is destroyed. Otherwise it is reparented to this object
	/// and then back to the grid, which makes it the grid's last child, after the rows just added.
	/// In both cases the UIGrid is flagged to lay out its children again.
	/// </summary>
	public void repositionLoadMore(bool isLastPage)
	{
		if (isLastPage)
		{
			Destroy(loadMore);
		}
		else
		{
			loadMore.transform.parent = transform;
			loadMore.transform.parent = gridView;
		}
		
		gridView.GetComponent<UIGrid>().repositionNow = true;
	}

	/// <summary>
	/// Highlights the clicked cell, finds its data through the cell's CellIndex, and shows the
	/// player detail with that row's rank. The index must already exist in heroList.
	/// </summary>
	public void OnHeroClicked(GameObject go)
	{
		switchCellBg(go, true);
		
		CellIndex index = go.GetComponent<CellIndex>();
		HeroesListInfo heroInfo = heroList[index.m_index];
		
		detailManager.initDetail_player(heroInfo.playerRankListInfo, heroInfo.rank);
	}
	
	/// <summary>
	/// Power rows pass the whole row to the plant detail instead of a player and rank.
	/// </summary>
	public void OnPowerClicked(GameObject go)
	{
		switchCellBg(go, true);
		
		CellIndex index = go.GetComponent<CellIndex>();
		CombatPowerDarenInfo powerInfo = powerList[index.m_index];
		
		detailManager.initDetail_plant(powerInfo);
	}
	
	public void OnLevelClicked(GameObject go)
	{
		switchCellBg(go, true);
		
		CellIndex index = go.GetComponent<CellIndex>();
		PlayerLevelListInfo levelInfo = levelList[index.m_index];
		
		detailManager.initDetail_player(levelInfo.playerRankListInfo, levelInfo.rank);
	}
	
	public void OnBattleClicked(GameObject go)
	{
		switchCellBg(go, true);
		
		CellIndex index = go.GetComponent<CellIndex>();
		HonorIntegrationInfo battleInfo = battleList[index.m_index];
		
		detailManager.initDetail_player(battleInfo.playerRankListInfo, battleInfo.rank);
	}
	
	/// <summary>
	/// Selecting gives the new cell the highlight sprite at 454 by 56, then returns the previous
	/// selection to the plain sprite at 444 by 46. Reselecting the current cell does nothing. The
	/// unselected path only sets the plain look and leaves selectedCell as it is. A null cell is
	/// ignored.
	/// </summary>
	private void switchCellBg(GameObject go, bool isSelected)
	{
		if (go == null)
		{
			return;
		}
		
		if (isSelected)
		{
			if (go == selectedCell)
			{
				return;
			}
			
			UISlicedSprite slicedSprite = go.GetComponentInChildren<UISlicedSprite>();
			slicedSprite.spriteName = "Server_ListBG_2";
			slicedSprite.transform.localScale = new Vector3(454, 56, 1);
			
			if (selectedCell != null)
			{
				slicedSprite = selectedCell.GetComponentInChildren<UISlicedSprite>();
				slicedSprite.spriteName = "BG_3";
				slicedSprite.transform.localScale = new Vector3(444, 46, 1);
			}
			
			selectedCell = go;
		}
		else
		{
			UISlicedSprite slicedSprite = go.GetComponentInChildren<UISlicedSprite>();
			slicedSprite.spriteName = "BG_3";
			slicedSprite.transform.localScale = new Vector3(444, 46, 1);
		}
	}
}
