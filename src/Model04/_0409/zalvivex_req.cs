/*
 * Builds the 0409 request, which refers to a 0404 result through server_transaction_id and adds a
 * step marker and the total amount.
 */
using System.Xml.Serialization;

namespace CrmLib.Model04._0409
{
    /// <summary>
    /// 主CRM请求数据
    /// </summary>
    public class zalvivex_req : req
    {

        /// <summary>
        /// Presets the inherited app field to the 0409 code.
        /// </summary>
        public zalvivex_req()
        {
            app = "0409";

        }

        /// <summary>
        /// The caller builds this marker string by the pattern described above; this class only
        /// stores it and applies no formatting.
        /// </summary>
        private string _step;	 /// <summary>
        /// 标记+000000+标记
        /// 当code=‘99999’时，在'******前加'12345^^'
        /// 当code=‘00000’时，在'******前加'23456^^'
        /// </summary>
        public string step
        {
            get { return _step; }
            set { _step = value; }
        }

        private string _server_transaction_id;	 /// <summary>
        /// 服务器交易流水号
        /// 参见0404的返回结果
        /// </summary>
        public string server_transaction_id
        {
            get { return _server_transaction_id; }
            set { _server_transaction_id = value; }
        }

        private string _total_amount;	 /// <summary>
        /// 交易总金额
        /// </summary>
        public string total_amount
        {
            get { return _total_amount; }
            set { _total_amount = value; }
        }

    }
}
