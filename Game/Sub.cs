using UnityEngine;

public class Sub : MonoBehaviour {

    public Slide slide;

    void Start()
    {
    }

	// Update is called once per frame
	void Update () {

	
	}
    /// <summary>
    /// The minus button lowers the paired Slide by one step.
    /// </summary>
    void OnClick()
    {
        slide.Sub();

    }
}
