/*
 * Describes a voucher issued or topped up in 0404, used both by zalvivex_resp.grant_voucher_list
 * and inside card. id and date_valid are written as attributes and the rest as child elements, all
 * as plain strings.
 */
using System.Xml.Serialization;

namespace CrmLib.Model04._0404
{
    /// <summary>
    /// 代金券信息
    /// </summary>
    public class voucher
    {
        /// <summary>
        /// The ID layout described above is not checked here; the string is kept exactly as
        /// received.
        /// </summary>
        private string _id;	 /// <summary>
        /// 券ID
        /// 券ID，按照发券规则生成的ID
        /// 以区别号+部门号+#（4位）+10位数字（部门各自自增长）
        /// </summary>
        [XmlAttribute]
        public string id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// The example above is an eight-digit value, but because the property is a string, a value
        /// in any other form passes through without error.
        /// </summary>
        private string _date_valid;	 /// <summary>
        /// 优惠券有效期
        /// 20120801
        /// </summary>
        [XmlAttribute]
        public string date_valid
        {
            get { return _date_valid; }
            set { _date_valid = value; }
        }

        private string _name;	 /// <summary>
        /// 代金券类型
        /// 
        /// </summary>
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        private string _amount;	 /// <summary>
        /// 代金券金额
        /// 面值的总价
        /// </summary>
        public string amount
        {
            get { return _amount; }
            set { _amount = value; }
        }

        private string _balance;	 /// <summary>
        /// 代金券余额
        /// 
        /// </summary>
        public string balance
        {
            get { return _balance; }
            set { _balance = value; }
        }

        /// <summary>
        /// Like the other money fields it is held as text, and no arithmetic with amount or balance
        /// happens in this class.
        /// </summary>
        private string _diff_deduct;	 /// <summary>
        /// 代金券可抵扣金额差
        /// 
        /// </summary>
        public string diff_deduct
        {
            get { return _diff_deduct; }
            set { _diff_deduct = value; }
        }

    }
}
