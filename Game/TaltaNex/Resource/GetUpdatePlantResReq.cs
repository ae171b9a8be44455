/*
 * Request message sent unencrypted with automatic retry. It carries terminal info, an identify
 * string, a resource version and the list of missing files, at field indices 20, 21, 23 and 24.
 */
using UnityEngine;
using System.Collections.Generic;
using TaltaNex.Communion;

namespace TaltaNex.Resource
{
	[JRCom_Message(encrypt = false, autoRetry = true)]
	public class GetUpdatePlantResReq : JRBaseRequestHead
	{	
		[JRCom_Field(fieldIndex = 20)]
		public TerminalInfo terminalInfo;
		[JRCom_Field(fieldIndex = 21)]
		public string identify;
		[JRCom_Field(fieldIndex = 23)]
		public int resVer;
		[JRCom_Field(fieldIndex = 24)]
		public List<FileVerInfoExt> missFile;
	}
}
