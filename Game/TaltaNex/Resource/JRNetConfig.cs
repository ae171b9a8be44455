/*
 * Result codes and resource-server settings shared by the update code and its network manager.
 */
namespace TaltaNex.Resource
{
	public class JRNetConfig {		
		public const int ERROR_CODE_SUCCESS = 0;
		/// <summary>
		/// The same value as the literal 99 that ResourceUpdateNetworkManager handles as an expired
		/// session.
		/// </summary>
		public const int ERROR_CODE_TOKEN_EXPIRE = 99;
		
		//Resource   update server info
		public const string RESOURCE_SERVER_DEV = "res-dev.example";
		public const short  RESOURCE_SERVER_PORT_DEV = 6667;
		public const string RESOURCE_SERVER_RELEASE = "res-release.example";
		public const short  RESOURCE_SERVER_PORT_RELEASE = 6020;
		/// <summary>
		/// Key for the resource server in the manager's connection map, and the tag JRApkUpdate
		/// sends its query to.
		/// </summary>
		public const int RESOURCE_SERVER_TAG = 100;
		public const int RESOURCE_SERVER_ID = 100;

		//The result code for resource update or APK Update.
		public const int RES_UPDATE_SUC = 0;
		public const int RES_UPDATE_RES_SERVER_ERROR = 1;
		public const int RES_UPDATE_NO_NEED_UPDATE = 2;
		public const int RES_UPDATE_RES_SEND_ERROR = 3;
		public const int RES_UPDATE_RES_ERROR = 4;
		public const int RES_UPDATE_RELOGIN = 5;

		/// <summary>
		/// The APK codes reuse the values of the RES codes, and RES_UPDATE_RELOGIN (5) is also
		/// passed to the APK end handler.
		/// </summary>
		public const int APK_UPDATE_SUC = 0;
		public const int APK_UPDATE_SERVER_ERROR = 1;
		public const int APK_UPDATE_NO_NEED_UPDATE = 2;
		public const int APK_UPDATE_SEND_ERROR = 3;
		public const int APK_UPDATE_ERROR = 4;

	}
}
