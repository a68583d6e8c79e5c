/*
 * Holds three strings, CardTypeID, Amount and CardCount, behind get/set properties; the count and
 * amount are text, so callers format and parse the numbers themselves, and unset values read as
 * null.
 */
namespace CrmLib.Param
{
    public class CashCardSellItemInfo
    {
        private string cardTypeIDField;
        private string amountField;
        private string cardCountField;

        public string CardTypeID
        {
            get { return cardTypeIDField; }
            set { cardTypeIDField = value; }
        }

        public string Amount
        {
            get { return amountField; }
            set { amountField = value; }
        }

        public string CardCount
        {
            get { return cardCountField; }
            set { cardCountField = value; }
        }
    }
}
