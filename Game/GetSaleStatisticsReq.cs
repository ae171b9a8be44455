/*
 * A request derived from BaseRequestHead rather than RequestHead. It sends terminal info, mac and
 * activeTime strings, and four reserved strings, with autoRetry set to false.
 */
using TaltaNex.Communion;

using TaltaNex.Resource;

[JRCom_Message(encrypt = true, autoRetry = false)]
public class GetSaleStatisticsReq : BaseRequestHead
{
    [JRCom_Field(fieldIndex = 20)]
    public TerminalInfo terminalInfo;

    [JRCom_Field(fieldIndex = 21)]
    public string mac;

    [JRCom_Field(fieldIndex = 22)]
    public string activeTime;

    [JRCom_Field(fieldIndex = 23)]
    public string reserved1;

    [JRCom_Field(fieldIndex = 24)]
    public string reserved2;

    [JRCom_Field(fieldIndex = 25)]
    public string reserved3;

    [JRCom_Field(fieldIndex = 26)]
    public string reserved4;
}
