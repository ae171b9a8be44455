/*
 * Detail panel beside the shop grid for the selected product. UIShopLayer calls its setters for
 * the title, description, quantity, total price and currency sprite, and Hide and Show toggle the
 * whole m_left object. Start fills the two fixed labels with localized text.
 */
using UnityEngine;

public class ShopLeftItem : MonoBehaviour
{
    public UILabel mTotalPriceAltas;
    public UILabel m_num;
    public UILabel mDescription;
    public UISprite mPayTypeSprite;
    public UILabel m_title;
    public GameObject m_left;
    public UILabel m_buyNum;
    public UILabel m_total;

    /// <summary>
    /// Pay types other than diamond, coin or honor leave the sprite as it was.
    /// </summary>
    public void SetPayType(int payType)
    {
        if (payType == DataConfig.BALANCE_TYPE_DIAMOND)
        {
            mPayTypeSprite.spriteName = Globe.DIAMOND_PIC_NAME;
        }
        else if (payType == DataConfig.BALANCE_TYPE_COIN)
        {
            mPayTypeSprite.spriteName = Globe.COIN_PIC_NAME;
        }
        else if(payType == DataConfig.BALANCE_TYPE_HORNOR)
        {
        	mPayTypeSprite.spriteName = Globe.HONOR_PIC_NAME;	
        }
    }

    /// <summary>
    /// The quantity arrives already formatted as text.
    /// </summary>
    public void SetNum(string num)
    {
        this.m_num.text = num;
    }

    public void SetTotalPrice(int totalPrice)
    {
        mTotalPriceAltas.text = totalPrice.ToString();
    }

    public void SetDescription(string description)
    {
        mDescription.text = description;
    }
    
    public void Hide()
    {
    	m_left.SetActiveRecursively(false);
    }
    
    public void Show()
    {
    	m_left.SetActiveRecursively(true);
    }
    
    public void SetTitle(string title)
    {
    	m_title.text = title;
    }
	
	// Use this for initialization
	void Start () {
		m_buyNum.text = StringInfo.getString(StringInfo.STR_BUY_NUM);
        m_total.text = StringInfo.getString(StringInfo.STR_BUY_TOTAL);
	}
}
