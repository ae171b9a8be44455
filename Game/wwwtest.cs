/*
 * A MonoBehaviour whose Start method does nothing.
 */
using UnityEngine;

public class wwwtest : MonoBehaviour
{
    void Start()
    {
    }
}
