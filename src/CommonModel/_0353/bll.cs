/*
 * Request and response shapes for operation 0353: the request wraps a card code and password in
 * cond, and the response returns three values as plain strings.
 */
using System.Xml.Serialization;
using CrmLib.Model04;

namespace CrmLib.CommonModel._0353
{
    public class zalvivex_req : req
    {
        public zalvivex_req()
        {
            app = "0353";
        }

        public cond cond { get; set; }
    }

    /// <summary>
    /// With no XmlAttribute markings, code and password serialize as child elements of cond, not as
    /// attributes.
    /// </summary>
    public class cond
    {
        /// <summary>
        /// 会员卡号
        /// </summary>
        public string code { get; set; }
        public string password { get; set; }
    }


    public class zalvivex_resp : resp
    {
        /// <summary>
        /// 会员编号
        /// </summary>
        public string member_id { get; set; }
        /// <summary>
        /// 优惠券ID
        /// </summary>
        public string yhqid { get; set; }
        /// <summary>
        /// 余额
        /// </summary>
        public string ye { get; set; }
    }

}
