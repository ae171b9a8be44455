using UnityEngine;

/// <summary>
/// Settings of a buff effect, set on its prefab; BattleBuff plays its "buff" clip and this sound.
/// </summary>
public class BuffAnimation : MonoBehaviour
{
	public int Buff_Sound;
}
