/*
 * Holds the full Android class path used for platform method calls.
 */
using UnityEngine;

namespace TaltaNex.Resource
{
    internal class JRPlatformConfig
    {
        /// <summary>  
        /// 方法的完整路径（安卓） 
        /// </summary>  
        public const string APK_CODE_PATH = "com.obdevia.jalroren.Platform.PlatformFunction";  
    }
}
