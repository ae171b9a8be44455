/*
 * Static helpers for resource updating. InitNetWork registers the resource-update server once per
 * process, picks a development or release host and port from the build flag, and then connects to
 * it by tag. CreateResourceUpdateLogic returns the scene object named ResourceUpdateLogic,
 * creating it from a prefab when none exists.
 */
using UnityEngine;
using TaltaNex;
using TaltaNex.Resource;

namespace TaltaNex.Resource.Common
{
    class JRCommonFunc : MonoBehaviour
    {

        /// <summary>
        /// Set on the first InitNetWork call and never cleared here, so later calls neither add the
        /// server again nor reconnect.
        /// </summary>
        private static bool m_isResNetworkInit = false;

        public static void InitNetWork()
        {
            if (!m_isResNetworkInit)
            {
                m_isResNetworkInit = true;
                if (JRUserSetConfig.GetDevBuild())
                {

                    ResourceUpdateNetworkManager.getInstance().addServer(JRNetConfig.RESOURCE_SERVER_TAG, JRNetConfig.RESOURCE_SERVER_ID, "dev.resupdate.example", 6667, false);
                }
                else
                {
                    ResourceUpdateNetworkManager.getInstance().addServer(JRNetConfig.RESOURCE_SERVER_TAG, JRNetConfig.RESOURCE_SERVER_ID, "download.resupdate.example", 6020, false);
                }
                ResourceUpdateNetworkManager.getInstance().connectServer(JRNetConfig.RESOURCE_SERVER_TAG);
            }
        }

        //创建通用资源更新管理器
        public static GameObject CreateResourceUpdateLogic()
        {
            // The object is looked up by name, so the rename after instantiation is what lets
            // later calls reuse it instead of creating another clone.
            GameObject resourceUpdateLogic = GameObject.Find("ResourceUpdateLogic");
            if (resourceUpdateLogic == null)
            {
                Debug.Log("ResourceUpdateLogic not found,create one");
                resourceUpdateLogic = (GameObject)Instantiate(Resources.Load("Prefab/Common/ResourceUpdate/ResourceUpdateLogic"));
                resourceUpdateLogic.name = "ResourceUpdateLogic";
                resourceUpdateLogic.transform.localScale = new Vector3(1, 1, 1);
            }
            return resourceUpdateLogic;
        }
    }
}
