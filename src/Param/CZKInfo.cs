/*
 * Carries three string values, member_id, recycle and amount, through plain get/set properties;
 * nothing is parsed or checked, so amount stays text and each unset value reads as null.
 */
namespace CrmLib.Param
{
    public class CZKInfo
    {
        private string _member_id;
        private string _recycle;
        private string _amount;

        public string member_id
        {
            get { return _member_id; }
            set { _member_id = value; }
        }

        public string recycle
        {
            get { return _recycle; }
            set { _recycle = value; }
        }

        public string amount
        {
            get { return _amount; }
            set { _amount = value; }
        }
    }
}
