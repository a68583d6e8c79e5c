/*
 * Declares the request and response bodies for app code "0411". The request carries a step, a
 * server bill id, a pay time, an account date and an array of pay lines, and the response returns
 * an array of item entries. Every member is a string or an array property that stores whatever it
 * is given, null included, with no checks. With XmlSerializer defaults, properties without an
 * attribute become child elements, and null ones are left out of the output.
 */
using System.Xml.Serialization;
using System.Xml;
using Newtonsoft.Json;

namespace CrmLib.Model04._0411
{
    /// <summary>
    /// Request body; its own data is the four strings and the pay lines.
    /// </summary>
    public class zalvivex_req : req
    {

        private string step_1;

        private string server_bill_id_1;

        private string time_pay_1;

        private string date_account_1;

        private pay[] pay_list_1;


        public zalvivex_req()
        {
            // Sets the inherited app member, so every new request already carries "0411" without
            // the caller setting it.
            this.app = "0411";
        }

        public string step
        {
            get { return this.step_1; }
            set { this.step_1 = value; }
        }

        public string server_bill_id
        {
            get { return this.server_bill_id_1; }
            set { this.server_bill_id_1 = value; }
        }


        public string time_pay
        {
            get { return this.time_pay_1; }
            set { this.time_pay_1 = value; }
        }


        public string date_account
        {
            get { return this.date_account_1; }
            set { this.date_account_1 = value; }
        }



        
        /// <summary>
        /// XmlSerializer writes the array as a pay_list element holding one pay element per entry.
        /// </summary>
        public pay[] pay_list
        {
            get { return this.pay_list_1; }
            set { this.pay_list_1 = value; }
        }
    }

   
    public class pay{

        private string inx_1;

        private string type_1;

        private string amount_1;

        /// <summary>
        /// XmlAttribute puts inx on the pay element itself, while type and amount stay child
        /// elements.
        /// </summary>
        [XmlAttribute]
        public string inx
        {
            get { return this.inx_1; }
            set { this.inx_1 = value; }
        }
        
        public string type
        {
            get { return this.type_1; }
            set { this.type_1 = value; }
        }
        

       

        
        /// <summary>
        /// Kept as a string, so no numeric format, sign or range is enforced here.
        /// </summary>
        public string amount
        {
            get { return this.amount_1; }
            set { this.amount_1 = value; }
        }


    }

     /// <summary>
     /// Response body; beyond what it inherits, it only adds the item array.
     /// </summary>
     public class zalvivex_resp : resp
    {

       

        private item[] pay_article_list_1;



        
        /// <summary>
        /// Each entry pairs a pay_type and an article_inx with an amount, all as strings.
        /// </summary>
        public item[] pay_article_list
        {
            get { return this.pay_article_list_1; }
            set { this.pay_article_list_1 = value; }
        }
    }

    public class item
    {

        private string pay_type_1;

        private string article_inx_1;

        private string amount_1;

        
        public string pay_type
        {
            get { return this.pay_type_1; }
            set { this.pay_type_1 = value; }
        }

        
        public string article_inx
        {
            get { return this.article_inx_1; }
            set { this.article_inx_1 = value; }
        }

        public string amount
        {
            get { return this.amount_1; }
            set { this.amount_1 = value; }
        }
    }
}
