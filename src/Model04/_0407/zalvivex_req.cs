/*
 * Builds the 0407 request, adding the member card number and the trade bill number to the shared
 * req fields.
 */
using System.Xml.Serialization;

namespace CrmLib.Model04._0407
{
    /// <summary>
    /// 主CRM请求数据
    /// </summary>
    public class zalvivex_req : req
    {

        /// <summary>
        /// Sets the inherited app field to the 0407 code on construction, so callers need not
        /// assign it.
        /// </summary>
        public zalvivex_req()
        {
            app = "0407";

        }

        private string _member_code;	 /// <summary>
        /// 卡号
        /// 会员卡号
        /// </summary>
        public string member_code
        {
            get { return _member_code; }
            set { _member_code = value; }
        }

        private string _server_bill_id;	 /// <summary>
        /// 交易单号
        /// 
        /// </summary>
        public string server_bill_id
        {
            get { return _server_bill_id; }
            set { _server_bill_id = value; }
        }

    }
}
