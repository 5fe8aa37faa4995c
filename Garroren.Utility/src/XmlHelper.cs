/*
 * Reads text and integer values from XML nodes that may be absent, turning a null node into an
 * empty string or a default value instead of an exception.
 */
using System;
using System.Xml;

namespace Garroren.Utility
{
    /// <summary>
    /// XML节点取值帮助类
    /// </summary>
    public static class XmlHelper
    {
        /// <summary>
        /// 取节点（元素或属性）的文本，节点为空时返回空字符串
        /// </summary>
        public static string GetString(XmlNode node)
        {
            return node == null ? string.Empty : node.InnerText;
        }

        /// <summary>
        /// 取节点的整数值，节点为空或不是整数时返回默认值
        /// </summary>
        public static int GetInt(XmlNode node, int defaultValue)
        {
            int value;
            // Trims before parsing, so " 42 " gives 42. Empty or non-numeric text returns
            // defaultValue.
            return int.TryParse(GetString(node).Trim(), out value) ? value : defaultValue;
        }
    }
}
