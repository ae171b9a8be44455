using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AnimationOrTween;

/// <summary>
/// Click handler for a menu item; PlayOperation and the delayed window coroutine do nothing yet.
/// </summary>
public class MainMenuTestAnimation : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }


    void OnClick()
    {
        PlayOperation(gameObject);
    }

    private void PlayOperation(GameObject item)
    {
       
    }




    /// <summary>
    /// 延时触发下一级窗口
    /// </summary>
    /// <param name="time">时间</param>
    System.Collections.IEnumerator delayShowNewWindow(GameObject item, float time)
    {
        yield return new WaitForSeconds(time);
    }
}
