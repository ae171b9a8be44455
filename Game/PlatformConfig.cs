/*
 * Constants for the native bridge: the two Java class names PlatformFunction loads, and the
 * integer status codes its Java calls return. Each status group uses 0 for still waiting.
 */
using UnityEngine;

public class PlatformConfig
{
    public const string GAME_INTERFACE_NAME = "com.obdevia.jrgamelib.Platform.PlatformFunction";
    public const string SDK_INTERFACE_NAME = "sdk.com.android.jni.JavaToCInterface";

    public const int UPGRADE_WAITING = 0;
    public const int UPGRADE_NOUPGRADE = 1;
    public const int UPGRADE_QUIT = 2;

    public const int LOGIN_WAITING = 0;
    public const int LOGIN_SUCCESS = 1;
    public const int LOGIN_CANCEL = 2;
    public const int LOGIN_FAIL = 3;

    public const int RES_WAITING = 0;
    public const int RES_SUCCESS = 1;
    public const int RES_FAIL = 2;

    /// <summary>
    /// Off Android, getRechargeStatus returns RECHANGE_SUCCESS without calling Java.
    /// </summary>
    public const int RECHANGE_WAITING = 0;
    public const int RECHANGE_SUCCESS = 1;
    public const int RECHANGE_CANCEL = 2;
    public const int RECHANGE_FAIL = 3;
}
