/*
 * Holds one cash card record as four string values behind plain get/set properties, with no
 * validation or conversion.
 */
namespace CrmLib.Result
{
    public class CrmCashCardInfo
    {
        private string m_cardId;
        private string m_cardCode;
        private string m_cardTypeId;
        private string m_balance;

        public string cardId
        {
            get { return m_cardId; }
            set { m_cardId = value; }
        }
        public string cardCode
        {
            get { return m_cardCode; }
            set { m_cardCode = value; }
        }
        public string cardTypeId
        {
            get { return m_cardTypeId; }
            set { m_cardTypeId = value; }
        }
        /// <summary>
        /// Balance is kept as text, so any numeric parsing or formatting is left to the code that
        /// reads it.
        /// </summary>
        public string balance
        {
            get { return m_balance; }
            set { m_balance = value; }
        }
    }
}
