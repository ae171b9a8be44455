/*
 * Keeps an estimate of server time in whole seconds. It starts from the device's UTC Unix time,
 * can be set from a server value in milliseconds, and FixedUpdate adds elapsed real seconds to it.
 * getInstance returns the live component and creates the game logic object when none exists.
 */
using UnityEngine;

public class SynchroTimer : MonoBehaviour {
	
	private static SynchroTimer m_Instance = null;

	private long m_CurrectServerTime;
	private float m_TempTimer;
	
	private void Awake()
	{
		m_Instance = this;
		resetTimerToSystemTime();
		m_TempTimer = 0;
	}
	
	private void OnDestroy()
	{
		m_Instance = null;
	}
	
	public static SynchroTimer getInstance()
	{
		if (m_Instance == null) {
			GameObject gameObj = CommonFunc.CreateGameLogic();
			m_Instance = gameObj.GetComponent<SynchroTimer>();
        }
		
		return m_Instance;
	}
	
	/**
	 * 从系统时间中获取服务器时间
	 * */
	private void resetTimerToSystemTime()
	{
		System.DateTime startTime = new System.DateTime(1970, 1, 1);   
        System.DateTime newTime = System.DateTime.UtcNow;
		System.TimeSpan ts = new System.TimeSpan(newTime.Ticks - startTime.Ticks);   
        m_CurrectServerTime = (long)ts.TotalSeconds;
	}
	
	private void OnDestory()
	{
		m_Instance = null;
	}
	
	/**
	 * 设置服务器时间（毫秒）
	 * */
	public void setCurrectServerTime(long time)
	{
		m_CurrectServerTime = time/1000;
	}
	
	public long getCurrectServerTime()
	{
		return m_CurrectServerTime;
	}
	
	/**
	 * 调节计时器的误差
	 * 实际操作是使用系统时间计算
	 * */ 
	private void FixedUpdate()
	{
		// Whole seconds since the last step. m_TempTimer is truncated to a whole second, so
		// fractions carry into the next count: at 3.7 after a stored 2, it adds 1 and stores 3.
		int interval = (int)(Time.realtimeSinceStartup - m_TempTimer);
		if(interval >= 1)
		{
			m_TempTimer = (long)Time.realtimeSinceStartup;
			m_CurrectServerTime +=  interval;
		}
	
	}
}
