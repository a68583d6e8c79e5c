/*
 * Pays and reverses stored-value card payments through the PosWebService SOAP client. The
 * constructor points the client at the given URL and puts the login user and password into the
 * SOAP header sent with each call. The pay and cancel methods pass their data straight to the
 * service and return its success flag, message and transaction id.
 */
using System.Collections.Generic;
using CrmLib.CrmWebService;

namespace CrmLib
{
    /// <summary>
    /// 充值卡支付：通过 CRM 的 PosWebService 从充值卡扣款和撤销扣款
    /// </summary>
    class CrmCashCard : ICrmCashCard
    {
        private CrmConfig _config;
        private PosWebService posWebService;

        public CrmCashCard(string session_id, string ip, int port, string webServiceUrl, Model04._0000.zalvivex_req login, ModelType modeltype, string crmKey1, string crmKey2)
        {
            _config = new CrmConfig { Session_id = session_id, IP = ip, port = port, WebServiceUrl = webServiceUrl, login = login, ModelType = modeltype, crmKey1 = crmKey1, crmKey2 = crmKey2 };
            posWebService = new PosWebService();
            posWebService.Url = webServiceUrl;
            posWebService.CrmSoapHeaderValue = new CrmSoapHeader { UserId = login.zalvivex_user, Password = login.password };
        }

        /// <summary>
        /// 充值卡付款：每张卡按 amount 扣款，返回交易号
        /// </summary>
        public bool CrmCashCardPay(int serverBillId, List<Param.CrmCashCardInfo> cards, out int transId, out string msg)
        {
            List<CashCardPayment> payments = new List<CashCardPayment>();
            // A null card list still calls the service, with an empty payment array.
            if (cards != null)
            {
                foreach (Param.CrmCashCardInfo card in cards)
                {
                    // Card id and amount arrive as strings and are parsed here. A non-numeric
                    // value throws before any request is sent, and the amount is parsed with the
                    // current culture's number format.
                    payments.Add(new CashCardPayment { CardId = int.Parse(card.cardId), PayMoney = double.Parse(card.amount) });
                }
            }
            return posWebService.TransCashCardPayment(serverBillId, payments.ToArray(), out msg, out transId);
        }

        /// <summary>
        /// 撤销充值卡付款
        /// </summary>
        public bool CancelCrmCashCardPayment(int transId, double amount, out string msg)
        {
            return posWebService.CancelTransCashCardPayment(transId, amount, out msg);
        }
    }
}
