using TaltaNex.Communion;

namespace TaltaNex.Resource
{
	/// <summary>
	/// A file's name and version; optional == 1 has the initial update fetch it even when the store holds no copy of it.
	/// </summary>
	public class FileVerInfoExt : FileVerInfo
	{
		[JRCom_Field(fieldIndex = 2)]
		public int optional;
	}
}
