/*
 * Declares the "0422" request and response bodies. The request sends a step, a send_bill_id and a
 * single voucher. The response carries a send_bill_id of its own and a list of code entries. The
 * voucher is written as one element with attribute data. Each code is written as an element whose
 * text is the value.
 */
using System.Xml.Serialization;
using System.Xml;
using Newtonsoft.Json;

namespace CrmLib.Model04._0422
{
    public class zalvivex_req : req
    {

        private string step_1;

        private string send_bill_id_1;

        private voucher voucher_1;

        public zalvivex_req()
        {
            // Sets the app code so each instance reports "0422".
            this.app = "0422";
        }

        public string step
        {
            get { return this.step_1; }
            set { this.step_1 = value; }
        }

        
        public string send_bill_id
        {
            get { return this.send_bill_id_1; }
            set { this.send_bill_id_1 = value; }
        }

        /// <summary>
        /// A single object rather than an array, so at most one voucher element is written, and a
        /// null one is left out.
        /// </summary>
        public voucher voucher
        {
            get { return this.voucher_1; }
            set { this.voucher_1 = value; }
        }
    }

    /// <summary>
    /// This voucher has send_num and value_m but no name or stock_num, unlike the "0421" voucher of
    /// the same name.
    /// </summary>
    public class voucher

    {

        private string id_1;

        private string begin_date_1;

        private string end_date_1;

        private string value_m_1;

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
        public string value_m
        {
            get { return this.value_m_1; }
            set { this.value_m_1 = value; }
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

  /// <summary>
  /// XmlText makes codevalue the text of the code element rather than a child element.
  /// </summary>
  public class code
    {

        private string codevalue_1;

        [XmlText()]
        public string codevalue
        {
            get { return this.codevalue_1; }
            set { this.codevalue_1 = value; }
        }
    }
}
