// Part of the engine stand-in: the Java side of the app (device, package, sign-in, billing), answered by method name.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Answers the Java calls of PlatformFunction / JRPlatformFunction by method name. A value comes from the
    /// environment variable GAME_ + the method name without "get" in capitals (getUserId: GAME_USER_ID), else from
    /// the defaults below. Sign-in answers after openLogin as GAME_LOGIN_RESULT says (1 ok, the default; 2 cancel;
    /// 3 fail); billing answers unpaid (3, RECHANGE_FAIL) whatever the settings say: only a test's own Answer call pays.
    /// </summary>
    public class AndroidJavaObject : IDisposable
    {
        static readonly Dictionary<string, Func<object[], object>> answers = new Dictionary<string, Func<object[], object>>();
        static int loginResult;   // 0 waiting until openLogin
        static readonly Dictionary<string, object> defaults = new Dictionary<string, object>
        {
            ["getPayType"] = 1, ["getMoneyType"] = 100,
            ["getPackageVersionCode"] = 5, ["getPackageVersionName"] = "1.0.0.5", ["getPackageName"] = "com.obdevia.plantwar.uc",
            ["isDevBuild"] = true, ["isExistSDCard"] = true,
            ["getPackageUpgradeStatus"] = 1, ["getResStatus"] = 1, ["getResCopyPercent"] = 100f,
            ["getUserId"] = "10004345", ["getUserToken"] = "YOUR_USER_TOKEN", ["getUserSecurityKey"] = "", ["getPlatformType"] = 1,
            ["initTextBitmap"] = false,
            ["getHsman"] = "hsman", ["getHstype"] = "hstype", ["getOsVer"] = "osVer", ["getRamSize"] = 1024,
            ["getIMSI"] = "IMSI", ["getIMEI"] = "IMEI", ["getSMScenter"] = "SMScenter", ["getLac"] = 0, ["getIp"] = "127.0.0.1",
            ["getNetworkType"] = 0, ["getChannelId"] = "Obdevia", ["getAppId"] = "YOUR_APP_ID", ["getServiceProvider"] = "4",
        };

        readonly string className;
        public AndroidJavaObject(string className, params object[] args) { this.className = className; }

        /// <summary>For tests only: answer a method with f (null removes the answer).</summary>
        public static void Answer(string method, Func<object[], object> f)
        {
            if (f == null) answers.Remove(method); else answers[method] = f;
        }

        object Run(string method, object[] args)
        {
            if (answers.TryGetValue(method, out var f)) return f(args);
            switch (method)
            {
                case "getResourcePath":
                    string res = Path.Combine(Application.persistentDataPath, "res") + "/";
                    Directory.CreateDirectory(res);
                    return Setting(method, res);
                // the app package's assets (the program's Assets/ folder) are copied onto the device when missing
                case "getIfNeedCopyRes":
                    return Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Assets")).Any(a => !File.Exists(Path.Combine((string)Run("getResourcePath", null), Path.GetFileName(a))));
                case "copyResource":
                    foreach (string a in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Assets")))
                        File.Copy(a, Path.Combine((string)Run("getResourcePath", null), Path.GetFileName(a)), true);
                    return null;
                case "getScreenWidth": return Screen.width;
                case "getScreenHeight": return Screen.height;
                case "getApkVersion": return File.Exists((string)args[0]) ? Setting("getPackageVersionCode", defaults["getPackageVersionCode"]) : -1;
                case "openLogin": loginResult = (int)Setting("getLoginResult", 1); return null;
                case "getRechargeStatus": return 3;
                case "openLogout": loginResult = 0; return null;
                case "getLoginResult": return loginResult;
                case "currentActivity": return new AndroidJavaObject(method);
                case "GetMarketLogoByte": return null;
            }
            if (defaults.TryGetValue(method, out object d)) return Setting(method, d);
            Debug.Log("Java " + className + "." + method + "(" + string.Join(", ", args ?? new object[0]) + ")");
            return null;
        }
        static object Setting(string method, object fallback)
        {
            string name = method.StartsWith("get") ? method.Substring(3) : method, env = "GAME_";
            for (int i = 0; i < name.Length; i++) env += (i > 0 && char.IsUpper(name[i]) && char.IsLower(name[i - 1]) ? "_" : "") + char.ToUpperInvariant(name[i]);
            string v = Environment.GetEnvironmentVariable(env);
            return v == null ? fallback : Convert.ChangeType(v, fallback.GetType());
        }
        static T As<T>(object v) => v == null ? default(T) : v is T t ? t : (T)Convert.ChangeType(v, typeof(T));

        public void Call(string methodName, params object[] args) => Run(methodName, args);
        public T Call<T>(string methodName, params object[] args) => As<T>(Run(methodName, args));
        public void CallStatic(string methodName, params object[] args) => Run(methodName, args);
        public T CallStatic<T>(string methodName, params object[] args) => As<T>(Run(methodName, args));
        public T GetStatic<T>(string fieldName) => As<T>(Run(fieldName, null));
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
