/// <summary>
/// Places a plant, named by its player_plant_id string, at a byte array_pos, tagged with fieldIndex
/// 0x14 and 0x15.
/// </summary>
public class PlayerArrayInfo
{
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x14)]
    public byte array_pos;
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x15)]
    public string player_plant_id;
}
