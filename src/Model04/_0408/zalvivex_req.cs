/*
 * Builds the 0408 voucher payment request: pay type, trade bill number, cards with the vouchers to
 * spend, and codes taken from the 0407 payable_voucher_list. The two arrays serialize as card_list
 * and voucher_code_list wrapper elements holding card and code children.
 */
using System.Xml.Serialization;

namespace CrmLib.Model04._0408
{
    /// <summary>
    /// 主CRM请求数据
    /// </summary>
    public class zalvivex_req : req
    {

        /// <summary>
        /// Presets the inherited app field to the 0408 code.
        /// </summary>
        public zalvivex_req()
        {
            app = "0408";

        }

        private string _type;	 /// <summary>
        /// 支付方式
        /// </summary>
        public string type
        {
            get { return _type; }
            set { _type = value; }
        }

        private string _server_bill_id;	 /// <summary>
        /// 交易单号
        /// </summary>
        public string server_bill_id
        {
            get { return _server_bill_id; }
            set { _server_bill_id = value; }
        }

        private card[] _card_list;	 /// <summary>
        /// 卡组
        /// </summary>
        public card[] card_list
        {
            get { return _card_list; }
            set { _card_list = value; }
        }

        /// <summary>
        /// Each entry should carry a code value from the 0407 response, as noted above, but nothing
        /// here checks that link.
        /// </summary>
        private code[] _voucher_code_list;	 /// <summary>
        /// 代金券号组表
        /// 0407返回的payable_voucher_list中的code走此节点
        /// </summary>
        public code[] voucher_code_list
        {
            get { return _voucher_code_list; }
            set { _voucher_code_list = value; }
        }

    }
}
