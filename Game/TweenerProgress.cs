/*
 * Animates a UISlider toward numerator / denominator. initProgress sets the denominator and jumps
 * straight to the value. setValue eases there over 0.3 seconds by restarting this tweener, whose
 * OnUpdate blends from the slider's value at the start to the target.
 */
using UnityEngine;

[RequireComponent(typeof(UISlider))]
public class TweenerProgress : UITweener
{
    private float m_Denominator;
    private float m_LastSlider;
    private float m_targetSlider;
    private UISlider m_Slider;

    void Awake()
    {
        m_Slider = GetComponent<UISlider>();
    }

    public void initProgress(int denominator, int numerator)
    {
        // A zero or negative denominator is ignored, and the previous one is kept.
        if (denominator <= 0)
        {
            return;
        }

        m_Denominator = denominator;
        setNumerator(numerator, false);
    }
    public void setValue(int numerator)
    {
        setNumerator(numerator, true);
    }

    private void setNumerator(int numerator, bool animation)
    {
        if (numerator < 0)
        {
            numerator = 0;
        }
        else if (numerator > m_Denominator)
        {
            numerator = (int)m_Denominator;
        }

        // The numerator is first clamped to 0..denominator, so 15 of 10 gives 1.0. Float division
        // makes 3 of 10 give 0.3.
        m_targetSlider = numerator / m_Denominator;
        m_LastSlider = m_Slider.sliderValue;

        if (animation)
        {
            UITweener.Begin<TweenerProgress>(gameObject, 0.3f);
        }
        else
        {
            UITweener.Begin<TweenerProgress>(gameObject, 0.0f);
        }

    }
    private void setSliderPrecentValue(float value)
    {
        // Linear blend: moving from 0.2 toward 0.6, factor 0.5 gives 0.4.
        m_Slider.sliderValue = ((m_targetSlider - m_LastSlider) * value + m_LastSlider);
    }

    override protected void OnUpdate(float factor, bool isFinished)
    {
        if (isFinished)
        {
            setSliderPrecentValue( 1 );
        }
        else
        {
            setSliderPrecentValue( factor );
        }
    }
}
