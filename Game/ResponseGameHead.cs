using System.Collections.Generic;

using TaltaNex.Communion;

/// <summary>
/// Head of the game server's responses.
/// </summary>
public class ResponseGameHead : BaseResponseHead
{
	/// <summary>
	/// The background update tags (DataConfig.BGUPDATE_*) that NetworkManager hands to
	/// AutoDataUpdateHelper; the index lies between the framework head's 10 and 11 and the bodies' 20.
	/// </summary>
	[JRCom_Field(fieldIndex = 12)]
	public List<int> updateTagList;
}
