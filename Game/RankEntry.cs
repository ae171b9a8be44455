/*
 * Ranking entry screen: Start plays background music id 1006 and registers this GameObject with
 * LayerManager. Each of four click handlers loads the same Rank prefab from Resources,
 * instantiates it, adds it with addLayerWithoutChangeDepth and calls initRank with its own
 * RankType (POWER, HERO, LEVEL, BATTLE), while the exit handler loads MainMenuScene.
 */
using UnityEngine;

public class RankEntry : MonoBehaviour {

	/// <summary>
	/// Keeps only the most recently opened Rank instance, since every handler overwrites it.
	/// </summary>
	private GameObject rank;

	public RankEntry()
	{

	}

	// Use this for initialization
	void Start () {
		SoundPlayer.getInstance().playBgMusicById(1006);
		LayerManager.getInstance ().addLayer (this.gameObject);
	}

	// Update is called once per frame
	void Update () {
	}

	private void OnExitClicked(GameObject go) {
		CommonFunc.LoadNewLevel("MainMenuScene");
	}

    private void OnPowerClicked(GameObject go) {
        // Resources.Load returns null when nothing exists at this path, and the check below then
        // skips opening anything.
        GameObject res = (GameObject)Resources.Load("Prefab/RankLayer/Rank");
		if(res != null) {
            this.rank = (GameObject)GameObject.Instantiate(res);
			LayerManager.getInstance().addLayerWithoutChangeDepth(this.rank);
            // The Rank component must be on the prefab's root object, or GetComponent returns null
            // here.
            this.rank.GetComponent<Rank>().initRank(Rank.RankType.POWER);
		}
	}

	private void OnHeroClicked(GameObject go) {
        GameObject res = (GameObject)Resources.Load("Prefab/RankLayer/Rank");
        if (res != null)
        {
            this.rank = (GameObject)GameObject.Instantiate(res);
            LayerManager.getInstance().addLayerWithoutChangeDepth(this.rank);
            this.rank.GetComponent<Rank>().initRank(Rank.RankType.HERO);
        }
	}

	private void OnLevelClicked(GameObject go) {
        GameObject res = (GameObject)Resources.Load("Prefab/RankLayer/Rank");
        if (res != null)
        {
            this.rank = (GameObject)GameObject.Instantiate(res);
            LayerManager.getInstance().addLayerWithoutChangeDepth(this.rank);
            this.rank.GetComponent<Rank>().initRank(Rank.RankType.LEVEL);
        }
	}

	private void OnBattleClicked(GameObject go) {
        GameObject res = (GameObject)Resources.Load("Prefab/RankLayer/Rank");
        if (res != null)
        {
            this.rank = (GameObject)GameObject.Instantiate(res);
            LayerManager.getInstance().addLayerWithoutChangeDepth(this.rank);
            this.rank.GetComponent<Rank>().initRank(Rank.RankType.BATTLE);
        }
	}
}
