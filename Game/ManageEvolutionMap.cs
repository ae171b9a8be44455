using UnityEngine;

/// <summary>
/// Manage evolution map.
/// </summary>
public class ManageEvolutionMap : MonoBehaviour {

	/// <summary>
	/// Title text of the evolution map.
	/// </summary>
	public UILabel UILabel_evoMapTitle;
	
	/// <summary>
	/// Transform derived from dragging panel.
	/// </summary>
	public Transform parentTransform;
	
	/// <summary>
	/// Prefab for single plant cell.
	/// </summary>
	public GameObject plantCellPrefab;
	
	/// <summary>
	/// Prefab for arrow.
	/// </summary>
	public GameObject arrowPrefab;
	
	/// <summary>
	/// List for evolution map.
	/// </summary>
	System.Collections.Generic.List<evolution_roadmap> map;
	
	/// <summary>
	/// Current plant id.
	/// </summary>
	int currentPlantId;
	
	//for single cell 
	float origin_x = -200f;
	float origin_y = 100f;
	float offset_y = 20f;
	float lineSpacing_y = 200f;
	
	// Use this for initialization
	void Start () {
		UILabel_evoMapTitle.text = StringInfo.getString(StringInfo.STR_EVO_MAP_TITLE);
		
		hideSelf();
	}

	/// <summary>
	/// Inits the evolution map.
	/// </summary>
	/// <param name='plantId'>
	/// Plant identifier.
	/// </param>
	public void initEvolutionMap(int plantId)
	{
		// currentPlantId starts at zero, so a plant id of zero would show an empty, never-built
		// map.
		if(plantId == currentPlantId)
		{
			showSelf();
			
			return;
		}
		
		CommonFunc.DestroyAllChild(parentTransform);
		
		currentPlantId = plantId;
		
		map = PersistenceGameData.getInstance().getPlantEvalRoadmap(plantId);
		
		// Runs to map.Count inclusive: the last cell is the placeholder, and its arrow is
		// destroyed in initCell.
		for(int i=0; i <= map.Count; i++)
		{
			GameObject child = CommonFunc.CreateGameObject(parentTransform.gameObject, plantCellPrefab);
			child.transform.localScale = plantCellPrefab.transform.localScale;
			
			GameObject arrow = CommonFunc.CreateGameObject(parentTransform.gameObject, arrowPrefab);
			arrow.transform.localScale = arrowPrefab.transform.localScale;
			
			//first layout
			float x_vec = 0f, y_vec = 0f;
			
			//first arrow layout
			float a_x_vec = 0f, a_y_vec = 0f;
			
			//row num
			int row_num = i%3;
			
			//line num
			int line_num = i/3;
			
			// odd or even
			bool oddLine = (line_num % 2 == 0);
			
			//first layout and arrow layout
			if(row_num == 0)
			{
				if(oddLine)
				{
					x_vec = origin_x;
					y_vec = origin_y - line_num * lineSpacing_y;
				}
				else
				{
					x_vec = -origin_x;
					// The row's third cell in reversed lines sits lower by two offsets, giving the
					// row a slope; e.g. line 1 is at y = 100 - 200 - 40 = -140.
					y_vec = origin_y - line_num * lineSpacing_y - offset_y * 2f;
				}
				
				// The arrow sits halfway between this cell and the middle cell.
				a_x_vec = oddLine ? origin_x/2f : -origin_x/2f;
				a_y_vec = y_vec;
				
				//arrow layout
				UISprite sprite = arrow.GetComponentInChildren<UISprite>();
				// The 180 component rotates the arrow to point left on reversed lines.
				sprite.transform.localRotation = oddLine ? Quaternion.identity : new Quaternion(0f, 180f, 0f, 0f);
			}
			else if(row_num == 1)
			{
				x_vec = 0f;
				y_vec = origin_y - line_num * lineSpacing_y - offset_y;
				
				a_y_vec = y_vec;
				a_x_vec = oddLine ? -origin_x/2f : origin_x/2f;
				
				//arrow layout
				UISprite sprite = arrow.GetComponentInChildren<UISprite>();
				sprite.transform.localRotation = oddLine ? Quaternion.identity : new Quaternion(0f, 180f, 0f, 0f);
			}
			else if(row_num == 2)
			{
				if(oddLine)
				{
					x_vec = -origin_x;
					y_vec = origin_y - line_num * lineSpacing_y - offset_y * 2f;
				}
				else
				{
					x_vec = origin_x;
					y_vec = origin_y - line_num * lineSpacing_y;
				}
				
				a_x_vec = x_vec;
				// The third cell's arrow points down into the next line, halfway between the
				// lines.
				a_y_vec = y_vec - lineSpacing_y/2f;
				
				//arrow layout
				UISprite sprite = arrow.GetComponentInChildren<UISprite>();
				sprite.transform.Rotate(new Vector3(0, 0, 270));
				
				UILabel levelLabel = arrow.GetComponentInChildren<UILabel>();
				// The level label is shifted off the rotated arrow so it stays readable.
				levelLabel.transform.localPosition =levelLabel.transform.localPosition + new Vector3(40f, -30f, 0f);
			}
			
			child.transform.localPosition = new Vector3(x_vec, y_vec, 0);
			arrow.transform.localPosition = new Vector3(a_x_vec, a_y_vec, 0);
			
			initCell(i, child, arrow);
		}
		
		showSelf();
	}
	
	/// <summary>
	/// Initializes cell.
	/// </summary>
	void initCell(int index, GameObject plantCell, GameObject arrow)
	{
		//单元格默认都是遍历的出现顺序，没有增加排序字段赋值
		
		if(index == map.Count)
		{
			//最后一个单元格不需要箭头，处理一下
			UILabel ToBe = plantCell.transform.FindChild("ToBe").GetComponent<UILabel>();
			ToBe.text = StringInfo.getString(StringInfo.STR_TOBE);
			
			GameObject.Destroy(arrow);
			
			return;
		}
		
		evolution_roadmap curPlant = map[index];
		
		UILabel plantName = plantCell.transform.FindChild("PlantName").GetComponent<UILabel>();
		plantName.text = curPlant.plant_name;
		
		PlantIcon plantIcon = plantCell.GetComponentInChildren<PlantIcon>();
		plantIcon.SetIconById(Globe.ICON_TYPE.ICON_TYPE_CHARACTER, curPlant.plant_icon);
		
		UILabel level = arrow.GetComponentInChildren<UILabel>();
		// A minimum level of zero leaves the arrow's label as the prefab has it.
		if(curPlant.min_plant_level != 0)
		{
			level.text = "LV."+curPlant.min_plant_level;
		}
	}
	
	/// <summary>
	/// Shows the self.
	/// </summary>
	public void showSelf()
	{
		// Scrolls the panel back to its start each time the map is opened.
		parentTransform.GetComponent<UIDraggablePanel>().ResetPosition();
		
		gameObject.SetActiveRecursively(true);
	}
	
	/// <summary>
	/// Hides the self.
	/// </summary>
	public void hideSelf()
	{
		gameObject.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// Raises the exit clicked event.
	/// </summary>
	void OnExitClicked()
	{
		hideSelf();
	}
}
