/*
 * Defines the message envelope and its header for the codec. Only fields tagged JRCom_Field are
 * encoded, in fieldIndex order, so retryCount and success never leave this side.
 */
using System;

namespace TaltaNex.Communion
{
    /// <summary>
    /// 消息结构体
    /// </summary>
    public class JRCom_Message
    {
        [JRCom_Field(fieldIndex = 0)]
        public JRCom_MessageHead head;
        [JRCom_Field(fieldIndex = 1)]
        public Object message;

        public int retryCount;
        public bool success;
    }

    /// <summary>
    /// 消息头
    /// </summary>
    public class JRCom_MessageHead
    {
        /// <summary>
        /// With the codec's encoding these seven fields take 1+4+1+2+8+8+4 = 28 bytes, the fixed
        /// header size the codec assumes.
        /// </summary>
        [JRCom_Field(fieldIndex = 0)]
        public byte version;
        [JRCom_Field(fieldIndex = 1)]
        public int length;
        [JRCom_Field(fieldIndex = 2)]
        public byte type;
        [JRCom_Field(fieldIndex = 3)]
        public short reserved;
        [JRCom_Field(fieldIndex = 4)]
        public long firstTransaction;
        [JRCom_Field(fieldIndex = 5)]
        public long secondTransaction;
        [JRCom_Field(fieldIndex = 6)]
        public int code;
    }
}
