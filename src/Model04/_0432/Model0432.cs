/*
 * Declares the "0432" request and response bodies. The request sends a step, one voucher and a
 * send_bill_id. The response carries a send_bill_id and a list of code entries. Voucher data is
 * written as attributes on a single element, and each code's value is written as element text.
 */
using System.Xml.Serialization;
using System.Xml;
using Newtonsoft.Json;

namespace CrmLib.Model04._0432
{
    public class zalvivex_req : req
    {

        private string step_1;

        private voucher voucher_1;

        private string send_bill_id_1;

        public zalvivex_req()
        {
            // Sets the app code so each instance reports "0432".
            this.app = "0432";
        }

        public string step
        {
            get { return this.step_1; }
            set { this.step_1 = value; }
        }

        /// <summary>
        /// A single voucher object; a null one is left out of the serialized request.
        /// </summary>
        public voucher voucher
        {
            get { return this.voucher_1; }
            set { this.voucher_1 = value; }
        }

        public string send_bill_id
        {
            get { return this.send_bill_id_1; }
            set { this.send_bill_id_1 = value; }
        }
    }

  /// <summary>
  /// Only four attributes, with no name or value_m, unlike the voucher in the "0422" namespace.
  /// </summary>
  public class voucher
    {
        private string id_1;

        private string begin_date_1;

        private string end_date_1;

        private string send_num_1;

        [XmlAttribute]
        public string id
        {
            get { return this.id_1; }
            set { this.id_1 = value; }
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
        public string send_num
        {
            get { return this.send_num_1; }
            set { this.send_num_1 = value; }
        }
    }


   public class zalvivex_resp : resp
    {

        private string send_bill_id_1;

        private code[] voucher_code_list_1;

        
        public string send_bill_id
        {
            get { return this.send_bill_id_1; }
            set { this.send_bill_id_1 = value; }
        }

        
        /// <summary>
        /// Written as a voucher_code_list element with one code child per entry.
        /// </summary>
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
        /// XmlText makes the value the text of the code element.
        /// </summary>
        [XmlText()]
        public string codevalue
        {
            get { return this.codevalue_1; }
            set { this.codevalue_1 = value; }
        }
    }
}
