/*
 * Request object for app 0404 that XmlSerializer turns into XML. It extends req, sets the app code
 * in its constructor and carries a step value, a server bill id, several string flags and a list
 * of payments.
 */
using System.Xml.Serialization;
using CrmLib.Model04._0401;
using CrmLib.Model04._0403;

namespace CrmLib.Model04._0404
{
	public class zalvivex_req : req
	{
        public zalvivex_req()
        {
            // Every instance, including ones XmlSerializer builds through this parameterless
            // constructor, starts tagged 0404.
            app = "0404";
        }


        private string _step;
        private string _server_bill_id;
        private string _cash_on_delivery;
        private string _bNoXFJE;
        private string _xp_yq;


        private pay[] _pay_list;


        public string step
        {
            get { return _step; }
            set { _step = value; }
        }
        public string server_bill_id
        {
            get { return _server_bill_id; }
            set { _server_bill_id = value; }
        }
        public string cash_on_delivery
        {
            get { return _cash_on_delivery; }
            set { _cash_on_delivery = value; }
        }
        public string bNoXFJE
        {
            get { return _bNoXFJE; }
            set { _bNoXFJE = value; }
        }
        public string xp_yq
        {
            get { return _xp_yq; }
            set { _xp_yq = value; }
        }


        /// <summary>
        /// When left null, XmlSerializer omits this element instead of writing an empty list.
        /// </summary>
        public pay[] pay_list
        {
            get { return _pay_list; }
            set { _pay_list = value; }
        }
  
	}
}
