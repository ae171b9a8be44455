/*
 * Drives a material-mixing screen. It lists the player's warehouse materials and lets one be
 * picked. It shows what one mix of that material turns into and how many source items a mix costs,
 * then sends an exchange request for the chosen number of mixes. Start and Update poll the
 * warehouse data state, and once it is no longer DIRTY, Init rebuilds the list and panels and
 * shows the dialog built from the last successful exchange. The arrow buttons keep materialNum
 * equal to newMaterialNum times the recipe's source count.
 */
using UnityEngine;
using System.Collections.Generic;

public class MaterialMixLayer : MonoBehaviour
{

	public List<user_material> m_UserMaterialList;
	private List<MaterialListNode> materialNodeList;
	
	public UILabel m_materialName;
	public UILabel m_materialNum;
	public UITexture m_materialIcon;
	private int materialNum;
	
	public UILabel m_newMaterialName;
	public UILabel m_newMaterialNum;
	public UITexture m_newMaterialIcon;
	private int newMaterialNum;
	
	public UILabel m_mixNum;
	
	/// <summary>
	/// m_okButton and m_enableOKButton are always switched as a pair. m_okButton is active only
	/// when the selected material has a recipe and enough of it is owned; m_enableOKButton is
	/// active otherwise.
	/// </summary>
	public UIButton m_okButton;
	public UIButton m_enableOKButton;
	
	/// <summary>
	/// Index into m_UserMaterialList. It is -1 when the warehouse list is empty, and every Init
	/// step and mix handler returns early on that value.
	/// </summary>
	private int selectMaterial = -1;
	/// <summary>
	/// Kept by name so that, after a refresh, the same material is selected again even if its index
	/// has changed.
	/// </summary>
	private string selectMaterialName = string.Empty;
	
	/// <summary>
	/// Starts true so that Update polls until the first load finishes. A successful exchange sets
	/// it true again.
	/// </summary>
	private bool isWaiting = true;
	
	/// <summary>
	/// Reset to true before each Init. InitMaterialList clears it when the remembered name is
	/// found; otherwise it falls back to index 0.
	/// </summary>
	private bool isMaterialNull = true;
	
	/// <summary>
	/// Icons and counts of the goods from the last successful exchange, shown in the success dialog
	/// on the next refresh.
	/// </summary>
	private List<DialogIconDefine> newMaterialList;
	DialogBtnDefine okBtn;
	DialogBtnDefine cancelBtn;
	
	public MaterialMixMap materialMixMap;
	
	/// <summary>
	/// Whether a recipe exists for the selected material. InitNewMaterialInfo and InitMaterialInfo
	/// set it, and every mix handler checks it.
	/// </summary>
	private bool ifSelectMaterialCanMix = true;
	
	public List<Camera> m_cameraList;
	
	public UILabel m_tip;
	public UILabel m_num;
	public UILabel m_okButtonText;
	public UILabel m_unusedOKButtonText;
	
	void Start()
	{
		InitUIText();
		
		// Must exist before observeDataState runs, because that method reads its Count.
		newMaterialList = new List<DialogIconDefine>();
		
		Waiting.ShowWaiting();
		observeDataState();
	}
	
	private void InitUIText(){
		m_tip.text = StringInfo.getString(StringInfo.STR_MATERIAL_TIP);
		m_num.text = StringInfo.getString(StringInfo.STR_MATERIAL_NUM);
		m_okButtonText.text = StringInfo.getString(StringInfo.STR_MATERIAL_OK_BUTTON);
		m_unusedOKButtonText.text = StringInfo.getString(StringInfo.STR_MATERIAL_OK_BUTTON);
	}
	
	void Update()
	{
		if (isWaiting)
		{
			observeDataState();
		}		
	}
	
	/// <summary>
	/// Nothing is refreshed while the warehouse data is DIRTY. Once it is not, the waiting
	/// indicator is hidden and the success dialog is shown if the last exchange returned visible
	/// goods. Init then rebuilds the whole screen.
	/// </summary>
	private void observeDataState()
	{
		if (WarehouseMaterialData.getInstance().getDataStat() == DataConfig.DATA_STATE.DIRTY)
		{
			isWaiting = true;
		}
		else
		{
			isWaiting = false;
			Waiting.HideWaiting();
			
			if(newMaterialList.Count != 0)
				DialogManager.showIconListDialog(StringInfo.getString(StringInfo.STR_MATERIAL_SUCCESS), okBtn, newMaterialList);
			
			isMaterialNull = true;
			
			Init();
		}	
	}
	
	private void Init()
	{
		m_enableOKButton.gameObject.SetActiveRecursively(true);
		m_okButton.gameObject.SetActiveRecursively(false);
		
		InitMaterialList();
		// InitNewMaterialInfo runs before InitMaterialInfo. It resets newMaterialNum to 1, and
		// InitMaterialInfo then sets materialNum to the cost of one mix, so the two counters start
		// consistent. InitMixCount reads the flag that both of them set.
		InitNewMaterialInfo();
		InitMaterialInfo();
		InitMixCount();
		// add guide step 
		GuideManager.getInstance().AddStep(m_cameraList);
	}
	
	private void InitMaterialList()
	{
		m_UserMaterialList = new List<user_material>();
		m_UserMaterialList = WarehouseMaterialData.getInstance().getMaterialList();
		
		// An empty warehouse returns here, before nodes are built or ShowList is called, and
		// selectMaterial stays -1.
		if (m_UserMaterialList.Count == 0)
		{
			selectMaterial = -1;
			return;
		}
		
		
		for (int i = 0; i < m_UserMaterialList.Count; i++)
		{
			if (m_UserMaterialList[i].materialDetail.material_name == selectMaterialName)
			{
				selectMaterial = i;
				isMaterialNull = false;
				break;
			}
		}
		
		if (isMaterialNull)
		{
			selectMaterial = 0; 
		}
		
		materialNodeList = new List<MaterialListNode>();
		
		
		// Nodes follow the order of m_UserMaterialList, so a row index from the list is also a
		// valid index for SelectNewMaterial.
		for (int i = 0; i < m_UserMaterialList.Count; i++)
		{
			MaterialListNode materialNode = new MaterialListNode();
			materialNode.iconId = m_UserMaterialList[i].materialDetail.material_icon;
			materialNode.num = m_UserMaterialList[i].materialInfo.materialNum;
			materialNodeList.Add(materialNode);
		}
		
		ListManager.getInstance().ShowList<MaterialListNode>(materialNodeList, gameObject, "SelectNewMaterial", true);
	}
	
	/// <summary>
	/// Compares the required count with the amount owned. For example, 6 required with 7 owned
	/// shows x6 in the first color tag and enables m_okButton. 9 required shows x9 in the other tag
	/// and keeps m_enableOKButton. Expects selectMaterial to be a valid index.
	/// </summary>
	private void CheckMaterialNum()
	{
		if (materialNum <= m_UserMaterialList[selectMaterial].materialInfo.materialNum)
		{
			m_materialNum.text = "[F9D615]x" + materialNum + "[-]";
			m_okButton.gameObject.SetActiveRecursively(true);
			m_enableOKButton.gameObject.SetActiveRecursively(false);
		}
		else 
		{
			m_materialNum.text = "[FF0000]x" + materialNum + "[-]";
			m_okButton.gameObject.SetActiveRecursively(false);
			m_enableOKButton.gameObject.SetActiveRecursively(true);
		}
	}

	private void InitMaterialInfo()
	{
		if (selectMaterial == -1)
		{
			return;
		}
		m_materialName.text = m_UserMaterialList[selectMaterial].materialDetail.material_name;
		// Without a recipe, the count label is blanked and the pair stays on m_enableOKButton.
		if (PersistenceGameData.getInstance().getMaterialMixListById(m_UserMaterialList[selectMaterial].materialDetail.material_id) != null)
		{
			ifSelectMaterialCanMix = true;
			materialNum = PersistenceGameData.getInstance().getMaterialMixListById(m_UserMaterialList[selectMaterial].materialDetail.material_id).src_goods_num;
			CheckMaterialNum();
		}
		else
		{
			ifSelectMaterialCanMix = false;
			m_materialNum.text = string.Empty;
			m_okButton.gameObject.SetActiveRecursively(false);
			m_enableOKButton.gameObject.SetActiveRecursively(true);
		}
		ResourceLoader.getInstance().getIconById(m_UserMaterialList[selectMaterial].materialDetail.material_icon, m_materialIcon);	
	}
	
	private void InitNewMaterialInfo()
	{
		if (selectMaterial == -1)
		{
			return;
		}
		
		// With a recipe, the result panel shows the product's name and icon for a single mix.
		// Without one, the panel is blanked and the icon hidden.
		if (PersistenceGameData.getInstance().getMaterialMixListById(m_UserMaterialList[selectMaterial].materialDetail.material_id) != null)
		{
			ifSelectMaterialCanMix = true;
			m_newMaterialName.text = PersistenceGameData.getInstance().getMaterialMixListById(m_UserMaterialList[selectMaterial].materialDetail.material_id).dst_goods_name;
			newMaterialNum = 1;
			m_newMaterialNum.text = "x" + newMaterialNum.ToString();
			ResourceLoader.getInstance().getIconById(PersistenceGameData.getInstance().getMaterialMixListById(m_UserMaterialList[selectMaterial].materialDetail.material_id).dst_goods_icon, m_newMaterialIcon);
			m_newMaterialIcon.gameObject.SetActiveRecursively(true);
		}
		else
		{
			ifSelectMaterialCanMix = false;
			m_newMaterialName.text = string.Empty;
			m_newMaterialNum.text = string.Empty;
			m_newMaterialIcon.gameObject.SetActiveRecursively(false);
		}
	}
	
    private void InitMixCount()
	{
		if (selectMaterial == -1 || !ifSelectMaterialCanMix)
		{
			m_mixNum.text = "0";
		}
		else
		{
			m_mixNum.text = "1";
		}
	}
	
	/// <summary>
	/// Callback for a list row. Records the index and the name, redraws the panels for one mix and
	/// resets the mix map.
	/// </summary>
	private void SelectNewMaterial(int idx)
	{
		selectMaterial = idx;
		selectMaterialName = m_UserMaterialList[selectMaterial].materialDetail.material_name;
		InitNewMaterialInfo();
		InitMaterialInfo();
		InitMixCount();
		materialMixMap.ResetMap();
	}
	
	/// <summary>
	/// Lowers the mix count by one, but never below one. With a source count of 3 and two mixes, 6
	/// - 3 = 3, so it drops to one mix and 3 items. At 3 - 3 = 0 the click is ignored.
	/// </summary>
	private void LeftButtonClick()
	{
		if (selectMaterial == -1 || !ifSelectMaterialCanMix)
		{
			return;
		}
		if (materialNum - PersistenceGameData.getInstance().getMaterialMixListById(m_UserMaterialList[selectMaterial].materialDetail.material_id).src_goods_num <= 0)
		{
			return;
		}
		newMaterialNum--;
		m_newMaterialNum.text = "x" + newMaterialNum.ToString();
		materialNum = newMaterialNum * PersistenceGameData.getInstance().getMaterialMixListById(m_UserMaterialList[selectMaterial].materialDetail.material_id).src_goods_num;
		CheckMaterialNum();
		m_mixNum.text = newMaterialNum.ToString();
	}
	
	/// <summary>
	/// Raises the mix count only while the next mix is affordable. With a source count of 3 and 7
	/// owned, 3 + 3 = 6 allows two mixes, but 6 + 3 = 9 is more than 7, so the click is ignored.
	/// </summary>
	private void RightButtonClick()
	{
		if (selectMaterial == -1 || !ifSelectMaterialCanMix)
		{
			return;
		}
		if (materialNum + PersistenceGameData.getInstance().getMaterialMixListById(m_UserMaterialList[selectMaterial].materialDetail.material_id).src_goods_num > m_UserMaterialList[selectMaterial].materialInfo.materialNum)
		{
			return;
		}
		newMaterialNum++;
		m_newMaterialNum.text = "x" + newMaterialNum.ToString();
		materialNum = newMaterialNum * PersistenceGameData.getInstance().getMaterialMixListById(m_UserMaterialList[selectMaterial].materialDetail.material_id).src_goods_num;
		CheckMaterialNum();
		m_mixNum.text = newMaterialNum.ToString();
	}
	
	//把合成的数字传送给后端，将等待状态改为true，刷新UI
	private void OKButtonClick()
	{
		if (selectMaterial == -1 || !ifSelectMaterialCanMix)
		{
			return;
		}
		// On success the indicator stays up until observeDataState sees the data is no longer
		// DIRTY. Only an error reply or a send failure hides it directly.
		Waiting.ShowWaiting();
	    ExchangeGoodsReq req = new ExchangeGoodsReq();
        req.id = UserData.getInstance().getPlayerInfo().playerInfoId;
        req.token = UserData.getInstance().getPlayerInfoToken();
        req.exchangeId = PersistenceGameData.getInstance().getMaterialMixListById(m_UserMaterialList[selectMaterial].materialDetail.material_id).exchange_id;
        req.exchangeNum = (short)newMaterialNum;

          // 发送请求 
        NetworkManager.getInstance().sendRequest((int)NetworkManager.categroyGAME, (int)ECommDef.ECmd.ECOMGAME_CMD_EXCHANGEGOODS,
            req, new NetworkManager.ResponseDelegate(onNetworkResponse),
            new NetworkManager.SendFailDelegate(onNetworkFail));
     
	}
	
	/// <summary>
	/// A success redraws nothing here. It sets isWaiting so that Update resumes polling, and it
	/// keeps the goods and the OK button definition for the dialog that observeDataState shows. An
	/// error code hides the indicator and shows the server's message as a toast.
	/// </summary>
	private void onNetworkResponse(TaltaNex.Communion.JRCom_Message recvData)
	{
		ExchangeGoodsResp exchangeGoodsResp = (ExchangeGoodsResp)recvData.message;
		if (exchangeGoodsResp.errorCode == (int)ECommDef.ClientServerErrorCode.ClientServerErrorCode_ok)
		{	
			isWaiting = true;
			
			newMaterialList = new List<DialogIconDefine>();	
			
			for (int i = 0; i < exchangeGoodsResp.goodsInfoList.Count; i++)
			{
				// Only goods flagged with the exchange-show type appear in the success dialog.
				if (exchangeGoodsResp.goodsInfoList[i].isShow == (int)ECommDef.GOODS_SHOW_TYPE.GOODS_SHOW_TYPE_EXCHANGE_SHOW)
				{	
					DialogIconDefine newMaterial = new DialogIconDefine();
					newMaterial.IconId = exchangeGoodsResp.goodsInfoList[i].goodsIcon;
					newMaterial.Number = exchangeGoodsResp.goodsInfoList[i].goodsNum;
					
					newMaterialList.Add(newMaterial);
				}
			}
			
			okBtn = new DialogBtnDefine();
			okBtn.BtnText = StringInfo.getString(StringInfo.STR_OK);
			okBtn.ClickBtnListener = gameObject;
			okBtn.closeDialog = true;
		}
		else
		{
			Waiting.HideWaiting();
			Toast.showToast(exchangeGoodsResp.errorMessage, ToastConfig.ToastShowLength.longLen);
		}
	}
	
	private void onNetworkFail(TaltaNex.Communion.JRCom_Message sendData)
	{
		Waiting.HideWaiting();
	}
	
	private void CloseButtonClick(UnityEngine.GameObject go)
	{
		LayerManager.removeLayer(this.gameObject);
		Destroy(this.gameObject);
	}
	
	/// <summary>
	/// Needs a selected material. Builds the mix map's roadmap for that material's id before
	/// calling the map's Init.
	/// </summary>
	private void CompoundButtonClick()
	{
		if (selectMaterial == -1)
		{
			Toast.showToast(StringInfo.getString(StringInfo.STR_MATERIAL_FAILED), ToastConfig.ToastShowLength.longLen);
			return;
		}
		materialMixMap.InitMaterialRoadmapList(m_UserMaterialList[selectMaterial].materialDetail.material_id);
		materialMixMap.Init();
	}
	
}
