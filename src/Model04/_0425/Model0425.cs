/*
 * Declares the "0425" request and response bodies, with the same shape as "0424" but separate
 * types. The request sends a vip_id and a list of code entries whose values are written as element
 * text. The response adds no members.
 */
using System.Xml.Serialization;
using System.Xml;
using Newtonsoft.Json;

namespace CrmLib.Model04._0425
{
    public class zalvivex_req : req
    {

        private string vip_id_1;

        private code[] voucher_code_list_1;

        public zalvivex_req()
        {
            // Sets the app code so each instance reports "0425".
            this.app = "0425";
        }

        
        public string vip_id
        {
            get { return this.vip_id_1; }
            set { this.vip_id_1 = value; }
        }

        
        public code[] voucher_code_list
        {
            get { return this.voucher_code_list_1; }
            set { this.voucher_code_list_1 = value; }
        }
    }

    public class code
    {

        private string codevalue_1;

        
        /// <summary>
        /// XmlText writes the value as the code element's text rather than as a child element.
        /// </summary>
        [XmlText()]
        public string codevalue
        {
            get { return this.codevalue_1; }
            set { this.codevalue_1 = value; }
        }
    }
    public class zalvivex_resp : resp
    {
    }
}
