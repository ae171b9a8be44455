using TaltaNex;
using TaltaNex.Communion;

/// <summary>
/// Timed operation request; OperType decides how num is read.
/// </summary>
public class TimingOperInfo
{    
	/**
	 * 操作类型 0 黄金树祈福 1 黄金矿坑挖矿
	 **/
	[JRCom_FieldAttribute(fieldIndex = 0)]
	public byte OperType;
	/**
	 * 操作参数 1 祈福类型 2 矿坑Id
	 **/
	[JRCom_FieldAttribute(fieldIndex = 1)]
	public int num;
}
