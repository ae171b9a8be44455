/*
 * A request that chooses tasks by a byte taskType at index 21, and a response that returns
 * TaskInfo entries at index 22.
 */
using System.Collections.Generic;


using TaltaNex.Communion;
[JRCom_Message(encrypt = true, autoRetry = true)]
public class GetTaskReq : RequestHead
{
    [JRCom_Field(fieldIndex = 21)]
    public byte taskType;
}
[JRCom_Message(encrypt = true, autoRetry = true)]
public class GetTaskResp : ResponseGameHead
{
	[JRCom_Field(fieldIndex = 22)]
	public List<TaskInfo> taskInfo;
	}
