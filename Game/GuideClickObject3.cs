using UnityEngine;
/// <summary>
/// 引导时点击3Dobject的是否有效的标签
/// </summary>
public class GuideClickObject3 : MonoBehaviour
{
}
