namespace TaltaNex.Resource
{
	/// <summary>
	/// One resource file: the row of res_mapping/res_data it is stored in, and where it is downloaded from.
	/// </summary>
	public class SDKResourceInfo
	{
		public string resName;
		public int resVersion;
		public byte[] resContent;
		public string dir;
		public bool exist;
		public bool isNeedUpdate;
	}
}
