/*
 * Declares the "0433" request and response bodies. The request sends a voucher_code, a datetime
 * and a list of article lines. The response returns a voucher plus an article list of the same
 * article type as the request. Article lines therefore have the same shape on both sides. In
 * article only inx is an XML attribute, and the other fields are child elements.
 */
using System.Xml.Serialization;
using System.Xml;
using Newtonsoft.Json;

namespace CrmLib.Model04._0433
{
    public class zalvivex_req : req
    {

        private string voucher_code_1;

        private string datetime_1;

        private article[] article_list_1;

        public zalvivex_req()
        {
            // Sets the app code so each instance reports "0433".
            this.app = "0433";
        }


        public string voucher_code
        {
            get { return this.voucher_code_1; }
            set { this.voucher_code_1 = value; }
        }


        /// <summary>
        /// Kept as a plain string, so no date format is parsed or enforced here.
        /// </summary>
        public string datetime
        {
            get { return this.datetime_1; }
            set { this.datetime_1 = value; }
        }
       
        
        public article[] article_list
        {
            get { return this.article_list_1; }
            set { this.article_list_1 = value; }
        }
    }

    /// <summary>
    /// Line entry shared by the request and the response; all fields are strings with no checks.
    /// </summary>
    public class article
    {

        private string inx_1;

        private string company_1;

        private string dept_sale_1;

        private string code_1;

        private string rate_discount_1;

        private string zkjd_1;

        private string discount_bill_id_1;

       
        /// <summary>
        /// XmlAttribute puts inx on the article element, while the other six fields are written as
        /// child elements.
        /// </summary>
        [XmlAttribute]
        public string inx
        {
            get { return this.inx_1; }
            set { this.inx_1 = value; }
        }

        
        public string company
        {
            get { return this.company_1; }
            set { this.company_1 = value; }
        }

        
        public string dept_sale
        {
            get { return this.dept_sale_1; }
            set { this.dept_sale_1 = value; }
        }

        
        public string code
        {
            get { return this.code_1; }
            set { this.code_1 = value; }
        }

        
        /// <summary>
        /// A string, so the discount rate's format and range are not validated in this class.
        /// </summary>
        public string rate_discount
        {
            get { return this.rate_discount_1; }
            set { this.rate_discount_1 = value; }
        }

        public string zkjd
        {
            get { return this.zkjd_1; }
            set { this.zkjd_1 = value; }
        }

        public string discount_bill_id
        {
            get { return this.discount_bill_id_1; }
            set { this.discount_bill_id_1 = value; }
        }
    }

    /// <summary>
    /// Reuses the article type from the request for its article_list.
    /// </summary>
    public class zalvivex_resp : resp
    {

        private voucher voucher_1;

        private article[] article_list_1;

        public voucher voucher
        {
            get { return this.voucher_1; }
            set { this.voucher_1 = value; }
        }

        public article[] article_list
        {
            get { return this.article_list_1; }
            set { this.article_list_1 = value; }
        }
    }

   public class code
    {

        private string codevalue_1;

        /// <summary>
        /// XmlText writes the value as element text.
        /// </summary>
        [XmlText()]
        public string codevalue
        {
            get { return this.codevalue_1; }
            set { this.codevalue_1 = value; }
        }
    }


/// <summary>
/// All four properties are attributes, so a voucher is written as one element.
/// </summary>
public class voucher
    {

        private string id_1;

        private string name_1;

        private string begin_date_1;

        private string end_date_1;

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
    }
}
