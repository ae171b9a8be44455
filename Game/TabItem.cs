using UnityEngine;

public class TabItem : MonoBehaviour 
{
    private Tab mTab;
	// Use this for initialization
	void Start () 
    {
        //find parent tab ctrl
        mTab = NGUITools.FindInParents<Tab>(gameObject);


        // A missing Tab parent is only logged; a later click then fails on the null mTab.
        if (!mTab)
        {
            print("####ERROR:can not find tab parent tabname = " + gameObject.name);
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnClick()
    {
        mTab.Change(gameObject);
    }
}
