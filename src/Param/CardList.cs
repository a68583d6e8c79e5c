/*
 * Holds a type, a server_bill_id, an array of card entries and a plain string array of codes. Each
 * card pairs a member_id with an array of voucher objects. No member has an XML attribute, so
 * XmlSerializer writes them all as child elements. The code_list items use the default string
 * element name.
 */
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace CrmLib.Param
{
    public class CardList
    {

        private string type_1;

        private string server_bill_id_1;

        private card[] card_list_1;

        private string[] code_list_1;

       
        public string type
        {
            get { return this.type_1; }
            set { this.type_1 = value; }
        }

      
        public string server_bill_id
        {
            get { return this.server_bill_id_1; }
            set { this.server_bill_id_1 = value; }
        }

        
        public card[] card_list
        {
            get { return this.card_list_1; }
            set { this.card_list_1 = value; }
        }

        
        /// <summary>
        /// A plain string array, so XmlSerializer writes each entry as a string child element under
        /// code_list.
        /// </summary>
        public string[] code_list
        {
            get { return this.code_list_1; }
            set { this.code_list_1 = value; }
        }

    }
public class card
    {

        private string member_id_1;

        /// <summary>
        /// The voucher type is resolved from CrmLib.Param or CrmLib, since this file imports none
        /// of the Model04 namespaces.
        /// </summary>
        private voucher[] voucher_list_1;

        
        public string member_id
        {
            get { return this.member_id_1; }
            set { this.member_id_1 = value; }
        }

     
        public voucher[] voucher_list
        {
            get { return this.voucher_list_1; }
            set { this.voucher_list_1 = value; }
        }
    }
}
