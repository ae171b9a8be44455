/*
 * Request and reply bodies for the APK update query, both marked unencrypted, with each field
 * serialized by its JRCom_Field index.
 */
using UnityEngine;
using System.Collections.Generic;
using TaltaNex.Communion;
using TaltaNex.Resource;

namespace TaltaNex.Resource
{
    [JRCom_MessageAttribute(encrypt = false)]
    public class GetUpdateModReq : JRBaseRequestHead
    {
        [JRCom_Field(fieldIndex = 20)]
        public TerminalInfo terminalInfo;
        [JRCom_Field(fieldIndex = 21)]
        public List<ModInfo> apkInfo;
    }

		[JRCom_MessageAttribute(encrypt=false)]
		public class GetUpdateModResp : JRBaseResponseHead
		{
			[JRCom_Field(fieldIndex=20)]
			public string rollMsg;
			[JRCom_Field(fieldIndex=21)]
			public string notifyTitle;
			[JRCom_Field(fieldIndex=22)]
			public string notifyMsg;
            /// <summary>
            /// JRApkUpdate reads only the first entry here and treats an empty list as no update
            /// needed.
            /// </summary>
            [JRCom_Field(fieldIndex = 23)]
            public List<JRFileLocationInfoExt> fileInfo;
		}
}
