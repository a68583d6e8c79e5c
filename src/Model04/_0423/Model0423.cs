/*
 * Declares the "0423" request and response bodies. The request sends a voucher_code and a
 * server_bill_id. The response returns one basevoucher plus an array of voucher objects whose type
 * is defined in the _0407 model. The basevoucher class holds all its data in XML attributes,
 * including a vip_id.
 */
using System.Xml.Serialization;
using System.Xml;
using Newtonsoft.Json;

namespace CrmLib.Model04._0423
{
    public class zalvivex_req : req
    {


        private string voucher_code_1;

        private string server_bill_id_1;




        public zalvivex_req()
        {
            // Sets the app code so each instance reports "0423".
            this.app = "0423";
        }

        
        public string voucher_code
        {
            get { return this.voucher_code_1; }
            set { this.voucher_code_1 = value; }
        }

        
        public string server_bill_id
        {
            get { return this.server_bill_id_1; }
            set { this.server_bill_id_1 = value; }
        }
    }

    public class zalvivex_resp : resp
    {

        private basevoucher voucher_1;

        /// <summary>
        /// The element type comes from the _0407 namespace, so its fields and XML layout are set
        /// there, not in this file.
        /// </summary>
        private CrmLib.Model04._0407.voucher[] payable_voucher_list_1;


        public basevoucher voucher
        {
            get { return this.voucher_1; }
            set { this.voucher_1 = value; }
        }

        public CrmLib.Model04._0407.voucher[] payable_voucher_list
        {
            get { return this.payable_voucher_list_1; }
            set { this.payable_voucher_list_1 = value; }
        }
    }

    
/// <summary>
/// Every property is marked XmlAttribute, so a basevoucher serializes as one element with up to six
/// attributes, and null ones are omitted.
/// </summary>
public class basevoucher
    {

      

        private string id_1;

        private string name_1;

        private string begin_date_1;

        private string end_date_1;

        private string value_m_1;

        private string vip_id_1;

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
        public string vip_id
        {
            get { return this.vip_id_1; }
            set { this.vip_id_1 = value; }
        }
    }
}
