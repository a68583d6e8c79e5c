/*
 * Groups cardId, cardCode and amount as strings behind plain properties; no validation or
 * conversion happens here, and each unset property returns null.
 */
namespace CrmLib.Param
{
    public class CrmCashCardInfo
    {
        private string _cardId;
        private string _cardCode;
        private string _amount;

        public string cardId
        {
            get { return _cardId; }
            set { _cardId = value; }
        }

        public string cardCode
        {
            get { return _cardCode; }
            set { _cardCode = value; }
        }

        public string amount
        {
            get { return _amount; }
            set { _amount = value; }
        }
    }
}
