/*
 * Shows one prize line in the activity detail as "name  x num" with a sprite; GetPrizeIcon gives
 * sprites "100" to "500" for ids 1 to 5 and "600" for unmatched ids.
 */
using UnityEngine;
using TaltaNex.Communion;

/// <summary>
/// 本地活动奖品节点
/// </summary>
public class ActivityPrizeItem : MonoBehaviour 
{
	public UILabel m_name;//名称
	public UISprite m_icon;//图标
	
	public void SetPrizeItem(string name,int num,int id)
	{
		m_name.text = name+"  x "+num.ToString();
		m_icon.spriteName = GetPrizeIcon(id);
	}
	
	//获取图标信息
	private string GetPrizeIcon(int prizeId)
	{
		if(prizeId*100==100)
		{
			return "100";
		}
		if(prizeId*100==200)
		{
			return "200";
		}
		if(prizeId*100==300)
		{
			return "300";
		}
		if(prizeId*100==400)
		{
			return "400";
		}
		if(prizeId*100==500)
		{
			return "500";
		}
		return "600";
	}
	
}
