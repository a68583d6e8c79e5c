/*
 * Plain data classes that XmlSerializer maps to and from XML, with every value kept as a string
 * and no checks made. code writes its value as the element's own text. article_voucher_disc
 * carries discount fields for one article. zalvivex_resp extends resp with bill ids, a member code
 * and two voucher lists. pay_voucher_list nests two levels deep: each card entry holds its own
 * voucher array.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace CrmLib.Model04._0403
{
    public class code
    {
        private string _codevalue;
        /// <summary>
        /// XmlText makes the value the text content of the enclosing element rather than a child
        /// element.
        /// </summary>
        [XmlText]
        public string codevalue
        {
            get { return _codevalue; }
            set { _codevalue = value; }
        }
    }
    /// <summary>
    /// Serializable matters to runtime serializers; XmlSerializer reads the public read/write
    /// properties whether or not it is present.
    /// </summary>
    [Serializable]
    public class article_voucher_disc
    {
        private string _article_inx;
        private string _voucher_id;
        /// <summary>
        /// Amount and rate are strings, so number format and range are left to whoever produces or
        /// parses them.
        /// </summary>
        private string _amount_disc;
        private string _disc_bill_id;
        private string _rate_disc;

        public string article_inx
        {
            get { return _article_inx; }
            set { _article_inx = value; }
        }
        public string voucher_id
        {
            get { return _voucher_id; }
            set { _voucher_id = value; }
        }
        public string amount_disc
        {
            get { return _amount_disc; }
            set { _amount_disc = value; }
        }
        public string disc_bill_id
        {
            get { return _disc_bill_id; }
            set { _disc_bill_id = value; }
        }
        public string rate_disc
        {
            get { return _rate_disc; }
            set { _rate_disc = value; }
        }

    }
    public class zalvivex_resp : resp
    {

        private string _server_bill_id;
        private string _server_bill_id_old;
        private string _thjf;
        private string _member_code_cent;
        //赠送卷
        private voucher[] _grant_voucher_list;
        //消费卷
        private card[] _pay_voucher_list;

        public string server_bill_id
        {
            get { return _server_bill_id; }
            set { _server_bill_id = value; }
        }
        public string server_bill_id_old
        {
            get { return _server_bill_id_old; }
            set { _server_bill_id_old = value; }
        }
        public string thjf
        {
            get { return _thjf; }
            set { _thjf = value; }
        }

        public string member_code_cent
        {
            get { return _member_code_cent; }
            set { _member_code_cent = value; }
        }
        public voucher[] grant_voucher_list
        {
            get { return _grant_voucher_list; }
            set { _grant_voucher_list = value; }
        }

        public card[] pay_voucher_list
        {
            get { return _pay_voucher_list; }
            set { _pay_voucher_list = value; }
        }

    }
    public class card
    {
        private voucher[] _voucher;
        /// <summary>
        /// With default XmlSerializer naming, this array is wrapped in an element named voucher.
        /// </summary>
        public voucher[] voucher
        {
            get { return _voucher; }
            set { _voucher = value; }
        }
    }
}
