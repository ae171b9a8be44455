/*
 * Lets the player choose an amount of stamina to buy with diamonds, then sends the purchase. The
 * target moves in whole steps above current stamina, up to the maximum, through the left and right
 * buttons or the slider. OnSliderChange snaps the slider, rewrites the label and calls
 * DiamondUpdate to show the cost. OKButtonClicked checks the choice against cached player data and
 * the cost label, then sends a quick purchase. A good reply updates player stamina and diamonds
 * and closes the layer; a bad one resets the selection.
 */
using UnityEngine;
using System.Collections.Generic;
using TaltaNex.Communion;

public class HealthComplement: MonoBehaviour
{
    // 体力条
    public UISlider healthSlider;
    // 显示体力值
    public UILabel healthValue;
    // 显示购买体力所需钻石数
    public UILabel diamondAmount;

    /// <summary>
    /// Stamina at open; it is the floor of any selection and the base for the cost.
    /// </summary>
    private float currentHealthValue;
    private float fullHealthValue;
    /// <summary>
    /// Selected target stamina, kept between currentHealthValue and fullHealthValue.
    /// </summary>
    private float changedHealthValue;
    /// <summary>
    /// Stamina bought per unit; each selection is current stamina plus whole units, except at the
    /// maximum.
    /// </summary>
    private float healthStep;
    private float diamond;
    /// <summary>
    /// Diamonds charged per unit of healthStep.
    /// </summary>
    private float payForPerHealth;

    public MainMenuUI mainMenuUIManager;

    /// <summary>
    /// 加入引导图层
    /// </summary>
    public List<Camera> m_cameralist;

    void Start()
    {
        // Connects to the game server before any request is sent from this layer.
        NetworkManager.getInstance().connectServer(NetConfig.GAME_SERVER_TAG);
        
        // 初始化体力条时改变
        currentHealthValue = UserData.getInstance().getPlayerInfo().physical; // 玩家当前体力
        fullHealthValue = UserData.getInstance().getPlayerInfo().maxphysical; // 玩家能获得的最大体力
        healthStep = PersistenceGameData.getInstance().getBuyEventById(3).extend_1; // 兑换体力，1钻石对应的体力
        healthSlider.sliderValue = currentHealthValue / fullHealthValue;
        changedHealthValue = currentHealthValue;
        // "[FFFFFF]/" and "[-]" are NGUI color markup that draw the slash and the maximum in
        // white.
        healthValue.text = currentHealthValue.ToString() + "[FFFFFF]/" + fullHealthValue + "[-]";
        diamondAmount.text = "0";
        payForPerHealth = PersistenceGameData.getInstance().getBuyEventById(3).diamond_cost;

        LayerManager.getInstance().addLayer(this.gameObject);
        GuideManager.getInstance().AddStep(m_cameralist);
    }

    void OnDestroy()
    {
        LayerManager.removeLayer(gameObject);
    }

    /// <summary>
    /// Left and Right set only the target and the slider; the label and cost are rewritten in
    /// OnSliderChange.
    /// </summary>
    void LeftButtonClicked()
    {
        if (changedHealthValue - healthStep <= currentHealthValue)
        {
            changedHealthValue = currentHealthValue;
            healthSlider.sliderValue = currentHealthValue / fullHealthValue;
        }
        else if (changedHealthValue == fullHealthValue)
        {
            // From the maximum, the target first drops by the remainder of the gap, so it lands
            // back on current plus whole steps. For example, current 10, full 100 and step 25 give
            // a gap of 90 with remainder 15, so 100 becomes 85 = 10 + 3·25.
            if ((fullHealthValue - currentHealthValue) % healthStep != 0)
            {
                changedHealthValue -= (fullHealthValue - currentHealthValue) % healthStep;
            }
            else if ((fullHealthValue - currentHealthValue) % healthStep == 0)
            {
                changedHealthValue -= healthStep;
            }
            healthSlider.sliderValue = changedHealthValue / fullHealthValue;
        }
        else
        {
            changedHealthValue -= healthStep;
            healthSlider.sliderValue = changedHealthValue / fullHealthValue;
        }
    }

    void RighttButtonClicked()
    {
        GuideManager.getInstance().AddStep(m_cameralist);
        // Stepping up clamps at the maximum; for example, current 10, step 25 and full 100 give
        // 35, 60, 85, then 100 because 110 passes the limit.
        if (changedHealthValue + healthStep >= fullHealthValue)
        {
            changedHealthValue = fullHealthValue;
            healthSlider.sliderValue = 1;
        }
        else
        {
            changedHealthValue += healthStep;
            healthSlider.sliderValue = changedHealthValue / fullHealthValue;
        }
    }

    void OnSliderChange()
    {
        // Between the current fraction and 1, the raw value is snapped down to whole steps above
        // current stamina.
        if (healthSlider.sliderValue < 1 && healthSlider.sliderValue > currentHealthValue / fullHealthValue)
        {
            changedHealthValue = healthSlider.sliderValue * fullHealthValue;
            // The +0.1 absorbs float error from the slider fraction. For example, current 10, full
            // 100, step 25 and slider 0.62 give 62 − 10 = 52; 52/25 + 0.1 = 2.18 truncates to 2,
            // so the target becomes 60 and the slider resets to 0.6. The int casts also truncate
            // current stamina and step.
            changedHealthValue = (int)currentHealthValue + (int)((changedHealthValue - currentHealthValue) / healthStep + 0.1f) * (int)healthStep;
            healthSlider.sliderValue = changedHealthValue / fullHealthValue;
            healthValue.text = changedHealthValue.ToString() + "[FFFFFF]/" + fullHealthValue + "[-]";
            DiamondUpdate();
        }
        else if (healthSlider.sliderValue >= 1)
        {
            changedHealthValue = fullHealthValue;
            healthSlider.sliderValue = 1;
            healthValue.text = changedHealthValue.ToString() + "[FFFFFF]/" + fullHealthValue + "[-]";
            DiamondUpdate();
        }
        else if (healthSlider.sliderValue <= currentHealthValue / fullHealthValue)
        {
            changedHealthValue = currentHealthValue;
            healthSlider.sliderValue = currentHealthValue / fullHealthValue;
            healthValue.text = changedHealthValue.ToString() + "[FFFFFF]/" + fullHealthValue + "[-]";
            DiamondUpdate();
        }
    }

    void OKButtonClicked()
    {
        // While the guide is active, all three checks are skipped and the request is sent as it
        // is.
        if (!GuideManager.getInstance().IsGuidingState())
        {
            
            // 如果体力已满，则不能兑换，给出提示
            if (currentHealthValue == fullHealthValue)
            {
                SoundPlayer.getInstance().playSoundEffectById(19);
                Toast.showToast(StringInfo.getString(StringInfo.STR_HEALTHCOMPLEMENT_HEALTHFULL_TOAST),
                    ToastConfig.ToastShowLength.longLen);
                
                return;
            }

            // 如果钻石数目不够没达到兑换体力的数值，则不能兑换，给出提示
            if (UserData.getInstance().getPlayerInfo().diamond < int.Parse(diamondAmount.text))
            {
                SoundPlayer.getInstance().playSoundEffectById(19);
                Toast.showToast(StringInfo.getString(StringInfo.STR_HEALTHCOMPLEMENT_CHARGE_TOAST),
                    ToastConfig.ToastShowLength.longLen);
            
                return;
            }

            // 如果要兑换的体力和当前的体力一样，则不能兑换，给出提示
            if (changedHealthValue == currentHealthValue)
            {
                SoundPlayer.getInstance().playSoundEffectById(19);
                Toast.showToast(StringInfo.getString(StringInfo.STR_HEALTHCOMPLEMENT_WRONG_VALUE),
                    ToastConfig.ToastShowLength.longLen);

                return;
            }
        }
        Waiting.ShowWaiting();
        // 以上条件符合
        // 发送一个兑换体力数的网络请求
        QuickPurchaseReq healthComplement = new QuickPurchaseReq();
        healthComplement.id = UserData.getInstance().getPlayerInfo().playerInfoId;
        healthComplement.token = UserData.getInstance().getPlayerInfoToken();
        healthComplement.buyType = 1;
        // The amount sent is the truncated difference between the target and current stamina.
        healthComplement.buyNum = (int)(changedHealthValue - currentHealthValue);
        healthComplement.costType = 2;
        
        NetworkManager.getInstance().sendRequest(NetConfig.GAME_SERVER_TAG, MessageCodeConfig.QuickPurchaseReq_Code,
                                                 healthComplement, 
                                                 new NetworkManager.ResponseDelegate(onNetworkResponse),
                                                 new NetworkManager.SendFailDelegate(onNetworkFail));
    }
    
    /// <summary>
    /// Only the quick purchase request uses this handler, so the reply is cast without checking its
    /// code.
    /// </summary>
    void onNetworkResponse(JRCom_Message recvData)
    {
        Waiting.HideWaiting();
        QuickPurchaseResp quickPurchaseResp = (QuickPurchaseResp)recvData.message;
        if (quickPurchaseResp.errorCode == 0)
        {
            Toast.showToast(StringInfo.getString(StringInfo.STR_HEALTHCOMPLEMENT_COMPLEMENT_SUCCESS_1) +
                (int)(quickPurchaseResp.currentPhysical - currentHealthValue) +
                StringInfo.getString(StringInfo.STR_HEALTHCOMPLEMENT_COMPLEMENT_SUCCESS_2) + 
                quickPurchaseResp.physicalNum +
                StringInfo.getString(StringInfo.STR_HEALTHCOMPLEMENT_COMPLEMENT_SUCCESS_3),
                ToastConfig.ToastShowLength.longLen);

            // Unity defers Destroy to the end of the frame, so the player updates below still run.
            CloseButtonClicked();
        
        
            // 更新玩家数据和界面信息
            UserData.getInstance().getPlayerInfo().physical = (short)quickPurchaseResp.currentPhysical;
            UserData.getInstance().getPlayerInfo().diamond = quickPurchaseResp.balanceInfo.balance;
            mainMenuUIManager.refreshPlayerInfo();
            mainMenuUIManager.ShowGuideStep();
            
            
        }
        else
        {
            SoundPlayer.getInstance().playSoundEffectById(19);
            // On failure the selection returns to current stamina.
            changedHealthValue = currentHealthValue;
            healthSlider.sliderValue = currentHealthValue / fullHealthValue;
            
            Toast.showToast(quickPurchaseResp.errorMessage,ToastConfig.ToastShowLength.longLen);
        }

    }
    
    void onNetworkFail(JRCom_Message sendData)
    {
        Waiting.HideWaiting();
    }

    void CloseButtonClicked()
    {
        GameObject.Destroy(this.gameObject);
    }

    void DiamondUpdate()
    {
        // Below the maximum, the cost is units chosen times the unit price; for example, target 60
        // from 10 with step 25 and price 5 costs 2·5 = 10.
        if (changedHealthValue != fullHealthValue)
        {
            diamond = (changedHealthValue - currentHealthValue) * payForPerHealth / healthStep;
            diamondAmount.text = diamond.ToString();
        }
        else if (changedHealthValue == fullHealthValue)
        {
            if (currentHealthValue == fullHealthValue)
            {
                diamond = 0;
                diamondAmount.text = "0";
            }
            else
            {
                // At the maximum, whole units in the gap are charged and a final partial unit
                // costs a full price. For example, current 10, full 100, step 25 and price 5 give
                // (100 − 15 − 10)/25 = 3 units, or 15, and the remainder of 15 adds 5 for a total
                // of 20.
                if ((changedHealthValue - currentHealthValue) % healthStep == 0)
                {
                    diamond = (fullHealthValue - (fullHealthValue - currentHealthValue) % healthStep - currentHealthValue) / healthStep * payForPerHealth;
                }
                else
                {
                    diamond = (fullHealthValue - (fullHealthValue - currentHealthValue) % healthStep - currentHealthValue) / healthStep * payForPerHealth + payForPerHealth;
                }
                diamondAmount.text = diamond.ToString();
            }
        }

    }

    /// <summary>
    /// Same as CloseButtonClicked; OnDestroy then unregisters the layer.
    /// </summary>
    void ReturnButtonClick()
    {
        GameObject.Destroy(this.gameObject);
    }
	
}
