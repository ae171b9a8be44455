/*
 * Fills a merge preview that shows a source and a destination entry side by side. SetInfo sets
 * each side's name label, character icon and numeric value. It finds those widgets by fixed child
 * paths under SrcPlantHead and DstPlantHead.
 */
using UnityEngine;

public class SetMergeUI : MonoBehaviour 
{
	public GameObject mSrcItem;
	public GameObject mDstItem;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
    public void SetInfo(string srcName,string dstName,int srcItemId,int dstItemId,string srcValue, string dstValue)
	{
		SetSrcItemName(srcName);
		SetDstItemName(dstName);

        // Each lookup needs the named child to exist and to carry the component, or the chained
        // call fails.
        PlantIcon srcIcon = gameObject.transform.FindChild("SrcPlantHead/Texture").gameObject.GetComponent<PlantIcon>();
        srcIcon.SetIconById(Globe.ICON_TYPE.ICON_TYPE_CHARACTER, srcItemId);
        PlantIcon dstIcon = gameObject.transform.FindChild("DstPlantHead/Texture").gameObject.GetComponent<PlantIcon>();
        dstIcon.SetIconById(Globe.ICON_TYPE.ICON_TYPE_CHARACTER, dstItemId);

		AtlasNum srcAtlasNum = gameObject.transform.FindChild("SrcPlantHead/Value").gameObject.GetComponent<AtlasNum>();
		srcAtlasNum.SetValue(srcValue);
		AtlasNum dstAtlasNum = gameObject.transform.FindChild("DstPlantHead/Value").gameObject.GetComponent<AtlasNum>();
		dstAtlasNum.SetValue(dstValue);
	}

	void SetSrcItemName(string srcName)
	{
		UILabel lableName = gameObject.transform.FindChild("SrcPlantHead/Label").gameObject.GetComponent<UILabel>();
		lableName.text = srcName;
	}

	void SetDstItemName(string dstName)
	{
		UILabel lableName = gameObject.transform.FindChild("DstPlantHead/Label").gameObject.GetComponent<UILabel>();
		lableName.text = dstName;
	}
}
