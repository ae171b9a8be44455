using TaltaNex.Communion;

namespace TaltaNex.Resource
{
    /// <summary>
    /// Device report object whose fields carry JRCom_Field indexes 0 through 15, each used once;
    /// JRFileLocationInfoExt numbers from 1, so copying fields between the two needs new indexes.
    /// screenWidth, screenHeight, ramSize and Lac are short, so values above 32767 do not fit, and
    /// networkType is a byte from 0 to 255. reserved2 keeps its reserved name while holding the fan
    /// type.
    /// </summary>
    public class TerminalInfo
    {
        /// <summary>
        /// 硬件制造商
        /// </summary>
        [JRCom_Field (fieldIndex = 0)]
        public string
            hsman;
        /// <summary>
        /// 硬件型号
        /// </summary>
        [JRCom_Field (fieldIndex = 1)]
        public string hstype;
        /// <summary>
        /// 操作系统版本
        /// </summary>
        [JRCom_Field (fieldIndex = 2)]
        public string
            osVer;
        /// <summary>
        /// 屏幕宽度
        /// </summary>
        [JRCom_Field (fieldIndex = 3)]
        public short
            screenWidth;
        /// <summary>
        /// 屏幕高度
        /// </summary>
        [JRCom_Field (fieldIndex = 4)]
        public short
            screenHeight;
        /// <summary>
        /// 内存
        /// </summary>
        [JRCom_Field (fieldIndex = 5)]
        public short
            ramSize;
        /// <summary>
        /// 国际移动用户识别码
        /// </summary>
        [JRCom_Field (fieldIndex = 6)]
        public string imsi;
        /// <summary>
        /// 国际移动装置辨识码
        /// </summary>
        [JRCom_Field (fieldIndex = 7)]
        public string imei;
        /// <summary>
        /// 短信中心号码
        /// </summary>
        [JRCom_Field (fieldIndex = 8)]
        public string
            smsCenter;
        /// <summary>
        /// 运营商区域号
        /// </summary>
        [JRCom_Field (fieldIndex = 9)]
        public short Lac;
        /// <summary>
        /// 内网IP
        /// </summary>
        [JRCom_Field (fieldIndex = 10)]
        public string ip;
        /// <summary>
        /// 网络类型
        /// </summary>
        [JRCom_Field (fieldIndex = 11)]
        public byte networkType;
        /// <summary>
        /// 渠道id
        /// </summary>
        [JRCom_Field (fieldIndex = 12)]
        public string
            channelId;
        /// <summary>
        /// 游戏id
        /// </summary>
        [JRCom_Field (fieldIndex = 13)]
        public string
            appId;
        /// <summary>
        /// 原本预留字段
        /// </summary>
        [JRCom_Field (fieldIndex = 14)]
        public string
            reserved1;
        /// <summary>
        /// 风扇类型，用于测试热点n服使用的字段
        /// </summary>
        [JRCom_Field (fieldIndex = 15)]
        public string
            reserved2;
    }
}
