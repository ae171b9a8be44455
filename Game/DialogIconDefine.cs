/*
 * Holds an icon id and a count for one icon shown by DialogIcon.
 */
using UnityEngine;

public class DialogIconDefine
{
	public int IconId;
	public int Number;
}
