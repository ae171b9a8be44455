/*
 * Static bridge to native platform calls. On Android it binds a Java class once and calls that
 * class's static methods to get the package version code, read an APK file's version, and install
 * an APK. On other platforms these calls fall back to fixed values or do nothing. Each public
 * method runs checkPlatformClass first, so the class is bound before any Android call.
 */
using UnityEngine;

namespace TaltaNex.Resource.thirdSupport
{
	class JRPlatformFunction
	{
        /// <summary>
        /// Assigned only on Android, so it stays null on other platforms, and it is used only under
        /// the same platform check.
        /// </summary>
        private static AndroidJavaClass m_GameInterface;

        private static void checkPlatformClass()
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                if (m_GameInterface == null)
                {
                    m_GameInterface = new AndroidJavaClass("com.obdevia.jalroren.Platform.PlatformFunction");
                }
            }
        }

        public static int GetVersionCode()
        {
            checkPlatformClass();
            if (Application.platform == RuntimePlatform.Android)
            {
                Debug.Log("m_MainActivityClass.CallStatic(\"getPackageVersionCode\")");
                return m_GameInterface.CallStatic<int>("getPackageVersionCode");
            }
            else if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor)
            {
                // The Windows player and editor report a fixed version code of 2, and every other
                // non-Android platform gets -1.
                return 2;
            }
            else
            {
                return -1;
            }
        }

        public static int GetApkVersion(string apkPath)
        {
            checkPlatformClass();
            if (Application.platform == RuntimePlatform.Android)
            {
                checkPlatformClass();
                Debug.Log("m_MainActivityClass.CallStatic(\"getApkVersion\")");
                return m_GameInterface.CallStatic<int>("getApkVersion", apkPath);
            }
            else
            {
                // -1 is returned on every platform other than Android.
                return -1;
            }
        }

        public static void InstallApk(string apkName)
        {
            checkPlatformClass();
            if (Application.platform == RuntimePlatform.Android)
            {
                checkPlatformClass();
                Debug.Log("m_MainActivityClass.CallStatic<>(\"InstallApk\")");
                // On platforms other than Android, this method makes no call.
                m_GameInterface.CallStatic("InstallApk", apkName);
            }
        }
    }
}
