/*
 * Loads a plant model by id, places it under a parent with its own camera, and loops through its
 * animation clips so they can be viewed. initPlantModel stops running coroutines, clears the
 * previous model and starts loadPlantModel. That coroutine parents the model and its camera, sets
 * the camera's depth and field of view, can bind a UIViewport, and then starts the animation. The
 * doNotPlay flag is shared by Update, clearPlantModel, startAnimation and playAllAnimation. While
 * the flag is false, Update starts one playAllAnimation cycle and sets it true, and the cycle sets
 * it false again when it ends.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class ManagePlantModelTest : MonoBehaviour
{
    /// <summary>
    /// Applied to the model camera on every load, and setModelCamera writes a new depth back here
    /// so later loads reuse it.
    /// </summary>
    public float cameraDepth = 50;
    public float cameraFieldOfView = 60;
    public Transform m_parent;
    public Camera aUICamera;
    public Transform Top_Left;
    public Transform Bottom_Right;

    public bool playIdleOnly;

    private Camera modelCamera;
    private PlantAnimation modelScript;
    private int currentPlantId = 0;
    private GameObject currentPlantModel;

    /// <summary>
    /// Gate for the showcase loop: false lets the next Update start playAllAnimation and true holds
    /// it. It starts false, so the loop begins on the first frame even before any model is loaded.
    /// </summary>
    private bool doNotPlay = false;

    // Update is called once per frame
    void Update()
    {
        if (!doNotPlay)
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
        // A request for the id already loaded is ignored, and because the cleared id is 0, asking
        // for plant 0 with nothing loaded also returns here.
        if (currentPlantId == plantId)
            return;

        Debug.Log("initPlantModel->plantId=" + plantId);

        m_parent = parent == null ? transform : parent; 

        // Stops any load or animation cycle still running so it cannot touch the model being
        // replaced.
        StopAllCoroutines();
        clearPlantModel();

        // The id is recorded before loading finishes, so while a load is running or after it
        // fails, a repeat request for this id returns early.
        currentPlantId = plantId;

        StartCoroutine(loadPlantModel(plantId));
    }
    IEnumerator loadPlantModel(int plantId)
    {
        TaltaNex.Resource.JRModelLoader loader= new TaltaNex.Resource.JRModelLoader(plantId);

        // Waits for the loader's own coroutine to finish before reading its result.
        yield return StartCoroutine(loader.createGameObject());

        currentPlantModel = loader.getGameObject();

        loader = null;      

        if (currentPlantModel == null)
        {
            Debug.LogError("initPlantModel->failed");
            yield break;
        }
        try
        {
            currentPlantModel.transform.parent = m_parent;
            currentPlantModel.transform.localPosition = new Vector3(0,0,0)+new Vector3(10000,0,0);   //测试代码，去除左右技能cg上遮挡                         

            modelScript = currentPlantModel.GetComponent<PlantAnimation>();
            // If the model has no PlantAnimation, GetComponent gives null and this line throws.
            // The catch below then logs it, leaving the model placed but with no camera setup and
            // no animation.
            modelCamera = modelScript.CameraAnchorPoint;

            // The camera now sits outside the model's hierarchy, so rotating the model does not
            // move it, and clearPlantModel has to destroy it on its own.
            modelCamera.transform.parent = m_parent;
            // Because this camera clears only depth, the model is drawn over whatever lower-depth
            // cameras have already rendered.
            modelCamera.clearFlags = CameraClearFlags.Depth;
            modelCamera.depth = cameraDepth;
            modelCamera.fieldOfView = cameraFieldOfView;

            if (aUICamera != null)
            {
                // A UIViewport is added only when a UI camera is set, and it is pointed at that
                // camera and at the two corner transforms.
                modelCamera.gameObject.AddComponent("UIViewport");
                UIViewport viewportScript = modelCamera.gameObject.GetComponent<UIViewport>();
                viewportScript.sourceCamera = aUICamera;
                viewportScript.topLeft = Top_Left;
                viewportScript.bottomRight = Bottom_Right;
            }

            // 播放动画
            startAnimation();
            modelCamera.gameObject.SetActiveRecursively(true);
        }
        catch (Exception ex)
        {
            Debug.LogError(ex.Message);
        }
    }
    public void clearPlantModel()
    {
        // Holds the showcase loop until startAnimation opens it again for the next model.
        doNotPlay = true;

        if (currentPlantModel != null)
        {
            // Coroutines are stopped here only when a model exists.
            this.StopAllCoroutines();

            // 停止播放动画
            stopAnimation();

            if (modelCamera != null)
                Destroy(modelCamera.gameObject); 
            
            Destroy(currentPlantModel);
        }

        modelCamera = null;
        currentPlantModel = null;
        currentPlantId = 0;
    }

    public void setModelCameraEnable(bool isEnable)
    {
        if (modelCamera == null)
            return;

        // -1 is the value setModelCamera reads as "leave the depth unchanged".
        setModelCamera(isEnable, -1);
    }
    public void setModelCamera(bool isEnable, float depth)
    {
        if (modelCamera == null)
            return;

        modelCamera.enabled = isEnable;

        // For example, setModelCamera(true, 80) enables the camera and sets both its depth and
        // cameraDepth to 80, while a depth of -1 changes neither.
        if (depth != -1)
        {
            cameraDepth = depth;
            modelCamera.depth = cameraDepth;
        }
    }

    private void OnDrag(Vector2 delta)
    {
        if (currentPlantModel == null)
            return;

        // Turns the model about its local Y axis by the horizontal drag, so a delta.x of 10
        // rotates it by -10 degrees.
        currentPlantModel.transform.Rotate(new Vector3(0, -delta.x, 0));
    }

    private void startAnimation()
    {
        // In idle-only mode the idle clip plays once and the loop stays closed. Otherwise the flag
        // is cleared so the next Update starts the full cycle.
        if (playIdleOnly)
        {
            playAnimation(BattleConfig.CharacterAnimation.Idel);
        }
        else
        {
            playModelAnimation();
        }
    }
    private void playModelAnimation()
    {
        doNotPlay = false;
    }
    /// <summary>
    /// Plays idle, attack, skill, defense and dead in turn, waiting each clip's length plus one
    /// second, so a 2.5 s attack holds for 3.5 s. At the end it reopens the gate so Update starts
    /// the cycle again.
    /// </summary>
    IEnumerator playAllAnimation()
    {
        // 待机
        float time = playAnimation(BattleConfig.CharacterAnimation.Idel);
        yield return new WaitForSeconds(time + 1);

        // 攻击
        time = playAnimation(BattleConfig.CharacterAnimation.Attack);
        yield return new WaitForSeconds(time + 1);

        // 技能
        time = playAnimation(BattleConfig.CharacterAnimation.Skill);
        yield return new WaitForSeconds(time + 1);

        // 防御
        time = playAnimation(BattleConfig.CharacterAnimation.Defense);
        yield return new WaitForSeconds(time + 1);

        // 死亡
        time = playAnimation(BattleConfig.CharacterAnimation.Dead);
        yield return new WaitForSeconds(time + 1);

        doNotPlay = false;
    }
    private float playAnimation(BattleConfig.CharacterAnimation playanimation)
    {
        // Returning 1 when there is no model makes each step of the cycle wait 2 seconds.
        if (currentPlantModel == null || modelScript == null)
            return 1;

        // Effect objects for every state are switched off before a new clip starts.
        deactiveAllObjects();

        // Any value outside the five cases returns 0.
        float duration = 0;

        switch (playanimation)
        {
            case BattleConfig.CharacterAnimation.Idel:
                {
                    duration = currentPlantModel.animation["idle"].length;
                    currentPlantModel.animation.Play("idle");
                }break;
            case BattleConfig.CharacterAnimation.Attack:    
                {
                    duration = currentPlantModel.animation["attack"].length;
                    currentPlantModel.animation.Play("attack");
                }break;
            case BattleConfig.CharacterAnimation.Defense:
                {
                    duration = currentPlantModel.animation["defense"].length;
                    currentPlantModel.animation.Play("defense");
                }break;
            case BattleConfig.CharacterAnimation.Dead:
                {
                    duration = currentPlantModel.animation["dead"].length;
                    currentPlantModel.animation.Play("dead");
                }break;
            case BattleConfig.CharacterAnimation.Skill:
                {
                    duration = currentPlantModel.animation["skill"].length;
                    currentPlantModel.animation.Play("skill");
                }break;
        }

        return duration;
    }

    private void stopAnimation()
    {
        deactiveAllObjects();
        currentPlantModel.animation.Stop();
    }
    private void deactiveAllObjects()
    {
        if (modelScript == null)
            return;

        deactiveObjects(modelScript.Idle_Effect_Objects);
        deactiveObjects(modelScript.Attack_Effect_Objects);
        deactiveObjects(modelScript.Defense_Effect_Objects);
        deactiveObjects(modelScript.Dead_Effect_Objects);
        deactiveObjects(modelScript.Skill_Effect_Objects);
    }
    void activeObjects(GameObject[] objList)
    {
        if (objList != null && objList.Length > 0)
        {
            foreach (GameObject obj in objList)
                obj.SetActiveRecursively(true);
        }
    }
    void deactiveObjects(GameObject[] objList)
    {
        // Null or empty arrays are skipped, and each entry is deactivated together with its
        // children.
        if (objList != null && objList.Length > 0)
        {
            foreach (GameObject obj in objList)
                obj.SetActiveRecursively(false);
        }
    }
}
