using System.Collections;
using UnityEngine;

namespace TaltaNex.Resource
{
	/// <summary>
	/// Makes the model of an id (plant, npc, battle ground or skill) from its prefab under Prefab/Character.
	/// getGameObject gives null until createGameObject has run, or when no prefab loads.
	/// </summary>
	public class JRModelLoader
	{
		private const string MODEL_PREFAB_FOLDER = "Prefab/Character/";

		private int m_id;
		private GameObject m_gameObject;

		public JRModelLoader (int id)
		{
			m_id = id;
		}

		public IEnumerator createGameObject ()
		{
			Object prefab = Resources.Load (MODEL_PREFAB_FOLDER + m_id);
			if (prefab != null) {
				m_gameObject = (GameObject)Object.Instantiate (prefab);
			}
			yield break;
		}

		public GameObject getGameObject ()
		{
			return m_gameObject;
		}
	}
}
