/*
 * Attribute that marks a field as part of a protocol message, with an ordering index and a length.
 * Message classes in this code set only fieldIndex through a named argument.
 */
using System;

//协议字段属性
namespace TaltaNex.Communion
{
	[AttributeUsage(AttributeTargets.Field)]
	public class JRCom_FieldAttribute : System.Attribute
	{
		
		/// <summary>
		/// The parameterless form leaves both the index and the length at zero until named
		/// arguments set them.
		/// </summary>
		public JRCom_FieldAttribute() { fieldIndex = 0; fieldLength = 0; }
		public JRCom_FieldAttribute (int index,int length) {
			fieldIndex = index;
			fieldLength = length;
		}
		/// <summary>
		/// 字段下标，从0开始依次增长
		/// </summary>
		public int fieldIndex { get; set; }
		/// <summary>
		/// 字段长度
		/// </summary>
		public int fieldLength { get; set; }
	}
	
}
