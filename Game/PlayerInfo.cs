/// <summary>
/// Holds one player's profile and counters: identity, chat block flag, level and experience, win,
/// equal and lose round counts, billingMoney, diamond, camp, VIP state, honor points, and hp and
/// physical with their maxima. fieldIndex runs from 1 to 0x16 (22) without gaps. PKInfo embeds one
/// of these for each side.
/// </summary>
public class PlayerInfo
{
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x1)]
    public int playerInfoId;
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x2)]
    public string nickname;
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x3)]
    public byte gender;
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x4)]
    public short headIcon;
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x5)]
    public byte chatBlocked;
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x6)]
    public short level;
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x7)]
    public int exp;
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x8)]
    public int effortExp;
    /// <summary>
    /// exp, effortExp and expGap are separate stored ints that nothing in this class links.
    /// PlayerUpgradeInfo repeats the same three fields under other indices.
    /// </summary>
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x9)]
    public int expGap;
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 10)]
    public int winRound;
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0xb)]
    public int equalRound;
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0xc)]
    public int loseRound;
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 13)]
    public int billingMoney;
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 14)]
    public int diamond;
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 15)]
    public byte camp;
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x10)]
    public short vipLevel;
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x11)]
    public byte vipEnable;
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x12)]
    public int honorPoint;
    /// <summary>
    /// hp and maxhp are int, while physical and maxphysical are short and so cap at 32767. The
    /// class itself does not keep hp at or below maxhp.
    /// </summary>
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x13)]
    public int hp;
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 20)]
    public short physical;
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x15)]
    public int maxhp;
    [TaltaNex.Communion.JRCom_FieldAttribute(fieldIndex = 0x16)]
    public short maxphysical;
}
