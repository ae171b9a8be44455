/*
 * Fills one row of the shop grid from a ProductInfo: the discounted price, a currency sprite
 * chosen by pay type, the product icon, the title, a short description and a discount badge. SetBg
 * switches the row's background between a highlighted sprite and a normal one.
 */
using UnityEngine;
using TaltaNex.Communion;

public class ShopItem : MonoBehaviour 
{
    public UILabel m_CoinValue;
    public UISprite m_payType;
    public PlantIcon m_plantIcon;
    public UILabel m_title;
    public UILabel m_content;
    public UILabel m_discountContent;
    public GameObject m_discount;
    public UISlicedSprite m_bg;    // 底框
	
	//add bg
	public void SetBg(bool isHilight)
	{
		if(!isHilight)
		{
			m_bg.spriteName = "BG_3";
		}
		else
		{
			m_bg.spriteName = "Server_ListBG_2";
		}
	}
	
	public void SetCoin(int coinValue)
	{
		m_CoinValue.text = coinValue.ToString();
	}

    /// <summary>
    /// A pay type that matches none of the three balance types leaves the sprite unchanged.
    /// </summary>
    public void SetPayType(int payType)
    {
        if (payType == DataConfig.BALANCE_TYPE_COIN)
        {
            m_payType.spriteName = Globe.COIN_PIC_NAME;
        }
        else if (payType == DataConfig.BALANCE_TYPE_DIAMOND)
        {
            m_payType.spriteName = Globe.DIAMOND_PIC_NAME;
        }
        else if(payType == DataConfig.BALANCE_TYPE_HORNOR)
        {
        	m_payType.spriteName = Globe.HONOR_PIC_NAME;	
        }
    }

    public void SetPlantIcon(int iconId)
    {
        m_plantIcon.SetIconById(Globe.ICON_TYPE.ICON_TYPE_ITEM, iconId);
    }

    public void SetInfo(ProductInfo info)
    {
        SetCoin(info.discountProductPrice);
        SetPayType(info.productPayType);
        SetPlantIcon(info.productIconId);
        m_title.text = info.productName;
        m_content.text = info.productSimpleDesc;

        // A discount below 1 is shown in tenths. 0.85 gives discount 85 and intValue 8, so the
        // text is 8.5 plus the discount word. 0.8 gives 80, whose last digit is 0, so the text is
        // just 8. A discount of 1 or more hides the badge.
        if (info.productDiscount < 1)
        {
            int discount = Mathf.RoundToInt(info.productDiscount * 100.0f);
            int intValue = (int)(info.productDiscount * 10);

            if (discount % 10 == 0)
            {
                m_discountContent.text = string.Empty + intValue + StringInfo.getString(StringInfo.STR_DISCOUNT);
            }
            else
            {
                m_discountContent.text = string.Empty + intValue + "." + (discount % 10) + StringInfo.getString(StringInfo.STR_DISCOUNT);
            }
        }
        else
        {
            m_discount.gameObject.SetActiveRecursively(false);
        }
    }
};
