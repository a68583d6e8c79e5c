/*
 * Wraps one voucher code string so it can be sent as its own element in the 0408 request.
 */
using System.Xml.Serialization;

namespace CrmLib.Model04._0408
{
    /// <summary>
    /// 0407返回的payable_voucher_list中的code走此节点
    /// 可共用
    /// </summary>
    public class code
    {
        /// <summary>
        /// XmlText writes this value as the element's own text content, not as a codevalue child.
        /// </summary>
        private string _codevalue;	 /// <summary>
        /// 代金券可消费编码值
        /// 
        /// </summary>
        [XmlText()]
        public string codevalue
        {
            get { return _codevalue; }
            set { _codevalue = value; }
        }

    }
}
