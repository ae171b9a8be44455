/*
 * Holds the single tutorial-guide state: the current guide id, its step, the active dialog id and
 * line, and the cameras used for click-through raycasts. SetGuideId queues a guide, and
 * IsShowGuiding starts it at step 1. ShowGuild then looks up the rows for that guide id and step
 * and shows a highlight step, the team guide, a dialog, or a highlight paired with a dialog.
 * AddStep advances the step and shows it, or ends the guide when no rows remain. NextDialog walks
 * dialog lines and advances the step after the last line of a standalone dialog. EndGuid records
 * the finished id and clears the guiding flag, step and id.
 */
using UnityEngine;

public class GuideManager {

    private static GuideManager instance;//实例
    private bool m_isGuiding = false;//是否正在引导中
    private int m_guildId = 0;//引导id
    private int m_lastGuideId = 0;//上一次引导id
    private int m_Step = 1;//引导id的步骤
    private int mDialogId = 0;
    /// <summary>
    /// mDialogId 0 means no dialog is active; mDialogStep is the 1-based line within it.
    /// </summary>
    private int mDialogStep = 1;

    private System.Collections.Generic.List<Camera> m_cameraList;

    /// <summary>
    /// True when the current step has exactly one row; NextDialog uses it to decide whether
    /// finishing a dialog should advance the guide step itself.
    /// </summary>
    private bool mCurrentSingle = true;

    public enum GuideState
    {
        Guiding = 0,
        BeginGuiding = 1,
        NotGuiding = 2,
    }

    public static GuideManager getInstance()
    {
        if (instance == null)
        {
            instance = new GuideManager();
        }
        return instance;
    }
	
	/// <summary>
	/// Returns true while a dialog line is showing or no dialog is active, and false once the
	/// dialog has run out or guiding is off.
	/// </summary>
	public bool NextDialog()
	{
        if (m_isGuiding)
        {
			if(mDialogId == 0)
				return true;
			mDialogStep ++;
			const_guide_dialog  dialInfo = PersistenceGameData.getInstance().getDialogInfoByDialogId(mDialogId, mDialogStep);
			if(dialInfo == null)
			{
				 dialInfo = PersistenceGameData.getInstance().getDialogInfoByDialogId(mDialogId, mDialogStep - 1);

				if(dialInfo != null && (dialInfo.isNewScene == 1))
				{
					CommonFunc.LoadNewLevel("MainMenuScene");
				}
				else
				{
					mDialogId = 0;
					GuideDialogManager.getInstance().HideGuideDialog();
					if(mCurrentSingle)
						AddStep(m_cameraList);
				}

               return false;
			}
			ShowDetailDialog(dialInfo.npc_id, dialInfo.npc_pos, dialInfo.content);
            return true;
        }
        // When guiding is off, any leftover guide panels are hidden.
        HideGuild();
        return false;
	}
    /// <summary>
    /// 引导中
    /// </summary>
    /// <returns>是否引导中</returns>
    public bool IsGuidingState()
    {
        return m_isGuiding;
    }


	private void ShowDetailDialog(int npcId, int npcPos, string content)
	{
		GuideDialogManager.getInstance().HideGuideDialog();
		GuideDialogManager.getInstance().ShowGuideDialog(npcId, npcPos, content);

	}

	private void ShowDialog(int dialogId, bool isShowGuide)
	{
		if(!isShowGuide)
		{
			GuideStepManager.getInstance().DestroyGuideStep();
		}
		const_guide_dialog  dialInfo = PersistenceGameData.getInstance().getDialogInfoByDialogId(dialogId, 1);
		if(dialInfo != null)
		{
			mDialogStep = 1;
			mDialogId = dialInfo.dialog_id;
			ShowDetailDialog(dialInfo.npc_id, dialInfo.npc_pos, dialInfo.content);

		}
		else{
			Debug.Log("db data error can not find dialogId"+ dialogId+ "info");
		}
	}

	/// <summary>
	/// Always replaces the previous highlight and passes the stored cameras on for the overlay's
	/// click raycasts.
	/// </summary>
	private void ShowGuildStep(string rect, string tipContent, int dialogDirection)
	{
		GuideStepManager.getInstance().DestroyGuideStep();
		GuideStepManager.getInstance().ShowGuideStep(rect, tipContent, m_cameraList, dialogDirection);
	}

    public void ShowGuild(System.Collections.Generic.List<Camera> cameraList, bool isDialogBg)
    {
		// For any guide other than id 1, showing step 1 with isDialogBg loads the dialog scene and
		// returns; that scene's UIGuideDialogBg calls ShowGuild again with isDialogBg false, which
		// passes this check.
		if(m_guildId != 1 && m_Step ==1 && isDialogBg)
		{
			CommonFunc.LoadNewLevel("GuideDialogScene");
			return;
		}

        // A null list becomes an empty one, so the overlay's raycast loop simply does nothing.
        if(cameraList != null)
        {
            m_cameraList = cameraList;
        }
        else
        {
            m_cameraList = new System.Collections.Generic.List<Camera>();
        }
        System.Collections.Generic.List<const_guide> guides = PersistenceGameData.getInstance().getGuildByGuildIdAndStep(m_guildId, m_Step);

        // method 1 is a highlight step looked up by methodId, 2 is the team guide, any other value
        // is a dialog id; zero rows means the guide has no such step and it ends.
        if (guides.Count > 0)
        {
            if (guides.Count == 1)
            {
                mCurrentSingle = true;
                if (guides[0].method == 1)
                {
                    const_guide_step  stepInfo = PersistenceGameData.getInstance().getGuideStepInfoByGuideStepId(guides[0].methodId);
                    //show tip
                    ShowGuildStep(stepInfo.rect, stepInfo.tipContent, stepInfo.direction);
                }
                else if(guides[0].method == 2)
				{
					//ShowTeamGuide
					TeamGuideManager.getInstance().ShowTeamGuide();
				}
				else{
                    //show dialog
                    ShowDialog(guides[0].methodId, false);
                }

            }
            else if (guides.Count == 2)
            {
                // Two rows must be one highlight (method 1) and one dialog (method 0) in either
                // order, and both are shown together; any other pair, or three or more rows, is
                // only logged.
                mCurrentSingle = false;
                if (guides[0].method == 1)
                {
                    if (guides[1].method == 0)
                    {
                        const_guide_step stepInfo = PersistenceGameData.getInstance().getGuideStepInfoByGuideStepId(guides[0].methodId);
                        //show tip
                        ShowGuildStep(stepInfo.rect, stepInfo.tipContent, stepInfo.direction);

                        ShowDialog(guides[1].methodId, true);
                    }
                    else
                    {
                        Debug.LogError("error in here");
                    }
                }
                else if (guides[1].method == 1)
                {
                    if (guides[0].method == 0)
                    {
                        const_guide_step stepInfo = PersistenceGameData.getInstance().getGuideStepInfoByGuideStepId(guides[1].methodId);
                        //show tip
                        ShowGuildStep(stepInfo.rect, stepInfo.tipContent, stepInfo.direction);
                        ShowDialog(guides[0].methodId, true);

                    }
                    else
                    {
                        Debug.LogError("error in here 1");
                    }
                }
            }
            else
            {
                Debug.LogError("step too much");
            }
            
        }
        else
        {
            EndGuid();
        }
    }


    /// <summary>
    /// Hides the guide panels without changing any guide state.
    /// </summary>
    public void HideGuild()
    {
		GuideDialogManager.getInstance().HideGuideDialog();
		GuideStepManager.getInstance().DestroyGuideStep();
    }


    /// <summary>
    /// m_lastGuideId keeps the finished id so GetGuideNewestId still reports progress after
    /// GuildOver zeroes m_guildId.
    /// </summary>
    public void EndGuid()
    {
        if(m_isGuiding)
        {
            if(m_guildId != 0)
            {
                m_lastGuideId = m_guildId;
            }
            HideGuild();
        }
        GuildOver();

    }

    /// <summary>
    /// Advances the step like AddStep but shows nothing; returns true when the guide ended or
    /// wasn't running, and false when rows exist for the new step.
    /// </summary>
    public bool AddStepNotShow()
    {
        if (m_isGuiding)
        {
            m_Step = m_Step + 1;
            System.Collections.Generic.List<const_guide> guides = PersistenceGameData.getInstance().getGuildByGuildIdAndStep(m_guildId, m_Step);
            if (guides.Count > 0)
            {
                return false;
            }
            else
            {
                EndGuid();
                return true;
            }
        }
        else
        {
            return true;
        }
    }

    public bool AddStep()
    {
		return AddStep (m_cameraList);
    }

	/// <summary>
	/// The given list replaces the stored cameras before the lookup, even when it is null; the
	/// return value has the same meaning as in AddStepNotShow.
	/// </summary>
	public bool AddStep(System.Collections.Generic.List<Camera> cameraList)
	{
		if (m_isGuiding)
		{
			m_cameraList = cameraList;
			m_Step = m_Step + 1;
			System.Collections.Generic.List<const_guide> guides = PersistenceGameData.getInstance().getGuildByGuildIdAndStep(m_guildId, m_Step);
			if (guides.Count > 0)
			{
				ShowGuild(cameraList, false);
				return false;
			}
			else
			{
                EndGuid();
                return true;
			}
		}
		else
		{
			return true;
		}
	}

    /// <summary>
    /// The step is left at 0 here; BeginGuid sets it back to 1 when the next guide starts.
    /// </summary>
    private void GuildOver()
    {
        m_isGuiding = false;
        m_Step = 0;
        m_guildId = 0;
    }
    

    private void BeginGuid()
    {
        m_Step = 1;
        m_isGuiding = true;
    }
    
    /// <summary>
    /// 获取引导ID
    /// </summary>
    public int GetGuideId()
    {
        return m_guildId;
    }

    /// <summary>
    /// 下一步是否结束
    /// </summary>
    public bool NextStepIsOver()
    {
        // A local copy of the next step number leaves the field unchanged, so this only peeks:
        // true when the next step has no rows or guiding is off.
        if (m_isGuiding)
        {
            int m_Step = this.m_Step + 1; 
            System.Collections.Generic.List<const_guide> guides = PersistenceGameData.getInstance().getGuildByGuildIdAndStep(m_guildId, m_Step);
            if (guides.Count <= 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        else
        {
            return true;
        }
    }

    /// <summary>
    /// 设置引导ID
    /// </summary>
    /// <param name="guideId">引导ID</param>
    public void SetGuideId(int guideId)
    {
        UnityEngine.Debug.Log("#######################SetGuideId =" + guideId);
        m_guildId = guideId;
    }

    /// <summary>
    /// 设置上一次引导ID
    /// </summary>
    /// <param name="guideId">引导ID</param>
    public void SetLastGuideId(int guideId)
    {
        UnityEngine.Debug.Log("#######################SetLastGuideId =" + guideId);
        m_lastGuideId = guideId;
    }
    
    /// <summary>
    /// 开始引导
    /// </summary>
    /// <returns>开始引导成功</returns>
    public bool IsShowGuiding()
    {
        // Only a fresh start (BeginGuiding) shows the first step, with isDialogBg true so guides
        // other than 1 go through the dialog scene; already guiding or no queued id returns false.
        GuideState state = getInstance().StartGuiding();
        if(state == GuideState.BeginGuiding)
        {
            ShowGuild(null,true);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Returns the larger of the last and current guide ids; for example, last 4 and current 0
    /// after a guide has ended gives 4.
    /// </summary>
    public int GetGuideNewestId()
    {
        if(m_lastGuideId < m_guildId)
        {
            return m_guildId;
        }
        else
        {
            return m_lastGuideId;
        }

    }

    /// <summary>
    /// 设置引导状态
    /// </summary>
    /// <returns></returns>
    public GuideState StartGuiding()
    {
        // A guide id of 0 means nothing is queued, so guiding can't begin.
        if (!m_isGuiding)
        {
            if(m_guildId != 0)
            {
                BeginGuid();
                return GuideState.BeginGuiding;
            }
            else
            {
                return GuideState.NotGuiding;
            }
            
        }
        else
        {
            return GuideState.Guiding;
        }
    }

}
