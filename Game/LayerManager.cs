/*
 * Keeps three stacks of UI layer objects (normal, special and top). Each push moves the layer to a
 * new height in world space, renumbers its camera depths into that stack's band, and turns off the
 * UICamera components of the layer it now covers. Normal depths run 11 to 80, special 82 to 90,
 * and top from 91 upward. A removal re-enables the new last layer and resets that stack's counter
 * from its cameras. One instance is shared through getInstance, and normal or special layers can't
 * be added while any top layer is open.
 */
using System.Collections.Generic;
using UnityEngine;
using System;


public class LayerManager : MonoBehaviour 
{	
	/// <summary>
	/// Sorts cameras by ascending depth; the difference is truncated to int, so depths 12 and 15
	/// give -3 and 12 comes first.
	/// </summary>
	public class CameraDepthComparer : IComparer<Camera>
	{
		public int Compare(Camera x, Camera y)
		{
			return (int)(x.depth - y.depth);
		}
	}

	private static LayerManager m_Instance = null;
	/// <summary>
	/// Each list is a stack whose last entry keeps its UI input enabled; removal matches entries by
	/// reference.
	/// </summary>
	private List<GameObject> m_ManagerLayerList;
	private List<GameObject> m_SpecialManagerLayerList;
	private List<GameObject> m_TopLayerList;
	
	/// <summary>
	/// Last depth handed out in each band; the next renumbered camera gets this plus one until the
	/// band's cap, after which cameras share the cap.
	/// </summary>
	private int m_NormalCameraDepth = 0;
	private int m_SpecialCameraDepth = 0;
	private int m_TopCameraDepth = 0;
	
	/// <summary>
	/// Normal depths are capped at Min_Top_Camera; special depths start above Min_Special_Camera
	/// and are capped at Min_Top_Special_Camera, which is also where top depths start.
	/// </summary>
	private static int Min_Normal_Camera = 10;
	private static int Min_Top_Camera = 80;
	
	private static int Min_Special_Camera = 81;
	private static int Min_Top_Special_Camera = 90;
	
	/// <summary>
	/// Shared by all three stacks: each add raises y by 5 and removals never lower it, so every
	/// added layer gets its own height until SetLayerPosToOrig resets it.
	/// </summary>
	private Vector3 m_LayerPos;
	void  Awake()
	{
		m_Instance = this;
		m_ManagerLayerList = new List<GameObject>();
		m_SpecialManagerLayerList = new List<GameObject>();
		m_TopLayerList = new List<GameObject>();
		m_NormalCameraDepth = Min_Normal_Camera;
		m_SpecialCameraDepth = Min_Special_Camera;
		m_TopCameraDepth = Min_Top_Special_Camera;
		m_LayerPos = new Vector3(10000f, 10f, 0f);
		
	}
	
	public void SetLayerPosToOrig()
	{
		m_LayerPos = new Vector3(10000f, 10f, 0f);	
	}
	
	/// <summary>
	/// With the lists and m_Instance dropped, getInstance will search for or create a manager with
	/// empty stacks.
	/// </summary>
	void OnDestroy()
	{
		m_ManagerLayerList.Clear();
		m_ManagerLayerList = null;
		m_SpecialManagerLayerList.Clear();
		m_SpecialManagerLayerList = null;
		m_TopLayerList.Clear();
		m_TopLayerList = null;
		m_Instance = null;
	}

	/// <summary>
	/// AddComponent runs Awake at once, which sets m_Instance; the GetComponent line covers an
	/// object named LayerManager that already existed.
	/// </summary>
	public static LayerManager getInstance()
	{
		if(null == m_Instance)
		{
			GameObject go = GameObject.Find("LayerManager");
			if(null == go)
			{
				Debug.Log("LayerManager not found,create one");
				go = new GameObject();
				go.AddComponent<LayerManager>();
				go.name = "LayerManager";
				go.transform.localScale = new Vector3(1f,1f,1f);
			}
			m_Instance = go.GetComponent<LayerManager>();
		}		
		return m_Instance;
	}
		
	/// <summary>
	/// True only when layerObj is the last normal layer; an empty stack gives false, and the
	/// special and top stacks are not checked.
	/// </summary>
	public bool IsLastExist(GameObject layerObj)
	{
		if(m_ManagerLayerList.Count < 1)
		{
			return false;	
		}
		
		if(m_ManagerLayerList[m_ManagerLayerList.Count - 1] == layerObj)
		{
			return true;	
		}
		else
		{
			return false;	
		}
	}
	public void addLayer(GameObject layerObj)
	{
		if(m_TopLayerList.Count > 0)
			throw (new Exception("top layer not empty, can't add new layer"));
		
		if(m_ManagerLayerList.Count > 0)
		{
			//禁用最后的Camera
			setUICameraEnable(m_ManagerLayerList[m_ManagerLayerList.Count - 1], false);
		}
		
		m_ManagerLayerList.Add(layerObj);

		
		m_LayerPos.y += 5f;
		layerObj.transform.position = m_LayerPos;

		List<Camera> aList = new List<Camera>();
		Camera[] aCameraArray = layerObj.GetComponentsInChildren<Camera>();
		foreach(Camera a in aCameraArray)
		{
			aList.Add(a);	
		}
		// Cameras are renumbered in depth order so their relative stacking survives, and only
		// those above 10 change: with the counter at 10, depths 5, 20 and 30 become 5, 11 and 12.
		aList.Sort(new CameraDepthComparer());
		for(int i = 0; i < aList.Count ; i++)
		{
			if(aList[i].depth > Min_Normal_Camera)
			{
				if(m_NormalCameraDepth < Min_Top_Camera)		
				{
					m_NormalCameraDepth ++;
				}
				aList[i].depth = m_NormalCameraDepth;
			}

		}
	}
	
	public void addSpecialLayer(GameObject layerObj)
	{
		if(m_TopLayerList.Count > 0)
			throw (new Exception("top layer not empty, can't add new layer"));
		
		if(m_SpecialManagerLayerList.Count > 0)
		{
			//禁用最后的Camera
			setUICameraEnable(m_SpecialManagerLayerList[m_SpecialManagerLayerList.Count - 1], false);
		}
		
		m_SpecialManagerLayerList.Add(layerObj);

		
		m_LayerPos.y += 5f;
		layerObj.transform.position = m_LayerPos;

		List<Camera> aList = new List<Camera>();
		Camera[] aCameraArray = layerObj.GetComponentsInChildren<Camera>();
		foreach(Camera a in aCameraArray)
		{
			aList.Add(a);	
		}
		// Same scheme in the special band: only cameras above 81 change, taking 82, 83 and so on
		// up to 90.
		aList.Sort(new CameraDepthComparer());
		for(int i = 0; i < aList.Count ; i++)
		{
			if(aList[i].depth > Min_Special_Camera)
			{
				if(m_SpecialCameraDepth < Min_Top_Special_Camera)		
				{
					m_SpecialCameraDepth ++;
				}
				aList[i].depth = m_SpecialCameraDepth;
			}

		}
	}
	
	/// <summary>
	/// Neither checks the top stack nor changes camera depths. It only lifts the normal counter to
	/// the highest depth seen, clamped to 10..80, so later addLayer calls stack above: a camera at
	/// 45 with the counter at 12 sets 45, and one at 95 sets 80.
	/// </summary>
	public void addLayerWithoutChangeDepth(GameObject layerObj)
	{
		if(m_ManagerLayerList.Count > 0)
		{
			//禁用最后的Camera
			setUICameraEnable(m_ManagerLayerList[m_ManagerLayerList.Count - 1], false);
		}
		
		m_ManagerLayerList.Add(layerObj);
		
		m_LayerPos.y += 5f;
		layerObj.transform.position = m_LayerPos;
		
		Camera[] aCameraArray = layerObj.GetComponentsInChildren<Camera>();
		foreach(Camera a in aCameraArray)
		{
			if(m_NormalCameraDepth < a.depth)	
			{	
				m_NormalCameraDepth = (int)a.depth;	
				
				if(m_NormalCameraDepth < Min_Normal_Camera)
				{
					m_NormalCameraDepth = Min_Normal_Camera;
				}
				
				if(m_NormalCameraDepth > Min_Top_Camera)
				{
					m_NormalCameraDepth = Min_Top_Camera;
				}
			}
		}		
	}
	
	
	/// <summary>
	/// Disables input on the current normal layer as well as the previous top layer, so only the
	/// new top layer keeps it.
	/// </summary>
	public void addTopLayer(GameObject layerObj)
	{
		if(m_ManagerLayerList.Count > 0)
		{
			//禁用最后的Camera
			setUICameraEnable(m_ManagerLayerList[m_ManagerLayerList.Count - 1], false);
		}
		
		if(m_TopLayerList.Count > 0)
		{
			//禁用最后的Camera
			setUICameraEnable(m_TopLayerList[m_TopLayerList.Count - 1], false);
		}
		
		m_TopLayerList.Add(layerObj);
		
		m_LayerPos.y += 5f;
		layerObj.transform.position = m_LayerPos;

		List<Camera> aList = new List<Camera>();
		Camera[] aCameraArray = layerObj.GetComponentsInChildren<Camera>();
		foreach(Camera a in aCameraArray)
		{
			aList.Add(a);	
		}
		aList.Sort(new CameraDepthComparer());
		// Every camera is renumbered, whatever its depth; the counter increments while 100 or
		// less, so depths go 91, 92, and stop at 101.
		for(int i = 0; i < aList.Count ; i++)
		{
			if(m_TopCameraDepth <= 100)
			{
				m_TopCameraDepth ++;
			}
			aList[i].depth = m_TopCameraDepth;
		}
	}
	
	/// <summary>
	/// Uses m_Instance rather than getInstance, so these never create a manager and do nothing once
	/// OnDestroy has cleared it.
	/// </summary>
	public static void removeLayer(GameObject layerObj)
	{	
		if(null != m_Instance)
			m_Instance.doRemoveLayer(layerObj);
	}
	
	public static void removeTopLayer(GameObject layerObj)
	{
		if(null != m_Instance)
			m_Instance.doRemoveTopLayer(layerObj);	
	}
	
	public static void removeSpecialLayer(GameObject layerObj)
	{
		if(null != m_Instance)
			m_Instance.doRemoveSpecialLayer(layerObj);	
	}
	
	private void doRemoveLayer(GameObject layerObj)
	{
		// Works for any position in the stack; whatever is now last is re-enabled either way.
		m_ManagerLayerList.Remove(layerObj);
			
		if(m_ManagerLayerList.Count > 0)
		{
			//启用最后的Camera
			GameObject a = m_ManagerLayerList[m_ManagerLayerList.Count - 1];
			setUICameraEnable(a, true);

			List<Camera> aList = new List<Camera>();
			if(null != a)
			{
				Camera[] aCameraArray = a.GetComponentsInChildren<Camera>();
				foreach(Camera aa in aCameraArray)
				{
					aList.Add(aa);	
				}
			}
			aList.Sort(new CameraDepthComparer());
			
			if(aList.Count > 0)
			{
				// After the sort the last camera is the deepest, so the counter resumes above the
				// revealed layer, clamped to 10..80.
				m_NormalCameraDepth = (int)aList[aList.Count - 1].depth;
				
				if(m_NormalCameraDepth < Min_Normal_Camera)
				{
					m_NormalCameraDepth = Min_Normal_Camera;
				}
				
				if(m_NormalCameraDepth > Min_Top_Camera)
				{
					m_NormalCameraDepth = Min_Top_Camera;
				}
			}
		}
		else
		{
			//clerar layer
			clearLayer();
		}
	}
	
	private void doRemoveTopLayer(GameObject layerObj)
	{
		m_TopLayerList.Remove(layerObj);
			
		if(m_TopLayerList.Count > 0)
		{
			//启用最后的Camera
			GameObject a = m_TopLayerList[m_TopLayerList.Count - 1];
			setUICameraEnable(a, true);


			List<Camera> aList = new List<Camera>();
			Camera[] aCameraArray = a.GetComponentsInChildren<Camera>();
			foreach(Camera aa in aCameraArray)
			{
				aList.Add(aa);	
			}
			aList.Sort(new CameraDepthComparer());
			
			if(aList.Count > 0)
			{
				// The top counter resumes from the revealed layer's deepest camera, with no clamp.
				m_TopCameraDepth = (int)aList[aList.Count - 1].depth;
			}

		}
		else
		{
			//clerar layer
			clearTopLayer();
		}			
	}
	
	private void doRemoveSpecialLayer(GameObject layerObj)
	{
		m_SpecialManagerLayerList.Remove(layerObj);
			
		if(m_SpecialManagerLayerList.Count > 0)
		{
			//启用最后的Camera
			GameObject a = m_SpecialManagerLayerList[m_SpecialManagerLayerList.Count - 1];
			setUICameraEnable(a, true);


			List<Camera> aList = new List<Camera>();
			Camera[] aCameraArray = a.GetComponentsInChildren<Camera>();
			foreach(Camera aa in aCameraArray)
			{
				aList.Add(aa);	
			}
			aList.Sort(new CameraDepthComparer());
			if(aList.Count > 0)
			{
				m_SpecialCameraDepth = (int)aList[aList.Count - 1].depth;
			}

		}
		else
		{
			//clerar layer
			clearSpecialLayer();
		}			
	}
	
	private void clearSpecialLayer()
	{
		m_SpecialManagerLayerList.Clear();	
		m_SpecialCameraDepth = Min_Special_Camera;
	}
	
	/// <summary>
	/// Resetting to 10 lets the next addLayer start again at 11.
	/// </summary>
	private void clearLayer()
	{
		m_ManagerLayerList.Clear();	
		m_NormalCameraDepth = Min_Normal_Camera;
	}
	
	/// <summary>
	/// Besides resetting the top counter to 90, re-enables the last normal layer that addTopLayer
	/// disabled.
	/// </summary>
	private void clearTopLayer()
	{
		m_TopLayerList.Clear();	
		m_TopCameraDepth = Min_Top_Special_Camera;			
		
		if(m_ManagerLayerList.Count > 0)
		{
			//启用最后的Camera
			GameObject a = m_ManagerLayerList[m_ManagerLayerList.Count - 1];
			setUICameraEnable(a, true);

		}
	}
	
	/// <summary>
	/// Touches only UICamera components anywhere under obj, not Camera components; a null obj is
	/// ignored.
	/// </summary>
	private void setUICameraEnable(GameObject obj, bool enable)
	{
		if(null != obj)
		{
			UICamera[] aUICameraArray = obj.GetComponentsInChildren<UICamera>();
			foreach(UICamera a in aUICameraArray)
			{
				a.enabled = enable;
			}
		}
	}
}
