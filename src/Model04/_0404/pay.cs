/*
 * Represents one 0404 payment line, with inx as an attribute and type and amount as child
 * elements, all kept as unparsed strings. The type is meant to be a pay_type code from the 0402
 * parameters, which this class does not check.
 */
using System.Xml.Serialization;

namespace CrmLib.Model04._0404
{
    /// <summary>
    /// 支付行数据4.4)
    /// </summary>
    public class pay
    {
        private string _inx;	 /// <summary>
        /// 支付行序号
        /// </summary>
        [XmlAttribute]
        public string inx
        {
            get { return _inx; }
            set { _inx = value; }
        }

        private string _type;	 /// <summary>
        /// 支付方式
        /// 参见[0402]作业获取参数信息（check_flag = '3',业务类型：pay_type）
        /// </summary>
        public string type
        {
            get { return _type; }
            set { _type = value; }
        }

        private string _amount;	 /// <summary>
        /// 支付金额
        /// 
        /// </summary>
        public string amount
        {
            get { return _amount; }
            set { _amount = value; }
        }

    }
}
