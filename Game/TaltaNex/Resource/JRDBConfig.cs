/*
 * Database file names and password constant. JRResourceCopy copies the sdk database onto the
 * resource one.
 */
namespace TaltaNex.Resource
{
	public class JRDBConfig {
		public const string DB_PASS = "DB_PASSWORD_PLACEHOLDER";
		public const string BASE_DB_FILENAME = "base.db";
		public const string RESOURCE_DB_FILENAME = "resource.db";
        public const string SDK_RESOURCE_DB_FILENAME = "sdk_resource.db";

	}
}
