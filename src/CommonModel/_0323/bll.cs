/*
 * Request and response for CRM app 0323, which grants gift points. cond carries the vip id and the
 * location code as XML attributes, with the points and bz as child elements, and the response
 * returns the points serial number.
 */
using System.Xml.Serialization;
using CrmLib.Model04;

namespace CrmLib.CommonModel._0323
{
    /// <summary>
    /// 赠送积分 0323
    /// </summary>
    public class zalvivex_req : req
    {
        public zalvivex_req()
        {
            app = "0323";
        }

        public cond cond { get; set; }
    }

    public class cond
    {
        [XmlAttribute]
        public string vip_id { get; set; }

        [XmlAttribute]
        public string location_code { get; set; }

        public string gift_cent { get; set; }

        public string bz { get; set; }
    }

    public class zalvivex_resp : resp
    {
        /// <summary>
        /// 积分流水号
        /// </summary>
        public string bill_id { get; set; }
    }
}
