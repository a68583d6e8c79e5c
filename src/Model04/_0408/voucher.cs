using System.Xml.Serialization;

namespace CrmLib.Model04._0408
{
    /// <summary>
    /// 代金券信息
    /// 可共用
    /// </summary>
    public class voucher
    {
        private string _id;	 /// <summary>
        /// 代金券号
        /// 对应作业0407中 balance 剩余总金额字段。一种代金券对应金额只能调用 balance 的值。
        /// </summary>
        [XmlAttribute]
        public string id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// The amount is measured against the 0407 balance for the same id. It is stored as a
        /// string, with no range check in this class.
        /// </summary>
        private string _amount;	 /// <summary>
        /// 消费金额
        /// 消费金额要按照 id 对应的作业0407 balance 字段的值为基准。
        /// </summary>
        public string amount
        {
            get { return _amount; }
            set { _amount = value; }
        }

    }
}
