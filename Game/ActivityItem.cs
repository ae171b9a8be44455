/*
 * Holds the display state of one activity entry: its name, icon, progress label, formatted date
 * range, description, prize list and four button captions. Callers fill it through one of the two
 * SetActivityItem overloads. These format text with NGUI color tags and turn millisecond
 * timestamps into local month/day hour:minute strings through GetDate and GetXXFormat.
 * SetButtonText fills the captions from localized strings, separately from the data.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class ActivityItem : MonoBehaviour
{
	public int m_activityId;
	public byte m_bizType;
	public UILabel m_activityName;
	public UITexture m_activityIcon;
	public GameObject m_enable;
	public GameObject m_notGet;
	public GameObject m_get;
	public GameObject m_doing;
	public UILabel m_activityProcess;
	public string m_activityDate;
	public string m_activityDesc;
    public List<PrizeInfo> m_prizeInfoList;

    public UILabel m_doingButtonText;
    public UILabel m_enableButtonText;
    public UILabel m_getButtonText;
    public UILabel m_notGetButtonText;

    public void SetButtonText()
    {
        m_doingButtonText.text = StringInfo.getString(StringInfo.STR_ACTIVITY_DOING);
        m_enableButtonText.text = StringInfo.getString(StringInfo.STR_ACTIVITY_NOT_COMPLETE);
        m_getButtonText.text = StringInfo.getString(StringInfo.STR_ACTIVITY_TAKE);
        m_notGetButtonText.text = StringInfo.getString(StringInfo.STR_ACTIVITY_NOT_TAKE);
    }
    public void InitPrizeInfoList()
    {
        m_prizeInfoList = new List<PrizeInfo>();
    }
    
    /// <summary>
    /// Progress shows as a bracketed fraction: for currentProcess 3 and targetNum 10 the label
    /// reads [3/10], with the brackets and slash tinted white by the [FFFFFF]...[-] tags.
    /// </summary>
    public void SetActivityItem(string name, int currentProcess, int targetNum, long beginTime, long endTime, string desc, List<PrizeInfo> list, int id, byte type, int iconId)
	{
		m_activityName.text = name;
		m_activityProcess.text = "[FFFFFF][[-]" + currentProcess.ToString() + "[FFFFFF]/" + targetNum.ToString() + "][-]";
		m_activityDate = GetDate(beginTime) + "[FFFFFF] " + StringInfo.getString(StringInfo.STR_MIDDLE) + " [-]" + GetDate(endTime);
		m_activityDesc = desc;
		m_prizeInfoList = list;
        m_activityId = id;
        m_bizType = type;
        ResourceLoader.getInstance().getIconById(iconId, m_activityIcon);
    }
    
    /// <summary>
    /// Works like the other overload, but leaves m_activityProcess untouched and puts no spaces
    /// around the middle separator.
    /// </summary>
    public void SetActivityItem(string name, long beginTime, long endTime, string desc, List<PrizeInfo> list, int id, byte type, int iconId)
    {
        m_activityName.text = name;
        m_activityDate = GetDate(beginTime) + "[FFFFFF]" + StringInfo.getString(StringInfo.STR_MIDDLE) + "[-]" + GetDate(endTime);
        m_activityDesc = desc;
        m_prizeInfoList = list;
        m_activityId = id;
        m_bizType = type;
        ResourceLoader.getInstance().getIconById(iconId, m_activityIcon);
    }

    private string GetXXFormat(long data)
    {
        // Zero-pads values below 10 to two digits, so 7 becomes 07 and 12 stays 12.
        if (data >= 10)
        {
            return "" + data;
        }
        else
        {
            return "0" + data;
        }
    }

    private string GetDate(long time)
    {
        DateTime dt = new DateTime(1970, 1, 1);
        long lTime = dt.Ticks;
        // time is read as milliseconds since the 1970 epoch built above, at 10,000 ticks per
        // millisecond; 90,000 ms adds 900,000,000 ticks, which is 00:01:30 on the epoch day.
        DateTime dtNew = new DateTime(lTime + time * 10000);
        // The value built from ticks has unspecified kind, which ToLocalTime treats as UTC, so the
        // result is shifted into the device's time zone.
        dtNew = dtNew.ToLocalTime();
        string date = "" + GetXXFormat(dtNew.Month) + "/" + GetXXFormat(dtNew.Day) + " " + GetXXFormat(dtNew.Hour) + ":" + GetXXFormat(dtNew.Minute);
        return date;
    }
}
