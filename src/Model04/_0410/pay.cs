/*
 * Represents one payment line sent in the 0410 request, with inx as an attribute and type and
 * amount as child elements.
 */
using System.Xml.Serialization;

namespace CrmLib.Model04._0410
{
    /// <summary>
    /// 支付行数据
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

        /// <summary>
        /// For the 456 type the caller must derive the amount from voucher values as noted above;
        /// this class stores the text and computes nothing.
        /// </summary>
        private string _amount;	 /// <summary>
        /// 支付金额
        /// 支付456时，金额取代金券值计算
        /// + 8：抵价券折扣优惠金额
        /// </summary>
        public string amount
        {
            get { return _amount; }
            set { _amount = value; }
        }

    }
}
