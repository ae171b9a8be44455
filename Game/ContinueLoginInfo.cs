/*
 * Holds the login-reward content panel and the login-day label.
 */
using UnityEngine;

public class ContinueLoginInfo : MonoBehaviour
{
    public GameObject m_goContentPanel;
    public  UILabel m_loginDays;
}
