/*
 * User profile record with fieldIndex 1 to 7: id, name, portrait id, city and level, plus gender
 * and friend flag as bytes whose 0 and 1 meanings the field comments give.
 */
using TaltaNex;
using TaltaNex.Communion;

public class UserInfo
{    
	/**
	 * 用户Id
	 **/
	[JRCom_FieldAttribute(fieldIndex = 1)]
	public int UserId;
	/**
	 * 用户名
	 **/
	[JRCom_FieldAttribute(fieldIndex = 2)]
	public string UserName;
	/**
	 * 用户头像
	 **/
	[JRCom_FieldAttribute(fieldIndex = 3)]
	public int PortraitId;
	/**
	 * 城市
	 **/
	[JRCom_FieldAttribute(fieldIndex = 4)]
	public string city;
	/**
	 * 性别 0 男性 1 女性
	 **/
	[JRCom_FieldAttribute(fieldIndex = 5)]
	public byte gender;
	/**
	 * 用户等级
	 **/
	[JRCom_FieldAttribute(fieldIndex = 6)]
	public int Level;
	/**
	 * 是否是用户好友 0 不是我的好友 1 我已经是对方的好友
	 **/
	[JRCom_FieldAttribute(fieldIndex = 7)]
	public byte isFriend;
}
