/*
 * Serializable pair of a numeric key id and a key name.
 */
using UnityEngine;
using TaltaNex.Language;

namespace TaltaNex.Language
{
	[System.Serializable]
	public class JRLang_LangKey
	{
		public int keyId;
		public string keyName;
	}
}
