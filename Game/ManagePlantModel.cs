/*
 * Shows one plant model in a UI preview. initPlantModel loads the model for an id in a coroutine,
 * places it 10000 units along x under m_parent and sets up the model's own camera, optionally
 * fitted to a UI area through UIViewport. Unless playIdleOnly is set, Update and playAllAnimation
 * loop idle and attack clips, with doNotPlay as the gate. clearPlantModel tears all of it down and
 * also runs at the start of each load; dragging rotates the model.
 */
using System.Collections;
using System;
using UnityEngine;
using TaltaNex.Resource;
using System.Collections.Generic;
using static BattleConfig;

public class ManagePlantModel : MonoBehaviour
{
	public Transform m_parent;
	public Camera aUICamera;
	public Transform Top_Left;
	public Transform Bottom_Right;
	
	public float cameraDepth = 50f;
	public float cameraFieldOfView = 60f;
	public bool playIdleOnly =false;
	
	private Camera modelCamera;
	private PlantAnimation modelScript;
	private int currentPlantId = 0;
	private GameObject currentPlantModel;
	private bool doNotPlay;
	/// <summary>
	/// Extra 0 to 1 second of idle, picked once per loaded model.
	/// </summary>
	private float randomTime = 0f;
	
	void Update()
	{
		// doNotPlay works as a lock: set before the coroutine starts and cleared at its end, so
		// one cycle runs at a time and the next starts on a later frame.
		if(doNotPlay == false)
		{
			doNotPlay = true;
			StartCoroutine(playAllAnimation());
		}
	}
	
	public void initPlantModel(int plantId)
	{
		initPlantModel(plantId, null);
	}
	
	public void initPlantModel(int plantId, Transform parent)
	{
		// An id equal to the current one returns at once, including 0 when nothing is loaded;
		// clearPlantModel resets it to 0 so the same plant can load again.
		if(currentPlantId == plantId)
			return;
		
		m_parent = parent == null ? transform : parent;
		// Stopping coroutines first keeps an earlier load from finishing after this one and
		// replacing its model.
		StopAllCoroutines();
		currentPlantId = plantId;
		clearPlantModel();
		StartCoroutine(loadPlantModel(plantId));
	}
	
	IEnumerator loadPlantModel(int plantId)
	{
		JRModelLoader loader = new JRModelLoader(plantId);
		yield return StartCoroutine(loader.createGameObject());
		currentPlantModel = loader.getGameObject();
		loader = null;
		
		if(currentPlantModel == null)
		{
			Debug.LogError("initPlantModel->failed");
			yield break;
		}
		
		try
		{
			currentPlantModel.transform.parent = m_parent;
			currentPlantModel.transform.localPosition = Vector3.zero + new Vector3(10000f,0f,0f);
			modelScript = currentPlantModel.GetComponent<PlantAnimation>();
			modelCamera = modelScript.CameraAnchorPoint;
			// The camera leaves the model's hierarchy here, so destroying the model alone would
			// not remove it; clearPlantModel destroys both.
			modelCamera.transform.parent = m_parent;
			// Clearing only depth lets the model draw over what lower-depth cameras already
			// rendered.
			modelCamera.clearFlags = CameraClearFlags.Depth;
			modelCamera.depth = cameraDepth;
			modelCamera.fieldOfView = cameraFieldOfView;
			if(aUICamera != null)
			{
				// UIViewport is added only when a UI camera is given, and takes the area between
				// Top_Left and Bottom_Right as seen by that camera.
				modelCamera.gameObject.AddComponent("UIViewport");
				UIViewport viewportScript = modelCamera.gameObject.GetComponent<UIViewport>();
      			viewportScript.sourceCamera = aUICamera;
				viewportScript.topLeft = Top_Left;		
				viewportScript.bottomRight = Bottom_Right;	
			}
			
			startAnimation();
			
			modelCamera.gameObject.SetActiveRecursively(true);		
		}
		catch(Exception e)
		{
			Debug.LogError(e.Message);
		}
	}
	public void clearPlantModel()
	{
		// Set first so Update won't start a new cycle while the model is being removed.
		doNotPlay = true;
		
		if(currentPlantModel != null)
		{
			StopAllCoroutines();
			stopAnimation();
			if(modelCamera != null)
				Destroy(modelCamera.gameObject);
			Destroy(currentPlantModel);
		}
		modelCamera = null;
		currentPlantModel = null;
		currentPlantId = 0;
	}
	
	public void setModelCameraEnable(bool isEnable)
	{
		if(modelCamera == null)
			return;
		setModelCamera(isEnable, -1f);
	}
	
	/// <summary>
	/// A depth of -1 leaves depth as is; any other value is also kept in cameraDepth, so the next
	/// loaded model uses it.
	/// </summary>
	public void setModelCamera(bool isEnable, float depth)
	{
		if(modelCamera == null)
			return;
		
		modelCamera.enabled = isEnable;
		
		if(depth != -1f)
		{
			cameraDepth = depth;
			modelCamera.depth = cameraDepth;
		}
	}
	
	void OnDrag (Vector2 delta)
	{
		if(currentPlantModel == null)
			return;
		
		// Turns the model about its own y axis by the horizontal drag: 10 units to the right turns
		// it -10 degrees.
		currentPlantModel.transform.Rotate(new Vector3 (0, -delta.x, 0));
  	 }
	
	void startAnimation()
	{
		// Idle-only mode plays idle once and leaves doNotPlay set, so the loop never starts.
		if(playIdleOnly)
		{
			playAnimation(CharacterAnimation.Idel);
		}
		else
		{
			playModelAnimation();
		}			
	}
	
	void playModelAnimation()
	{		
		randomTime = UnityEngine.Random.Range(0f, 1f);
		doNotPlay = false;	
	}

	IEnumerator playAllAnimation()
	{
		float time = playAnimation(CharacterAnimation.Idel);
		// Idle lasts three clip lengths plus the random offset: a 1.2 second clip with offset 0.4
		// waits 4 seconds before the attack.
		yield return new WaitForSeconds(time * 3f + randomTime);
		time = playAnimation(CharacterAnimation.Attack);
		yield return new WaitForSeconds(time);
		doNotPlay = false;
	} 

	/// <summary>
	/// Returns the clip length in seconds for the caller to wait on; with no model it returns 1,
	/// and a state not listed returns 0.
	/// </summary>
	float playAnimation(CharacterAnimation playanimation)
	{
		if(currentPlantModel == null || modelScript == null)
		{
			return 1f;
		}
	 	// Effect objects of every state are switched off before each clip.
	 	deactiveAllObjects();	
		float time = 0f;
	 	switch(playanimation)
	 	{
		case CharacterAnimation.Idel:
		 		
					time = currentPlantModel.animation["idle"].length;
					currentPlantModel.animation.Play("idle");					
		 			break;
		 case CharacterAnimation.Attack:
					time = currentPlantModel.animation["attack"].length;
					currentPlantModel.animation.Play("attack");			
					break;
		 case CharacterAnimation.Defense:
					time = currentPlantModel.animation["defense"].length;
					currentPlantModel.animation.Play("defense");					
					break;
		 case CharacterAnimation.Dead:
					time = currentPlantModel.animation["dead"].length;
					currentPlantModel.animation.Play("dead");					
					break;
		 case CharacterAnimation.Skill:
					time = currentPlantModel.animation["skill"].length;
					currentPlantModel.animation.Play("skill");					
					break;		 					 					 					 		
	 	}	
		
		return time;
	}
	
	void stopAnimation()
	{	
		deactiveAllObjects();		

		currentPlantModel.animation.Stop();	
	}
	
	void deactiveAllObjects()
	{
		if(modelScript == null)
			return;
		
		deactiveObjects(modelScript.Idle_Effect_Objects);
		deactiveObjects(modelScript.Attack_Effect_Objects);
		deactiveObjects(modelScript.Defense_Effect_Objects);
		deactiveObjects(modelScript.Dead_Effect_Objects);
		deactiveObjects(modelScript.Skill_Effect_Objects);			
	}
	
	void activeObjects(GameObject[] objList)
	{
		if(null == objList || 0 == objList.Length)
		{
			return;	
		}
		
		foreach(GameObject obj in objList)
		{
			obj.SetActiveRecursively(true);
		}
	}
	
	void deactiveObjects(GameObject[] objList)
	{
		if(null == objList || 0 == objList.Length)
		{
			return;	
		}
		
		foreach(GameObject obj in objList)
		{
			obj.SetActiveRecursively(false);
		}
	}

}
