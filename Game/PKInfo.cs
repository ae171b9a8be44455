/*
 * Gathers one PK result: the two PlayerInfo objects, each side's NPCInfo list, the RoundInfo list,
 * three attacker deltas, a PkPostNPCLive list and gradeAddNbRate. fieldIndex runs from 0x15 to
 * 0x23 but skips 0x1e.
 */
using TaltaNex.Communion;
using System.Collections.Generic;

public class PKInfo
{
    [JRCom_FieldAttribute(fieldIndex = 0x15)]
    public byte backGround;
    /// <summary>
    /// grade is a string here, while PKHistorySimpleInfo.grade is a byte.
    /// </summary>
    [JRCom_FieldAttribute(fieldIndex = 0x16)]
    public string grade;
    [JRCom_FieldAttribute(fieldIndex = 0x17)]
    public byte pkEqual;
    [JRCom_FieldAttribute(fieldIndex = 0x18)]
    public int winPlayerInfoId;
    [JRCom_FieldAttribute(fieldIndex = 0x19)]
    public PlayerInfo attackerPlayerInfo;
    [JRCom_FieldAttribute(fieldIndex = 0x1a)]
    public PlayerInfo resisterPlayerInfo;
    [JRCom_FieldAttribute(fieldIndex = 0x1b)]
    public List<NPCInfo> attackerNpcInfoList;
    [JRCom_FieldAttribute(fieldIndex = 0x1c)]
    public List<NPCInfo> resisterNpcInfoList;
    [JRCom_FieldAttribute(fieldIndex = 0x1d)]
    public List<RoundInfo> roundInfoList;
    /// <summary>
    /// The three attacker delta fields are short, so each must stay within -32768 to 32767.
    /// </summary>
    [JRCom_FieldAttribute(fieldIndex = 0x1f)]
    public short attackerPlayerDeltaExp;
    [JRCom_FieldAttribute(fieldIndex = 0x20)]
    public short attackerPlayerHonorPointDelta;
    [JRCom_FieldAttribute(fieldIndex = 0x21)]
    public short attackerPlayerNBDelta;
    [JRCom_FieldAttribute(fieldIndex = 0x22)]
    public List<PkPostNPCLive> pkPostLiveNpcList;
    [JRCom_FieldAttribute(fieldIndex = 0x23)]
    public int gradeAddNbRate;
}
