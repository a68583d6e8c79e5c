/*
 * Declares the "0431" request and response bodies. The request has no fields and only sets its app
 * code. The response returns an array of voucher entries whose six properties are all XML
 * attributes, so each voucher is a single element.
 */
using System.Xml.Serialization;
using System.Xml;
using Newtonsoft.Json;

namespace CrmLib.Model04._0431
{
    public class zalvivex_req : req
    {




        public zalvivex_req()
        {
            // Sets the app code, which is the only thing this request adds.
            this.app = "0431";
        }

    }

    public class zalvivex_resp : resp
    {

        private voucher[] voucher_list_1;

        
        /// <summary>
        /// Serializes as a voucher_list element with one voucher child per entry.
        /// </summary>
        public voucher[] voucher_list
        {
            get { return this.voucher_list_1; }
            set { this.voucher_list_1 = value; }
        }
    }

  /// <summary>
  /// Has the same members as the "0421" voucher but is a distinct class in its own namespace.
  /// </summary>
  public class voucher
    {

        private string id_1;

        private string name_1;

        private string begin_date_1;

        private string end_date_1;

        private string value_m_1;

        private string stock_num_1;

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
        public string value_m
        {
            get { return this.value_m_1; }
            set { this.value_m_1 = value; }
        }

       
        [XmlAttribute]
        public string stock_num
        {
            get { return this.stock_num_1; }
            set { this.stock_num_1 = value; }
        }
    }
}
