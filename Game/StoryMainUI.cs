/*
 * Plays an opening story as seven steps. Each step shows one guide object, then its caption after
 * a delay and the continue button after another. Start hides everything and plays step 0.
 * PlayNextGuide moves currentGuide forward through ChangeGuide, which hides the previous step
 * first; on the last step it shows plant selection and destroys this UI instead. m_guide and the
 * timing arrays are read with the same index, so each needs at least seven entries.
 */
using UnityEngine;
using System.Collections;

public class StoryMainUI : MonoBehaviour {

	private int currentGuide = 0;
	
	public GameObject[] m_guide;
	public float[] m_perAniTime; 
	/// <summary>
	/// Delays in seconds from the start of a step to its caption showing (this array) and to the
	/// continue button showing (the next array).
	/// </summary>
	public float[] m_PerTextAniStartTime;
	public float[] m_PerLabelAppearTime;
	
	public UILabel m_TextAni;						//文字标签
	public UISprite m_TextBg;						//文字背景Sprite
	public UILabel m_NextGuideLabel; 				//下一动画button的文字
	public UISprite m_NextGuideIcon; 				//下一动画button的Icon
	public GameObject m_NextGuideButton;			//下一动画开关
	public LoginSceneManager SceneManager; 		//场景切换脚本
	
	
	/// <summary>
	/// Seven captions, one per step, so currentGuide stays within 0..6 and step 6 is the last.
	/// </summary>
	private string[] m_GuideText = new string[7];
	// Use this for initialization
	void Start () {
		LayerManager.getInstance().addLayer(gameObject);
		SetAllObjActiveFalse();
		
		InitGuideText();
		m_TextAni.text = m_GuideText[currentGuide];
		PlayGuide(m_perAniTime[currentGuide], m_guide[currentGuide], m_PerTextAniStartTime[currentGuide], m_PerLabelAppearTime[currentGuide]);

	}
	
	private void SetAllObjActiveFalse()
	{
		for(int i = 0; i < m_guide.Length; i++)
		{
			m_guide[i].gameObject.SetActiveRecursively(false);
		}
		m_TextAni.gameObject.SetActiveRecursively(false);
		m_TextBg.gameObject.SetActiveRecursively(false);
		m_NextGuideButton.gameObject.SetActiveRecursively(false);
		m_NextGuideIcon.gameObject.SetActiveRecursively(false);
		m_NextGuideLabel.gameObject.SetActiveRecursively(false);
	}

	private void InitGuideText()
	{
		m_GuideText[0] = StringInfo.getString (StringInfo.STR_STORY_1);
		m_GuideText[1] = StringInfo.getString (StringInfo.STR_STORY_2);
		m_GuideText[2] = StringInfo.getString (StringInfo.STR_STORY_3);
		m_GuideText[3] = StringInfo.getString (StringInfo.STR_STORY_4);
		m_GuideText[4] = StringInfo.getString (StringInfo.STR_STORY_5);
		m_GuideText[5] = StringInfo.getString (StringInfo.STR_STORY_6);
		m_GuideText[6] = StringInfo.getString (StringInfo.STR_STORY_7);
	}
	
	// Update is called once per frame
	void Update () {

	
	}
	
	/**
	 * 引导动画播放
	 * 根据传入的动画播放的长度来决定什么时候开启下一动画开关
	 * 根据传入的对应的GameOject引导动画
	 */
	private void PlayGuide(float aniTotleTime, GameObject guide, float textAniStartTime, float labelAppearTime)
	{
		// Both coroutines start together, so both delays are measured from the same moment rather
		// than one after the other. For example, 2 and 5 show the caption at 2 s and the button at
		// 5 s.
		guide.SetActiveRecursively (true);
		StartCoroutine(PlayGuideText(textAniStartTime));
		StartCoroutine(NextGuideLabelAppear(labelAppearTime));
	}
	/**
	 * 切换动画开始
	 * 根据传入的动画张数，计算当前播放到的动画编号
	 * 并停掉上一动画
	 * 开启下一动画
	 */
	private void ChangeGuide(int currentAni)
	{
		// Guards the increment so currentGuide never goes past 6, the last caption index.
		if(currentGuide < 6)
		{
			m_guide[currentAni].gameObject.SetActiveRecursively(false);
			GuideTextDisappear();
			NextGuideLabelDisappear();
			currentGuide ++;
			PlayGuide (m_perAniTime[currentGuide], m_guide[currentGuide], m_PerTextAniStartTime[currentGuide], m_PerLabelAppearTime[currentGuide]);
		}
		else
		{
		}
	}
	/**
	 * 动画字幕播放前的延迟
	 * 当动画开始播放至需要播放文字动画的时候，播放文字动画
	 */
	IEnumerator PlayGuideText(float textAniStartTime)
	{
		yield return new WaitForSeconds(textAniStartTime);
		GuideTextAppear();
		GuideTextAni();
	}
	/**
	 * 文字的出现动画
	 */
	private void GuideTextAni()
	{
	}
	/**
	 * 播放新几个的文字和背景
	 */
	private void GuideTextAppear()
	{
		// The caption is re-read here for the current step, since Start only set it for step 0.
		m_TextAni.text = m_GuideText[currentGuide];
		m_TextBg.gameObject.SetActiveRecursively (true);
		m_TextAni.gameObject.SetActiveRecursively (true);
	}
	/**
	 * 播放文字和背景消失的动画
	 */
	private void GuideTextDisappear()
	{
		m_TextBg.gameObject.SetActiveRecursively(false);
		m_TextAni.gameObject.SetActiveRecursively(false);	
	}
	
	/**
	 * 在一定的延迟后开启播放下一动画的开关，并显示提示文字
	 */
	IEnumerator NextGuideLabelAppear(float labelAppearTime)
	{
		yield return new WaitForSeconds(labelAppearTime);
		m_NextGuideButton.gameObject.SetActiveRecursively(true);
		m_NextGuideIcon.gameObject.SetActiveRecursively(true);
		// On step 6 the button is labelled as starting the game rather than continuing, which
		// matches the final branch of PlayNextGuide.
		if(currentGuide < 6)
		{
			m_NextGuideLabel.text = StringInfo.getString (StringInfo.STR_CONTINUE);
		}
		else
		{
			m_NextGuideLabel.text = StringInfo.getString (StringInfo.STR_BEGIN_GAME);
		}
		m_NextGuideLabel.gameObject.SetActiveRecursively(true);
	}
	/**
	 * 播放下一动画的开关，并将提示的文字消失
	 */
	private void NextGuideLabelDisappear()
	{
		m_NextGuideIcon.gameObject.SetActiveRecursively(false);
		m_NextGuideButton.gameObject.SetActiveRecursively(false);
		m_NextGuideLabel.gameObject.SetActiveRecursively(false);
	}
	/**
	 * 点击进入下一动画按钮的响应事件
	 */
	private void PlayNextGuide()
	{
		if(currentGuide < 6)
		{
			// Passes the current index so that step's object is hidden before currentGuide moves
			// on.
			ChangeGuide(currentGuide); 
		}
		else
		{
			SceneManager.showChoosePlant();
			Destroy(gameObject);
		}
	}
}
