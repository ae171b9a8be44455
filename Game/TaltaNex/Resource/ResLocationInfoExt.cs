/*
 * Like ResLocationInfo, but its list holds FileVerInfoExt entries, serialized by field index.
 */
using System.Collections.Generic;
using TaltaNex.Communion;
using TaltaNex.Resource;

namespace TaltaNex.Resource
{
    public class ResLocationInfoExt
    {
        [JRCom_Field(fieldIndex = 0)] //default path for all files
        public string commonPath;

        [JRCom_Field(fieldIndex = 1)]
        public List<FileVerInfoExt> fileVerInfo;
    }
}
