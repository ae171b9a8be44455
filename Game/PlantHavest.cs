/*
 * An empty harvest request whose response returns an int num and an OutputInfo list, at indices 21
 * and 22.
 */
using System.Collections.Generic;


using TaltaNex.Communion;
[JRCom_Message(encrypt = true, autoRetry = true)]
public class PlantHavestReq : RequestHead
{
}
[JRCom_Message(encrypt = true, autoRetry = true)]
public class PlantHavestResp : ResponseGameHead
{
    [JRCom_Field(fieldIndex = 21)]
    public int num;

    [JRCom_Field(fieldIndex = 22)]
    public List<OutputInfo> outPutInfo;
}
