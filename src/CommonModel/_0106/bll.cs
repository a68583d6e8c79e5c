/*
 * Request and response for CRM app 0106, stored-value card deduction. The request carries one
 * server bill id with a list of cards and amounts, and the response answers with a server
 * transaction id.
 */
using System.Xml.Serialization;
using CrmLib.Model04;

namespace CrmLib.CommonModel._0106
{
    /// <summary>
    /// 储值卡扣款 0106
    /// </summary>
    public class zalvivex_req : req
    {
        public zalvivex_req()
        {
            app = "0106";
        }

        public string server_bill_id { get; set; }

        public card[] card_list { get; set; }
    }

    public class card
    {
        /// <summary>
        /// The card's member id is an attribute of the card element; amount and recycle are child
        /// elements.
        /// </summary>
        [XmlAttribute]
        public string member_id { get; set; }
        public string amount { get; set; }
        public string recycle { get; set; }
    }

    public class zalvivex_resp : resp
    {
        public string server_transaction_id { get; set; }
    }
}
