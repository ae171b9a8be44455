/*
 * Holds the task record index ManageTaskList stores in each list cell.
 */
using UnityEngine;

public class CellIndex : MonoBehaviour {

	public int m_index;
}
