/// <summary>
/// Describes a scrolling message by string id, short type, tag name, byte scrollTimes and text,
/// tagged with fieldIndex 1 to 5. As a byte, scrollTimes tops out at 255.
/// </summary>
public class ScrollMsgInfo
{
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x1)]
    public string scrollMsgId;
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x2)]
    public short scrollMsgType;
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x3)]
    public string scrollTagName;
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x4)]
    public byte scrollTimes;
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x5)]
    public string scrollMsg;
}
