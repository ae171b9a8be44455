/*
 * Carries four fields tagged with fieldIndex 0x14 to 0x17 (20 to 23): a string record_id, the
 * bytes grade and camp, and the string niceName.
 */
using TaltaNex.Communion;

public class PKHistorySimpleInfo
{
    [JRCom_FieldAttribute(fieldIndex = 0x14)]
    public string record_id;
    [JRCom_FieldAttribute(fieldIndex = 0x15)]
    public byte grade;
    [JRCom_FieldAttribute(fieldIndex = 0x16)]
    public string niceName;
    [JRCom_FieldAttribute(fieldIndex = 0x17)]
    public byte camp;
}
