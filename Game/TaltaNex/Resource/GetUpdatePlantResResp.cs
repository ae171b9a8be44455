/*
 * Response message, resolved by ProtocolHelper for code 202009, carrying a root URL, a resource
 * version and resource location entries.
 */
using UnityEngine;
using System.Collections.Generic;
using TaltaNex.Communion;

namespace TaltaNex.Resource
{
	[JRCom_Message(encrypt = false, autoRetry = true)]
	public class GetUpdatePlantResResp : JRBaseResponseHead
	{	
		[JRCom_Field(fieldIndex = 20)]
		public string rootUrl;
		[JRCom_Field(fieldIndex = 21)]
		public int resVer;
		[JRCom_Field(fieldIndex = 22)]
		public List<ResLocationInfoExt> resLocationInfo;
	}
}
