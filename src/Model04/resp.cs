using System;
using System.Xml.Serialization;
namespace CrmLib.Model04
{
    /// <summary>
    /// Base for every response. Only success is an attribute; fail_type and message carry no XML
    /// markup, so they are read as child elements.
    /// </summary>
    [Serializable]
    public class resp
    {
        /// <summary>
        ///y,n
        /// </summary>
        private string _success;
        /// <summary>
        ///y,n
        /// </summary>
        [XmlAttribute()]
        public string success
        {
            // Carried as the text y or n, not as a bool.
            get { return _success; }
            set { _success = value; }
        }

        /// <summary>
        ///should
        ///失败类型，为枚举项：
        ///业务失败：为"biz"
        ///平台错误：为"sys"
        ///协议错误：为"protocol"
        /// </summary>
        public string fail_type { get; set; }
        /// <summary>
        ///should
        ///提示信息
        /// </summary>
        public string message { get; set; }
    }
}
