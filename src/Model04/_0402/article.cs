/*
 * Holds one article entry as plain strings for XML serialization, pairing an index with company,
 * sale department, code and discount details. The properties do no parsing or checking, so
 * numeric-looking values such as rate_discount stay as text, and a null or malformed value is kept
 * exactly as given.
 */
namespace CrmLib.Model04._0402
{
	using System.Xml;
	using System.Xml.Serialization;

    public class article
    {

        private string inxField;
        private string companyField;
        private string deptSaleField;
        private string codeField;
        private string rateDiscountField;
        private string zkjdField;
        private string discountBillIdField;

        /// <summary>
        /// With XmlSerializer this writes inx as an XML attribute on the element, while the other
        /// properties, having no attribute, are written as child elements named after their
        /// properties.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute()]
        public string inx
        {
            get { return this.inxField; }
            set { this.inxField = value; }
        }

        public string company
        {
            get { return this.companyField; }
            set { this.companyField = value; }
        }

        public string dept_sale
        {
            get
            {
                return this.deptSaleField;
            }
            set { this.deptSaleField = value; }
        }

        public string code
        {
            get { return this.codeField; }
            set { this.codeField = value; }
        }

        public string rate_discount
        {
            get { return this.rateDiscountField; }
            set { this.rateDiscountField = value; }
        }

        public string zkjd
        {
            get { return this.zkjdField; }
            set { this.zkjdField = value; }
        }

        public string discount_bill_id
        {
            get { return this.discountBillIdField; }
            set { this.discountBillIdField = value; }
        }
    }
}
