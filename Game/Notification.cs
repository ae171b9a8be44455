/*
 * Plain data holder pairing a count with a content string.
 */
using UnityEngine;

public class Notification
{
	public int cnt;
	public string content;
}
