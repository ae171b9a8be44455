/// <summary>
/// Describes a package by int id, name, short icon id, byte quality and description, tagged with
/// fieldIndex 0 to 4. PlayerPackageInfo pairs one of these with an int packageNum.
/// </summary>
public class PackageInfo
{
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x0)]
    public int packageId;
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x1)]
    public string packageName;
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x2)]
    public short packageIconId;
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x3)]
    public byte quality;
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x4)]
    public string packageDesc;
}
