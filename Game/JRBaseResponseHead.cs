/*
 * Base for response messages, carrying an error code and an error message at protocol field
 * indices 10 and 11.
 */
using TaltaNex.Communion;

public class JRBaseResponseHead
{
	[JRCom_Field(fieldIndex = 10)]
	public int errorCode;
	[JRCom_Field(fieldIndex = 11)]
	public string errorMessage;
}
