/*
 * Fills the evolution screen for one owned plant and sends the evolution request. PlantEvolution
 * calls initEvolutionInfo on each plant selection and again after a success. Each call resets the
 * view, looks up the evolution entry, its costs and the target plant, and colours every
 * requirement green or red. The start button gets a collider only when all checks pass or on the
 * first guided call. A successful reply goes back to PlantEvolution.evolutionSucceed, which
 * redraws the screen with the evolved plant.
 */
using UnityEngine;
using TaltaNex.Communion;

/// <summary>
/// Manage evolution info.
/// </summary>
public class ManageEvolutionInfo : MonoBehaviour {
	/// <summary>
	/// Reference for plant evolution manager.
	/// </summary>
	public PlantEvolution plantEvolutionManager;
	
	/// <summary>
	/// The evolution require text.
	/// </summary>
	public UILabel require_1;
	public UILabel require_2;
	public UILabel require_3;
	
	/// <summary>
	/// The left plant info text.
	/// </summary>
	public UILabel left_name;
	public UILabel left_lv;
	
	public UISprite left_family;
	public UISprite left_sort;
	
	/// <summary>
	/// The right evolution plant info text.
	/// </summary>
	public UILabel right_name;
	public UILabel right_lv;
	
	public UISprite right_family;
	public UISprite right_sort;
	
	/// <summary>
	/// Manager for plant model.
	/// </summary>
	public ManagePlantModel plantModel_Left;
	/// <summary>
	/// The right model shows the evolved form; it is cleared on every early exit, so no stale
	/// target stays visible.
	/// </summary>
	public ManagePlantModel plantModel_Right;
	
	/// <summary>
	/// The start evolution button.
	/// </summary>
	public UISprite startButton;
	
	/// <summary>
	/// The current player plant id.
	/// </summary>
	string currentPlayerPlantId;
	
	/// <summary>
	/// The current evolution id.
	/// </summary>
	int currentEvolutionId;
	
	/// <summary>
	/// The used material cost.
	/// </summary>
	cap_plant_evolution_cost usedMaterialCost;
	
	/// <summary>
	/// Flag for guide.
	/// </summary>
	bool isGuided = false;
	
	/// <summary>
	/// Inits the evolution info.
	/// </summary>
	/// <param name='plantInfo'>
	/// Plant info.
	/// </param>
	public void initEvolutionInfo(user_plant plantInfo)
	{
		// Reset first so that any early return below leaves blank labels, hidden icons and a
		// disabled start button.
		resumeInitState();
		// Cleared because only an item cost that the player can afford sets it again in the loop.
		usedMaterialCost = null;
		
		//初始化左侧植物基础信息
		int oriPlantId = plantInfo.plantDetail.plant_id;
		currentPlayerPlantId = plantInfo.plantInfo.playerPlantId;
		
		//默认进化符合所有条件
		bool canEvolution = true;
		
		left_name.text = plantInfo.plantInfo.nickName;
		left_lv.text = "LV."+plantInfo.plantInfo.plantLevel;
		
		left_family.spriteName = CommonFunc.GetPlantFamilyIcon(plantInfo.plantDetail.family);
		left_sort.spriteName = CommonFunc.GetAttackTypeIcon(plantInfo.plantDetail.attact_type);
		
		left_family.gameObject.SetActiveRecursively(true);
		left_sort.gameObject.SetActiveRecursively(true);
		
		plantModel_Left.initPlantModel(oriPlantId);
		
		//根据基础植物ID拿到进化表信息
		cap_plant_evolution oriEvoInfo = PersistenceGameData.getInstance().getPlantEvolutionInfoById(oriPlantId);
		// There is no evolution entry for this plant id, so this warns and stops with the start
		// button disabled.
		if(oriEvoInfo == null)
		{
			Toast.showToast(StringInfo.getString(StringInfo.STR_EVO_FAILED_TOAST_1),ToastConfig.ToastShowLength.longLen);
			
			//异常情况，清空右侧显示区域
			plantModel_Right.clearPlantModel();
			
			return;
		}
		
		// An evolution id of 0 marks a plant with no further form; both requirement labels turn
		// red and the button stays off.
		if(oriEvoInfo.plant_evolution_id == 0)
		{
			require_1.text = StringInfo.getString(StringInfo.STR_MORE_EVO);
			require_2.text = StringInfo.getString(StringInfo.STR_TOBE)+"!";
			
			require_1.color = Color.red;
			require_2.color = Color.red;
			
			//当植物不能进化时，清空右侧显示区域
			plantModel_Right.clearPlantModel();
			
			return;
		}
		
		currentEvolutionId = oriEvoInfo.plant_evolution_id;
		
		//获取进化材料表
		System.Collections.Generic.List<cap_plant_evolution_cost> evoMaterialList =
			PersistenceGameData.getInstance().getPlantEvolutionCostListById(currentEvolutionId);
		
		// A missing or empty cost list is treated as a data error rather than a free evolution.
		if(evoMaterialList == null || evoMaterialList.Count == 0)
		{
			Toast.showToast(StringInfo.getString(StringInfo.STR_EVO_FAILED_TOAST_2),ToastConfig.ToastShowLength.longLen);
			
			//异常情况，清空右侧显示区域
			plantModel_Right.clearPlantModel();
			
			return;
		}
		
		// The level requirement is inclusive: a level 20 plant meets a minimum of 20, while level
		// 19 turns the label red and blocks the button.
		require_1.text = StringInfo.getString(StringInfo.STR_PLANT_LEVEL)+" "+oriEvoInfo.min_plant_level;
		
		//条件1：检查等级是否满足
		if(plantInfo.plantInfo.plantLevel >= oriEvoInfo.min_plant_level)
		{
			require_1.color = Color.green;
		}
		else
		{
			require_1.color = Color.red;
			canEvolution = false;
		}
		
		foreach(cap_plant_evolution_cost evoMaterial in evoMaterialList)
		{
			// consume_type 1 is checked against billingMoney and 2 against diamonds; any other
			// value is looked up as a warehouse item by consume_ref_id.
			if(evoMaterial.consume_type == 1)
			{
				//金币
				require_2.text = StringInfo.getString(StringInfo._STR_MONEY)
					+" x"+CommonFunc.getMoneyShowText(evoMaterial.consume_num);
				
				if(UserData.getInstance().getPlayerInfo().billingMoney >= evoMaterial.consume_num)
				{
					require_2.color = Color.green;
				}
				else
				{
					require_2.color = Color.red;
					canEvolution = false;
				}
			}
			else if(evoMaterial.consume_type == 2)
			{
				//钻石
				require_2.text = StringInfo.getString(StringInfo._STR_DIAMOND)
					+" x"+CommonFunc.getMoneyShowText(evoMaterial.consume_num);
				
				if(UserData.getInstance().getPlayerInfo().diamond >= evoMaterial.consume_num)
				{
					require_2.color = Color.green;
				}
				else
				{
					require_2.color = Color.red;
					canEvolution = false;
				}
			}
			else
			{
				//道具
				cap_material materialInfo = PersistenceGameData.getInstance().getMaterialById(evoMaterial.consume_ref_id);
				require_3.text = materialInfo.material_name+" x"+evoMaterial.consume_num;
				
				int playerMaterialNum = 0;
				
				System.Collections.Generic.List<user_material> materialList 
					= WarehouseMaterialData.getInstance().getMaterialList();
				
				// Takes the count from the first warehouse entry with the same material id; if
				// none matches, the count stays 0, so any positive cost fails.
				foreach(user_material um in materialList)
				{
					if(um.materialDetail.material_id == evoMaterial.consume_ref_id)
					{
						playerMaterialNum = um.materialInfo.materialNum;
						break;
					}
				}
				
				if(playerMaterialNum >= evoMaterial.consume_num)
				{
					// Remembered so evolutionSucceed can remove this item and amount from the
					// warehouse after the server confirms.
					usedMaterialCost = evoMaterial;
					require_3.color = Color.green;
				}
				else
				{
					require_3.color = Color.red;
					canEvolution = false;
				}
			}
		}
		
		int evoPlantId = oriEvoInfo.dst_plant_id;
		
		cap_plant evoPlantInfo = PersistenceGameData.getInstance().getPlantById(evoPlantId);
		if(evoPlantInfo == null)
		{
			Toast.showToast(StringInfo.getString(StringInfo.STR_EVO_FAILED_TOAST_3),ToastConfig.ToastShowLength.longLen);
			
			//异常情况，清空右侧显示区域
			plantModel_Right.clearPlantModel();
			
			return;
		}
		
		right_name.text = evoPlantInfo.plant_name;
		right_lv.text = "LV."+plantInfo.plantInfo.plantLevel;
		
		right_family.spriteName = CommonFunc.GetPlantFamilyIcon(evoPlantInfo.family);
		right_sort.spriteName = CommonFunc.GetAttackTypeIcon(evoPlantInfo.attact_type);
		
		right_family.gameObject.SetActiveRecursively(true);
		right_sort.gameObject.SetActiveRecursively(true);
		
		plantModel_Right.initPlantModel(oriEvoInfo.dst_plant_id);
		

		//可以进化时，激活进化开始按钮
		if(canEvolution || (GuideManager.getInstance().IsGuidingState() && !isGuided))
		{
			// Checked before isGuided is set below; reversing the two blocks would stop the guide
			// from enabling the button.
			startButton.spriteName = "Common_Button_2";
			NGUITools.AddWidgetCollider(startButton.transform.parent.gameObject);
		}
		
		// The first call while the guide runs paints every requirement green, whatever the checks
		// found; isGuided limits this to one call per instance.
		if(GuideManager.getInstance().IsGuidingState() && !isGuided)
		{
			isGuided = true;
		
			require_1.color = Color.green;
			require_2.color = Color.green;
			require_3.color = Color.green;
		}
		
	}
	
	/// <summary>
	/// Resumes the state of the init to first.
	/// </summary>
	void resumeInitState()
	{
		
		// Disables the start button by swapping to the inactive sprite and removing its parent's
		// collider, so it cannot be clicked.
		startButton.spriteName = "Common_Button_3";
		BoxCollider collider = startButton.transform.parent.GetComponent<BoxCollider>();
		
		if(collider != null)
		{
			// Removed at once instead of at frame end, so a later AddWidgetCollider in the same
			// initEvolutionInfo call does not find the old collider.
			DestroyImmediate(collider);
		}
		
		left_family.gameObject.SetActiveRecursively(false);
		left_sort.gameObject.SetActiveRecursively(false);
		right_family.gameObject.SetActiveRecursively(false);
		right_sort.gameObject.SetActiveRecursively(false);
		
		require_1.text = string.Empty;
		require_2.text = string.Empty;
		require_3.text = string.Empty;
		left_name.text = string.Empty;
		left_lv.text = string.Empty;
		right_name.text = string.Empty;
		right_lv.text = string.Empty;
	}
	
	/// <summary>
	/// Raises the start evolution clicked event.
	/// </summary>
	void OnStartEvolutionClicked(GameObject go)
	{
		Waiting.ShowWaiting();
		
		EvolutionPlantReq req = new EvolutionPlantReq();
		req.id = UserData.getInstance().getPlayerInfo().playerInfoId;
		req.token = UserData.getInstance().getPlayerInfoToken();
		req.playerPlantId = currentPlayerPlantId;
		req.plantEvolutionId = currentEvolutionId;
		
		NetworkManager.getInstance().sendRequest(NetConfig.GAME_SERVER_TAG,MessageCodeConfig.EvolutionPlantReq_Code,req,onNetworkResponse,onNetworkFail);
	}
	
	/// <summary>
	/// Raises the network response event.
	/// </summary>
	/// <param name='recvData'>
	/// Recv data.
	/// </param>
	void onNetworkResponse (JRCom_Message recvData)
	{
		Waiting.HideWaiting();
		
		EvolutionPlantResp resp = (EvolutionPlantResp)recvData.message;
		
		// errorCode 0 means success; any other code shows the server's message and leaves the
		// screen as it was.
		if(resp.errorCode == 0)
		{
			//进化成功
			CommonFunc.ChangeUserBalance(resp.balanceInfo);
			
			// The balance was updated above and the guide advances here before evolutionSucceed
			// calls initEvolutionInfo again, so the redraw checks the new money, diamonds and
			// guide state.
			GuideManager.getInstance().AddStep();
			
			//更新数据，然后通知进化界面父对象刷新
			plantEvolutionManager.evolutionSucceed(resp.playerPlantInfo, usedMaterialCost);
			
		}
		else
		{
			Toast.showToast(resp.errorMessage,ToastConfig.ToastShowLength.longLen);
		}
	}
	
	/// <summary>
	/// Raises the network fail event.
	/// </summary>
	/// <param name='sendData'>
	/// Send data.
	/// </param>
	void onNetworkFail (JRCom_Message sendData)
	{
		// A failed send only hides the overlay; the stored ids are untouched, so the button can be
		// pressed again.
		Waiting.HideWaiting();
	}
	
}
