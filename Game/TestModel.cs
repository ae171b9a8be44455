/*
 * Sets resource paths, choosing the user-config path by whether the player runs on Android. The
 * left and right handlers read the input text as a plant id, step it down or up by one, write the
 * new id back and ask the model manager to load it.
 */
using UnityEngine;
using TaltaNex.Resource;

public class TestModel : MonoBehaviour
{
    public UIInput inputScriptTest;
    public ManagePlantModelTest plantModelManager;
 
    // Use this for initialization
    void Start()
    {  
        GlobalConfig.getInstance().setExtendResPath("c:/PlantWarRes/");
        if (Application.platform == RuntimePlatform.Android)
        {
            JRUserSetConfig.SetExtendResPath("/sdcard/");
        }
        else
        {
            JRUserSetConfig.SetExtendResPath("c:/PlantWarRes/");
        }
    }

    void OnLeftClicked(GameObject go)
    {
        string textStr = inputScriptTest.text;
        // int.Parse throws on text that is not a whole number.
        int plantId = int.Parse(textStr);

        // For example, the text "5" becomes "4" and plant 4 is requested.
        inputScriptTest.text = (plantId - 1).ToString();
        plantModelManager.initPlantModel(plantId - 1);
    }

    void OnRightClicked(GameObject go)
    {
        string textStr = inputScriptTest.text;
        int plantId = int.Parse(textStr);

        inputScriptTest.text = (plantId + 1).ToString();
        plantModelManager.initPlantModel(plantId + 1);
    }
}
