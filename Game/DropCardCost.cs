/*
 * Pairs a byte dropSeq with a nested BalanceInfo that holds the cost.
 */
using TaltaNex.Communion;

public class DropCardCost
{
	[JRCom_Field(fieldIndex = 0)]
	public byte dropSeq;

	[JRCom_Field(fieldIndex = 1)]
	public BalanceInfo balanceInfo;
}
