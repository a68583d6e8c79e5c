/*
 * Card payment contract: the pay call gives out a transaction id, which the cancel call takes back
 * together with an amount.
 */
using System.Collections.Generic;

namespace CrmLib
{
    /// <summary>
    /// 充值卡支付
    /// </summary>
    public interface ICrmCashCard
    {
        bool CrmCashCardPay(int serverBillId, List<Param.CrmCashCardInfo> cards, out int transId, out string msg);
        bool CancelCrmCashCardPayment(int transId, double amount, out string msg);
    }
}
