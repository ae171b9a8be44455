using TaltaNex.Communion;

/// <summary>
/// Holds an int UserId, the strings UseName and UserIcon, and a byte Sex, tagged with fieldIndex 1
/// to 4.
/// </summary>
public class RecommandBuddyInfo
{
    [JRCom_FieldAttribute(fieldIndex = 1)]
    public int UserId;
    [JRCom_FieldAttribute(fieldIndex = 2)]
    public string UseName;
    [JRCom_FieldAttribute(fieldIndex = 3)]
    public string UserIcon;
    [JRCom_FieldAttribute(fieldIndex = 4)]
    public byte Sex;
}
