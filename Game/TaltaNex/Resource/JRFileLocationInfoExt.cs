using TaltaNex.Communion;

namespace TaltaNex.Resource
{
    /// <summary>
    /// 资源文件list
    /// </summary>
    public class JRFileLocationInfoExt
    {
        /// <summary>
        /// 唯一包标识
        /// </summary>
        [JRCom_Field(fieldIndex = 1)]
        public string identify;
        /// <summary>
        /// 修改版本号
        /// </summary>
        [JRCom_Field(fieldIndex = 2)]
        public int modVer;
        /// <summary>
        /// 文件下载URL
        /// </summary>
        [JRCom_Field(fieldIndex = 3)]
        public string fileUrl;
        /// <summary>
        /// 文件大小
        /// </summary>
        [JRCom_Field(fieldIndex = 4)]
        public int fileSize;
        /// <summary>
        /// 文件更新策略
        /// </summary>
        [JRCom_Field(fieldIndex = 5)]
        public int updatePolicy;
        /// <summary>
        /// 更新提示
        /// </summary>
        [JRCom_Field(fieldIndex = 6)]
        public string updateTitle;
        /// <summary>
        /// 文件下载提示
        /// </summary>
        [JRCom_Field(fieldIndex = 7)]
        public string updateTip;
        /// <summary>
        /// 文件别名
        /// </summary>
        [JRCom_Field(fieldIndex = 8)]
        public string fileAlias;
        /// <summary>
        /// 预留字段1
        /// </summary>
        [JRCom_Field(fieldIndex = 9)]
        public string Reserved1;
        /// <summary>
        /// 预留字段2
        /// </summary>
        [JRCom_Field(fieldIndex = 10)]
        public string Reserved2;
    }
}
