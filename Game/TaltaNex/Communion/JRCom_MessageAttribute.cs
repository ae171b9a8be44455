/*
 * Attribute that marks a class or struct as a protocol message, with encrypt and autoRetry both on
 * unless the usage sets them.
 */
using UnityEngine;
using System;

namespace TaltaNex.Communion
{
    // 这个自定义协议处理属性类型
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct)]
    public class JRCom_MessageAttribute : Attribute {

        public JRCom_MessageAttribute()
        {
            encrypt = true;
            autoRetry = true;
        }
		
		public bool encrypt { get; set; }
        public bool autoRetry { get; set; }
    }
}
