/*
 * Turns a click on a background bar into a slider value: it converts the mouse x into a distance
 * from the bar's left edge and passes that distance to Slide.AdjustSlotPositionByDiff.
 */
using UnityEngine;

public class BgOnClick : MonoBehaviour
{
    public float mOriginalX;

    public Slide slide;
    void Start()
    {
        // The left edge is the summed local x of this object and its parents, shifted by half the
        // screen width, minus half this object's x scale.
        mOriginalX = ChangePostionToScreenPosition().x + Screen.width / 2 - transform.localScale.x / 2;
    }

    // Update is called once per frame
    void Update()
    {

    }

    Vector3 ChangePostionToScreenPosition()
    {
        int i = 0;
        float localX = 0;
        float localY = transform.localPosition.y;
        float localZ = transform.localPosition.z;
        Transform transformTemp = transform;
        // Adds only x offsets and ignores parent scale; after more than 100 levels it returns
        // zero.
        while (transformTemp)
        {
            localX += transformTemp.localPosition.x;

            transformTemp = transformTemp.parent;
            ++i;
            if (i > 100)
            {
                return new Vector3(0, 0, 0);
            }
        }

        return new Vector3(localX, localY, localZ);
    }

    void OnClick()
    {

        float x = Input.mousePosition.x;
        float y = Input.mousePosition.y;
        print(x + "," + y);
        print(mOriginalX);
        slide.AdjustSlotPositionByDiff(Mathf.Max(0, x - mOriginalX));
    }
}
