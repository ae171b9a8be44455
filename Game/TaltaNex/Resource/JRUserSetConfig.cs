/*
 * Process-wide static settings for the update system: the hot-update resource path, terminal info,
 * a package name and a build flag, each with a plain setter and getter. Values persist until
 * overwritten. Before any setter runs, the strings are empty, the flag is false and the terminal
 * info is a default TerminalInfo.
 */
using TaltaNex.Resource;

/**
 * 用户自定义的配置
 */
namespace TaltaNex.Resource
{
    //-------------------------------------------------------------
	public class JRUserSetConfig
    {
        private static string m_resPath = "";                   // asset包中的更新资源目录
        /// <summary>
        /// Created in the field initializer, so GetTerminalInfo returns an object even before
        /// SetTerminalInfo is called, unless a caller stores null.
        /// </summary>
        private static TerminalInfo m_TerminalInfo = new TerminalInfo();//终端信息
        private static string m_PackageName = "";               // asset包中的更新资源目录
        private static bool m_isDevBuild = false;               // 是否外网环境	

        // 设置热更新资源路径
        public static void SetExtendResPath(string resPath)
        {
            m_resPath = resPath;
        }

        // 获取热更新资源路径
        public static string GetExtendResPath()
        {
            return m_resPath;
        }

        public static void SetTerminalInfo(TerminalInfo terminalInfo)
        {
            m_TerminalInfo = terminalInfo;
        }
        public static TerminalInfo GetTerminalInfo()
        {
            return m_TerminalInfo;
        }
        // 设置asset包中的更新资源目录
        public static void SetPackageName(string packageName)
        {
            m_PackageName = packageName;
        }

        // 获取asset包中的更新资源目录
        public static string GetPackageName()
        {
            return m_PackageName;
        }

        // 设置是否外网环境
        public static void SetDevBuild(bool isDevBuild)
        {
            m_isDevBuild = isDevBuild;
        }

        // 是否外网环境
        public static bool GetDevBuild()
        {
            return m_isDevBuild;
        }
    }
}
