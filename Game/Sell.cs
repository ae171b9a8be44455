/*
 * Drives a dialog for selling part or all of one warehouse item. Show reads the warehouse's
 * current item, resets the sell count to 1 and sets the slider's range to the item's count. Slider
 * changes arrive through OnSlideChange, which stores the count and updates the count and total
 * labels. SellOK closes the dialog when the whole stack was chosen; otherwise it deducts the count
 * from the item, writes it back to the warehouse and calls Show again to refresh.
 */
using UnityEngine;
using TaltaNex.Communion;

public class Sell : MonoBehaviour
{
    public UILabel UILabel_title;
    public UILabel UILabel_sellCost;
    public UILabel UILabel_ok;
    public UILabel UILabel_cancel;
    private WarehouseItemInfo m_info;
    public Warehouse warehouseScript;
    public PlantIcon m_icon;
    public UILabel m_name;
    public UILabel m_sellNum;
    public UILabel m_num;
    private int m_iSellNum;
    public Slide m_slide;

    // Use this for initialization
    void Start()
    {
        UILabel_title.text = StringInfo.getString(StringInfo.STR_ALERT_TITLE);
        UILabel_sellCost.text = StringInfo.getString(StringInfo.STR_SELL_COST);
        UILabel_ok.text = StringInfo.getString(StringInfo.STR_OK);
        UILabel_cancel.text = StringInfo.getString(StringInfo.STR_CANCEL);
    }

    public void Hide()
    {
        m_iSellNum = 1;
        m_sellNum.text = (string.Empty+1);
    }
    public void Show()
    {
        m_info = warehouseScript.GetCurrentWarehouseItem() ;
        m_icon.SetIconById(Globe.ICON_TYPE.ICON_TYPE_ITEM, m_info.iconId);
        m_iSellNum = 1;
        m_sellNum.text = (string.Empty+1);
        m_name.text = m_info.name;
        m_num.text = "x "+m_info.coin;
        // The slider is found by child path here, while Add and Sub step the separately assigned
        // m_slide.
        Slide slide = gameObject.transform.FindChild("Panel/Slide").gameObject.GetComponent<Slide>();
        if (slide)
        {
            slide.SetMaxValue(m_info.num);
            slide.SetValue(1);
            // Skipped when the item count is 0, so no division by zero.
            if (m_info.num != 0)
            {
                slide.AdjustSlotPosition(1.0f / m_info.num);
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Example: value 3 with a unit coin of 20 shows "3" and "x 60".
    /// </summary>
    void ChangeValueUI(int value)
    {
        m_sellNum.text = (string.Empty+value);
        m_num.text = ("x "+value*m_info.coin);
    }

    void OnSlideChange(int value)
    {
        m_iSellNum = value;
        ChangeValueUI(value);
    }
    void RealSell()
    {
        warehouseScript.SendSellReq(m_iSellNum);
    }
    public void SellOK()
    {
        // The dialog only closes when every unit was chosen.
        if (m_iSellNum == m_info.num)
        {
            HideSell();
        }
        else
        {
            WarehouseItemInfo info = warehouseScript.GetCurrentWarehouseItem();
            info.num -= m_iSellNum;
            warehouseScript.SetCurrentWarehouseItem(info);
            Show();
        }
    }
    void HideSell()
    {
        warehouseScript.HideSell();
    }
    void Add(GameObject item)
    {
        m_slide.Add();
    }
    void Sub(GameObject item)
    {
        m_slide.Sub();
    }
}
