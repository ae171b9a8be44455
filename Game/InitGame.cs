/*
 * Drives the opening screen by keeping the start button hidden until the resource check or the
 * full update reports completion through DoResSuc, then starting platform login through the scene
 * manager when the button is clicked. A static flag limits the check to the first load in the
 * process, so later loads show the button at once.
 */
using UnityEngine;
using TaltaNex.Communion;
public class InitGame : MonoBehaviour {

	/// <summary>
	/// Static, so it keeps its value when the scene reloads, and every later InitGame skips the
	/// check.
	/// </summary>
	private static bool m_IsFirstLoad = true;
	public UIButtonMessage UI_StartGameBtn;
	
	public LoginSceneManager sceneManager;
	
	void LogoEnd(UITweener tw)
	{
		if(!ResourceUpdateManager.getInstance().updateLackAll)
		{
			checkRes();
		}
		else
		{
			// Cleared before the full update starts, so a later call here goes through checkRes
			// instead of repeating the full update.
			ResourceUpdateManager.getInstance().updateLackAll = false;
			ResourceUpdateManager.getInstance().UpdateLackAll();
			ResourceUpdateManager.getInstance().SetResEndDelegate(DoResSuc);
		}
	}

	// Use this for initialization
	void Start () 
	{
		SoundPlayer.getInstance().playBgMusicById(1001);
		UI_StartGameBtn.gameObject.SetActiveRecursively(false);	
		LayerManager.getInstance().addLayer(this.gameObject);
	}
	
	private void checkRes()
	{
		if(m_IsFirstLoad)
		{
			m_IsFirstLoad = false;
			ResourceUpdateManager.getInstance().checkRes();
			ResourceUpdateManager.getInstance().SetResEndDelegate(DoResSuc);
		}
		else
		{
			Debug.Log("skip check res");
			UI_StartGameBtn.gameObject.SetActiveRecursively(true);
		}
	}
	
	void OnDestroy()
	{
		LayerManager.removeLayer(this.gameObject);
	}
	
	public void showLoginBtn()
	{
		UI_StartGameBtn.gameObject.SetActiveRecursively(true);
	}
	
	void DoResSuc()
	{
		HideResProgressAndShowLogin();
	}
	
	void HideResProgressAndShowLogin()
	{
		UI_StartGameBtn.gameObject.SetActiveRecursively(true);
	}
	
	
	void onLoginClicked()
	{
		// Raises the main menu's first-load flag before login begins.
		MainMenuSceneManager.m_isFirstLoad = true;
		sceneManager.showPlatformLogin();
	}
	
	private void DestroyCloud(GameObject item)
	{
		Destroy(item);
	}
}
