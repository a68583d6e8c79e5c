/*
 * Declares the "0434" request and response bodies. The request sends a single member_code. The
 * response returns an array of voucher entries. Each voucher holds six string properties, all
 * written by XmlSerializer as attributes of one voucher element, including yhqcode and content.
 */
using System.Xml.Serialization;
using System.Xml;
using Newtonsoft.Json;

namespace CrmLib.Model04._0434
{
    public class zalvivex_req : req
    {

        private string member_code_1;

        public zalvivex_req()
        {
            // Sets the app code so each instance reports "0434".
            this.app = "0434";
        }

        
        public string member_code
        {
            get { return this.member_code_1; }
            set { this.member_code_1 = value; }
        }
    }

    public class zalvivex_resp : resp
    {

        private voucher[] voucher_list_1;

        
        /// <summary>
        /// Written as a voucher_list element with one voucher child per entry.
        /// </summary>
        public voucher[] voucher_list
        {
            get { return this.voucher_list_1; }
            set { this.voucher_list_1 = value; }
        }

    }

 public class voucher
    {

        private string id_1;

        private string name_1;

        private string begin_date_1;

        private string end_date_1;

        private string yhqcode_1;

        private string content_1;

        [XmlAttribute]
        public string id
        {
            get { return this.id_1; }
            set { this.id_1 = value; }
        }

        
        [XmlAttribute]
        public string name
        {
            get { return this.name_1; }
            set { this.name_1 = value; }
        }

        
        [XmlAttribute]
        public string begin_date
        {
            get { return this.begin_date_1; }
            set { this.begin_date_1 = value; }
        }

        
        [XmlAttribute]
        public string end_date
        {
            get { return this.end_date_1; }
            set { this.end_date_1 = value; }
        }

        
        [XmlAttribute]
        public string yhqcode
        {
            get { return this.yhqcode_1; }
            set { this.yhqcode_1 = value; }
        }


      
        /// <summary>
        /// Kept as an attribute too, so any quotes, ampersands or angle brackets in the text are
        /// escaped by the serializer rather than placed in element content.
        /// </summary>
        [XmlAttribute]
        public string content
        {
            get { return this.content_1; }
            set { this.content_1 = value; }
        }
    }
}
