/*
 * Holds an integer value from 1 to a maximum and shows it as a slider fill plus a slot handle
 * placed along the slider's width. Add, Sub and SetValue change the value and move the handle to
 * value / max. Clicks and drags go through AdjustSlotPositionByDiff, which turns a pixel distance
 * into a ratio and a value. Each move sends OnSlideChange with the value to every receiver.
 */
using UnityEngine;

public class Slide : MonoBehaviour
{
    public Vector3 GetSlotOriginalPosition()
    {
        return mSlotOriginalPosition;
    }

    private float mMinValue = 1;
    private float mMaxValue;
    private int mValue = 1;
    //for on receive message
    public GameObject[] mReceiver;

    public void SetValue(int value)
    {
        mValue = value;
        if (mMaxValue != 0)
        {
            // This is float division because mMaxValue is a float: value 3 with max 10 gives a
            // ratio of 0.3. While no maximum is set, the handle stays put.
            AdjustSlotPosition(value / mMaxValue);
        }
    }

    public void Add()
    {
        if (mValue < mMaxValue)
        {
            ++mValue;
        }

        if (mMaxValue != 0)
        {
            AdjustSlotPosition(mValue / mMaxValue);
        }
    }

    public void Sub()
    {
        if (mValue > mMinValue)
        {
            --mValue;
        }

        if (mMaxValue != 0)
        {
            AdjustSlotPosition(mValue / mMaxValue);
        }
    }
    public void SetMaxValue(int value)
    {
        mMaxValue = value;

        if (mMaxValue != 0)
        {
            AdjustSlotPosition(mValue / mMaxValue);
        }
    }

    void Awake()
    {
        if (mSlider == null)
        {
            mSlider = gameObject.transform.FindChild("Progress Bar").gameObject.GetComponent<UISlider>();
        }


        // Handle positions are offsets from this starting position.
        mSlotOriginalPosition = mSlot.transform.localPosition;
    }

    void Start()
    {
    }
    float m_xCurrent;
    public GameObject mSlot;

    private UISlider mSlider;
    public float mWidth;

    public Vector3 mSlotOriginalPosition;

    float GetWidth()
    {
        // A non-positive mWidth is replaced by the slider's full width on first use.
        if (mWidth <= 0f)
        {
            mWidth = mSlider.fullSize.x;
        }

        return mWidth;
    }

    public void AdjustSlotPositionByDiff(float diff)
    {
        float width = GetWidth();
        diff = Mathf.Min(diff, width);
        float ratio = diff / width;

        // Distances below one step are ignored. With width 200, max 10 and diff 130, the ratio is
        // 0.65 and the value becomes 6, while the handle sits at the exact ratio. With max still
        // 0, the threshold is infinite and nothing changes.
        if (ratio >= mMinValue / mMaxValue)
        {
            mValue = (int)(ratio * mMaxValue);
            if (mValue < 1)
            {
                mValue = 1;
            }
            AdjustSlotPosition(ratio);
        }
    }
    public void AdjustSlotPosition(float ratio)
    {
        float width = GetWidth();
        mSlider.sliderValue = ratio;
        // Kept so OnDrag can add each drag delta to the current handle offset.
        m_xCurrent = ratio * mWidth;
        mSlot.transform.localPosition = new Vector3(mSlotOriginalPosition.x + ratio * width, mSlotOriginalPosition.y, mSlotOriginalPosition.z);

        //SendMesage
        for (int i = 0; i < mReceiver.Length; i++)
        {
            if (mReceiver[i])
            {
                mReceiver[i].SendMessage("OnSlideChange", mValue, SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    void OnDrag(Vector2 delta)
    {
        AdjustSlotPositionByDiff(m_xCurrent + delta.x);
    }
}
