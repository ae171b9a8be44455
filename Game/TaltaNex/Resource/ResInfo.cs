/*
 * Protocol structures: a file name with its version, and a module identify string with its
 * version.
 */
using UnityEngine;
using TaltaNex.Communion;

namespace TaltaNex.Resource
{
	public class FileVerInfo
	{
		[JRCom_Field(fieldIndex = 0)]
		public string name;
		[JRCom_Field(fieldIndex = 1)]
		public int ver;
	}

	public class ModInfo
	{
		[JRCom_Field(fieldIndex = 1)]
		public string identify;
		[JRCom_Field(fieldIndex = 2)]
		public int modVer;
	}
}
