/*
 * Gathers string values and a pay array behind plain properties; every value, including time_pay
 * and date_account, is held as unparsed text.
 */
namespace CrmLib.Param
{
    public class HDFKInfo
    {
        private string _step;
        private string _server_bill_id;
        private string _sub_bill_inx;
        private string _time_pay;
        private string _date_account;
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

        public string sub_bill_inx
        {
            get { return _sub_bill_inx; }
            set { _sub_bill_inx = value; }
        }

        public string time_pay
        {
            get { return _time_pay; }
            set { _time_pay = value; }
        }

        public string date_account
        {
            get { return _date_account; }
            set { _date_account = value; }
        }

        /// <summary>
        /// The getter hands back the stored array itself, not a copy, so changes to its slots show
        /// up in this object; it is null until assigned.
        /// </summary>
        public pay[] pay_list
        {
            get { return _pay_list; }
            set { _pay_list = value; }
        }

    }
}
