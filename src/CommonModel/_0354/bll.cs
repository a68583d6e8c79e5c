/*
 * Request shape for operation 0354, sending a card number, store code and a list of vouchers, plus
 * an empty response type.
 */
using System.Xml.Serialization;
using CrmLib.Model04;

namespace CrmLib.CommonModel._0354
{
    public class zalvivex_req : req
    {
        public zalvivex_req()
        {
            app = "0354";
        }

        public cond cond { get; set; }
    }

    public class cond
    {
        /// <summary>
        /// 会员卡号
        /// </summary>
        [XmlAttribute]
        public string vip_id { get; set; }
        /// <summary>
        /// 店面编号
        /// </summary>
        [XmlAttribute]
        public string location_code { get; set; }

        /// <summary>
        /// 优惠券集合
        /// </summary>
        [XmlArray]
        public voucher[] voucher_list { get; set; }


    }

    /// <summary>
    /// Through the XmlArray property on cond, each voucher becomes a voucher element inside a
    /// voucher_list wrapper; id and date_valid are attributes, while amount, lacking XmlAttribute,
    /// is a child element.
    /// </summary>
    public class voucher
    {
        /// <summary>
        /// 券号
        /// </summary>
        [XmlAttribute]
        public string id { get; set; }
        /// <summary>
        /// 有效期 2015-04-07
        /// </summary>
        [XmlAttribute]
        public string date_valid { get; set; }

        /// <summary>
        /// 券金额  转成分
        /// </summary>
        public string amount { get; set; }
    }


    /// <summary>
    /// Declares no members of its own, so only what resp defines is read back.
    /// </summary>
    public class zalvivex_resp : resp
    {
    }

}
