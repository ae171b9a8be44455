/// <summary>
/// Pairs a PackageInfo with an int packageNum, tagged with fieldIndex 0 and 1.
/// </summary>
public class PlayerPackageInfo
{
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x0)]
    public PackageInfo packageInfo;
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x1)]
    public int packageNum;
}
