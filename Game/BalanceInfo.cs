/*
 * Pairs a byte balance type with an int balance, under indices 0 and 1.
 */
using TaltaNex.Communion;

public class BalanceInfo
{
	[JRCom_Field(fieldIndex = 0)]
	public byte balanceType;

	[JRCom_Field(fieldIndex = 1)]
	public int balance;
}
