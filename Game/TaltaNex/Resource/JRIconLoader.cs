/*
 * Singleton returning resource bytes for a path from the local resource store; on a miss it asks
 * the updater to raise its missing-resource event and returns null.
 */
using UnityEngine;

namespace TaltaNex.Resource
{
	public class JRIconLoader
	{
		private static JRIconLoader m_instance;

		public static JRIconLoader getInstance ()
		{
			if (m_instance == null) {
				m_instance = new JRIconLoader ();
			}
			return m_instance;
		}

		//加载图片数据，路径

		public res_data LoadIcon (string path)
		{
			//加载从数据库中
			res_data resData = JRPersistenceResourceData.getInstance ().getResourceByteFlow (path);
			if (resData == null) {
				JRResourceUpdate.getInstance ().ShowLackResourceTip (path);
			}
			return resData;
		}
	}
}
