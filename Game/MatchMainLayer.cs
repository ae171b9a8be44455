/*
 * Runs the match menu: Start plays the background music, registers the layer and guide cameras,
 * and opens the PvP list layer at once when the static return flag is set.
 */
using System.Collections.Generic;
using UnityEngine;

public class MatchMainLayer : MonoBehaviour
{
	public List<Camera> m_cameraList;

    /// <summary>
    /// MatchLayer.Start sets this true and its Close sets it false; being static, it keeps its
    /// value across scene loads.
    /// </summary>
    public static bool mIsPvpReturn = false;
    public static void SetPvpReturnState(bool isPvpReturn){
        mIsPvpReturn = isPvpReturn;
    }

	void Start(){
        SoundPlayer.getInstance().playBgMusicById(1006);
        LayerManager.getInstance().addLayer(gameObject);
		GuideManager.getInstance().AddStep(m_cameraList);

        if (mIsPvpReturn == true) {
            OnSoloItem(null);
        }
	}

	void OnDestroy(){
		LayerManager.removeLayer(gameObject);
	}

	void OnSoloItem(GameObject item) {
		CommonFunc.CreateGameObjectByPath("Prefab/MatchLayer/MatchLayer", null, new Vector3(10000, 0,-2));
	}

	void OnTeamItem( GameObject item )
	{
	}

	void OnSocietiesItem( GameObject item )
	{
	}

	void Close()
	{
        CommonFunc.LoadNewLevel("MainMenuScene");
	}
}
