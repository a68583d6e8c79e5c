using System.Xml.Serialization;

namespace CrmLib.Model04._0408
{
    /// <summary>
    /// 主CRM返回数据
    /// </summary>
    public class zalvivex_resp : resp
    {
        /// <summary>
        /// Sent back unchanged in 0409 requests, and kept as a string so its digit layout is
        /// preserved.
        /// </summary>
        private string _server_transaction_id;	 /// <summary>
        /// 服务器交易流水号
        /// CRM 流水号  3位年份+2长日期+4位时间+2位随机数+9位自增加数
        /// </summary>
        public string server_transaction_id
        {
            get { return _server_transaction_id; }
            set { _server_transaction_id = value; }
        }

    }
}
