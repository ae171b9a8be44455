/*
 * Zone id plus app id and key, indexed 1 to 3; unlike the other records here, it derives from
 * MonoBehaviour.
 */
using TaltaNex;
using TaltaNex.Communion;
using UnityEngine;

public class ThirdChatAppInfo : MonoBehaviour
{    
	/**
	 * 区ID
	 **/
	[JRCom_FieldAttribute(fieldIndex = 1)]
	public int zoneId;
	/**
	 * appId
	 **/
	[JRCom_FieldAttribute(fieldIndex = 2)]
	public string appId;
	/**
	 * appkey
	 **/
	[JRCom_FieldAttribute(fieldIndex = 3)]
	public string appKey;
}
