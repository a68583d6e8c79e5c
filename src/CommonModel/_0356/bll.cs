using System.Xml.Serialization;
using CrmLib.Model04;

namespace CrmLib.CommonModel._0356
{
    /// <summary>
    /// 会员转账0356
    /// </summary>
    public class zalvivex_req : req
    {
        public zalvivex_req()
        {
            // Fixed service code, so callers need not set app for a transfer.
            app = "0356";
        }

        /// <summary>
        /// An element carrying the card id and amount as attributes; member_id_to and location_code
        /// are plain child elements.
        /// </summary>
        public member_id_from member_id_from { get; set; }

        public string member_id_to { get; set; }

        /// <summary>
        /// 店面代码
        /// </summary>
        public string location_code { get; set; }
    }

    /// <summary>
    /// amount is in fen: moving 30.00 is sent as 3000.
    /// </summary>
    public class member_id_from
    {
        /// <summary>
        /// 会员卡号
        /// </summary>
        [XmlAttribute]
        public string id { get; set; }
        /// <summary>
        /// 转账金额 单位：分
        /// </summary>
        [XmlAttribute]
        public string amount { get; set; }
    }


    /// <summary>
    /// 会员转账0356
    /// </summary>
    public class zalvivex_resp : resp
    {
        /// <summary>
        /// 会员余额
        /// </summary>
        public string transfer_money { get; set; }
        /// <summary>
        /// 流水号
        /// </summary>
        public string transfer_no { get; set; }
        /// <summary>
        /// 流水单号
        /// </summary>
        public string transfer_hyid { get; set; }
    }
}
