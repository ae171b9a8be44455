using UnityEngine;

public class Add : MonoBehaviour {

    public  Slide slide;

    void Start()
    {
    }

	// Update is called once per frame
	void Update () {

	
	}
    /// <summary>
    /// The plus button raises the paired Slide by one step.
    /// </summary>
    void OnClick()
    {
        slide.Add();
    }
}
