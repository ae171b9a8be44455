/// <summary>
/// Identifies one NPC by npcId and npcPos. PKInfo.pkPostLiveNpcList holds a list of these.
/// </summary>
public class PkPostNPCLive
{
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x1)]
    public int npcId;
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x2)]
    public byte npcPos;
}
