/*
 * Maps an incoming message code to the response class used to decode it. Only 202005 and 202009
 * are known, and any other code throws.
 */
using UnityEngine;
using System;
using TaltaNex.Communion;

namespace TaltaNex.Resource
{
	public class ProtocolHelper : JRCom_MessageRecognizer
	{
		public Type recognizClassByCode(int messageCode)
		{
			int code = messageCode;
			switch(code)		
			{
			case 202005: return typeof(GetUpdateModResp);
			case 202009: return typeof(GetUpdatePlantResResp);
			default:
				throw new Exception("can't get class for code " + messageCode);
			}
		}
	}

}
