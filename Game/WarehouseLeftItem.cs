/*
 * Side panel for a selected warehouse item that shows its description, name, expiry note and
 * count, plus the coin, diamond and honor balances, and enables the sell, use and take buttons.
 * SetBalance also passes the balance on to CommonFunc.ChangeUserBalance.
 */
using System;
using UnityEngine;

public class WarehouseLeftItem : MonoBehaviour
{
	public UILabel mDescription;
	public UILabel mNameLabel;
	public UILabel mExpireTimeContent;
	public UILabel m_num;
	public UIButton m_magicSellBtn;
	public UIButton m_magicUseBtn;
	public UIButton m_materialSellBtn;
    public UIButton m_tempTakeBtn;
	public UILabel m_coinNum;
	public UILabel m_diamondNum;
	public UILabel m_honorNum;

	public void SetCoinNum( int coin ) {
        m_coinNum.text = CommonFunc.getMoneyShowText(coin);
	}

	public void SetDiamondNum( int diamond ) {
        m_diamondNum.text = CommonFunc.getMoneyShowText(diamond);
	}

	public void SetHonorNum( int honor ) {
        m_honorNum.text = CommonFunc.getMoneyShowText(honor);
	}

    /// <summary>
    /// balanceType 1, 2 and 3 update the coin, diamond and honor label; any other type updates no
    /// label but still reaches ChangeUserBalance.
    /// </summary>
    public void SetBalance(BalanceInfo balance) {
        if (balance.balanceType == 1)
        {
            m_coinNum.text = CommonFunc.getMoneyShowText(balance.balance);
        }
        else if (balance.balanceType == 2) {
            m_diamondNum.text = CommonFunc.getMoneyShowText(balance.balance);
        }
        else if (balance.balanceType == 3) {
            m_honorNum.text = CommonFunc.getMoneyShowText(balance.balance);
        }

        CommonFunc.ChangeUserBalance(balance);
    }

	public void SetItemInfo( String des, String name, String expireTime, int num )
	{
		mDescription.text = des;
		mNameLabel.text = name;
		// An empty expireTime leaves the expiry label untouched, so text from an earlier item can
		// remain.
		if ( expireTime != string.Empty ) {
			SetExpireTimeContent( StringInfo.getString(StringInfo.STR_TAKE_INSTRUCTION) + StringInfo.getString(StringInfo.STR_TAKE_INSTRUCTION_2) + expireTime + StringInfo.getString(StringInfo.STR_TAKE_INSTRUCTION_3)  );	
		}
        // The count is written only if the m_num label exists and num isn't -1; otherwise the
        // label keeps its text.
        if (m_num != null && num != -1)
        {
            m_num.text = string.Empty + num;
        }
	}

	public void EnableMagicSellBtn( bool enable )
	{
		m_magicSellBtn.isEnabled = enable;
	}

	public void EnableMagicUseBtn( bool enable )
	{
		m_magicUseBtn.isEnabled = enable;
	}

	public void EnableMaterialSellBtn( bool enable )
	{
		m_materialSellBtn.isEnabled = enable;
	}

	public void EnableTempTakeBtn( bool enable )
	{
		m_tempTakeBtn.isEnabled = enable;
	}

    /// <summary>
    /// Does nothing when no expiry label is assigned.
    /// </summary>
    public void SetExpireTimeContent(string content) {
        if (mExpireTimeContent != null)
        {
            mExpireTimeContent.text = content;
        }
    }
}
