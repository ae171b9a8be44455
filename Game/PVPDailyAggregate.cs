/*
 * Counts a day's PVP rounds as active, passive, won, lost and equal, and adds deltaExp and two
 * rank values. All of them are int fields tagged with fieldIndex 1 to 8.
 */
using TaltaNex.Communion;

public class PVPDailyAggregate
{
    [JRCom_FieldAttribute(fieldIndex = 1)]
    public int activePkRound;
    [JRCom_FieldAttribute(fieldIndex = 2)]
    public int passivePkRound;
    [JRCom_FieldAttribute(fieldIndex = 3)]
    public int winRound;
    [JRCom_FieldAttribute(fieldIndex = 4)]
    public int loseRound;
    [JRCom_FieldAttribute(fieldIndex = 5)]
    public int equalRound;
    [JRCom_FieldAttribute(fieldIndex = 6)]
    public int deltaExp;
    [JRCom_FieldAttribute(fieldIndex = 7)]
    public int DailyFisrtRank;
    [JRCom_FieldAttribute(fieldIndex = 8)]
    public int currentRank;
}
