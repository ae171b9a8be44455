/*
 * Decides what pops up when the main menu scene starts. The static first-load flag outlives scene
 * reloads, so only the first entry shows the continue-login layer. Later entries, and closing that
 * layer through ContinueLoginClose, go straight to the guide, and then to the notice layer if no
 * guide is running.
 */
using UnityEngine;
using System.Collections.Generic;

public class MainMenuSceneManager : MonoBehaviour 
{
	public static bool m_isFirstLoad = true;
	public List<Camera> cameraList;

	void Start () 
	{
		// Show ContinueLogin
		if( m_isFirstLoad == false){
			// if it is not the first time to go to MainMenu, the ContinueLogin will not be show
			ShowGuide();
			if (!GuideManager.getInstance().IsGuidingState()) {
				ShowNotice ();
			}
		} else {
			m_isFirstLoad = false;
			showContinueLogin();
		}
	}

	private void ShowGuide(){
		// StartGuiding reports whether a guide is starting or already running; for any other state
		// nothing is shown.
		GuideManager.GuideState state = GuideManager.getInstance().StartGuiding();
		if(state == GuideManager.GuideState.BeginGuiding)
		{
			// Guides other than id 1 call AddStepNotShow before showing the guide; both branches
			// then show it with the same cameras.
			if(GuideManager.getInstance().GetGuideId() != 1){
				GuideManager.getInstance().AddStepNotShow();
				GuideManager.getInstance().ShowGuild(cameraList, false);
			}else{
				GuideManager.getInstance().ShowGuild(cameraList, false);
			}
		}else if(state == GuideManager.GuideState.Guiding)
		{
			GuideManager.getInstance().AddStep(cameraList);
		}
	}

	private void ShowNotice(){
		if(NoticeData.getInstance().IsNeedTip()){
			showNotice();
		}
	}

	public void ContinueLoginClose()
	{
		ShowGuide();
		if (!GuideManager.getInstance().IsGuidingState()) {
			ShowNotice ();
		}
	}
	
	private void showContinueLogin(){
		GameObject obj_continueLoginLayer = CommonFunc.CreateGameObjectByPath("Prefab/MainMenuScene/ContinueLoginLayer/UIContinueLoginLayer",
		                                                                        null,new Vector3(0,0,0));
		ContinueLoginLayer continueLoginLayer = obj_continueLoginLayer.GetComponent <ContinueLoginLayer> ();
		continueLoginLayer.SceneManager = this;
	}
	
	private void showNotice(){
		GameObject obj_noticeLayer = CommonFunc.CreateGameObjectByPath("Prefab/MainMenuScene/NoticeLayer/UINoticeLayer",
		                                                                        null,new Vector3(0,0,-2));
	}
}
