/// <summary>
/// Lazily created singleton holding the player's current instance-map selection: group, instance,
/// stage and a mode number. It also holds two flags that ask InstanceSceneManager to open the stage
/// map when it starts. InstanceMap writes the selection, and the scene manager reads and clears the
/// flags.
/// </summary>
public class CurrectInstanceInfo{
	
	bool m_ShowStage;
	bool m_ShowTaskStage;
	cap_instance_group m_InstanceGroupInfo;
	cap_instance m_InstanceInfo;
	cap_instance_stage m_StageInfo;
	int m_Mode;
	
	private static CurrectInstanceInfo m_Instance = null;
	private CurrectInstanceInfo(){
		// Construction goes through the same reset as clearCurrectInstance, so a fresh instance
		// starts with nothing selected and mode 1.
		clearCurrectInstance();
	}
	
	public static CurrectInstanceInfo getInstance(){
		if(m_Instance==null){
			m_Instance = new CurrectInstanceInfo();	
		}
		return m_Instance;
	}
	
	/// <summary>
	/// Clears the stage flag and all three selections, and puts the mode back to 1. ShowTaskStage
	/// is not touched here.
	/// </summary>
	public void clearCurrectInstance(){
		
		m_ShowStage = false;
		m_InstanceGroupInfo=null;
		m_InstanceInfo=null;
		m_StageInfo=null;
		// Mode 1 is the same mode value InstanceMap passes when it queries instances and stages.
		m_Mode = 1;
	}
	
	public bool ShowStage {
		get {
			return this.m_ShowStage;
		}
		set {
			m_ShowStage = value;
		}
	}
	
	public bool ShowTaskStage {
		get {
			return this.m_ShowTaskStage;
		}
		set {
			m_ShowTaskStage = value;
		}
	}
	
	public cap_instance_group InstanceGroupInfo {
		get {
			return this.m_InstanceGroupInfo;
		}
		set {
			m_InstanceGroupInfo = value;
		}
	}
	
	public cap_instance InstanceInfo {
		get {
			return this.m_InstanceInfo;
		}
		set {
			m_InstanceInfo = value;
		}
	}
	
	public cap_instance_stage StageInfo {
		get {
			return this.m_StageInfo;
		}
		set {
			m_StageInfo = value;
		}
	}
	
	public int Mode {
		get {
			return this.m_Mode;
		}
		set {
			m_Mode = value;
		}
	}
}
