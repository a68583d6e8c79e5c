// Web reference to the CRM web service PosWebService (document/literal, namespace http://tempuri.org/).
// Written in the form of a generated proxy, with only the methods and members CrmLib calls.
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace CrmLib.CrmWebService
{
    [WebServiceBinding(Name = "PosWebServiceSoap", Namespace = PosWebService.Ns)]
    public partial class PosWebService : SoapHttpClientProtocol
    {
        /// <summary>
        /// Namespace shared by the binding, every SOAP action, the request and response wrappers,
        /// the header root and each data type. Each SOAP action is this namespace followed by the
        /// method name, so changing it changes every message the client sends.
        /// </summary>
        public const string Ns = "http://tempuri.org/";

        /// <summary>
        /// Header value sent by every method below, because each carries
        /// [SoapHeader("CrmSoapHeaderValue")] and the framework finds this field by that exact
        /// name. If the field is renamed, the attribute strings must be renamed with it. Callers
        /// fill it before invoking, as CrmCashCard does with the login user and password.
        /// </summary>
        public CrmSoapHeader CrmSoapHeaderValue;

        /// <summary>
        /// Wrapped document/literal: the four in parameters become child elements of a
        /// GetArticleVipDisc element in Ns, and the two out parameters are read from the matching
        /// response element.
        /// </summary>
        [SoapHeader("CrmSoapHeaderValue")]
        [SoapDocumentMethod(Ns + "GetArticleVipDisc", RequestNamespace = Ns, ResponseNamespace = Ns, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool GetArticleVipDisc(int vipId, int vipType, string storeCode, DeptArticleCode[] articles, out string msg, out ArticleVipDisc[] discs)
        {
            // Invoke sends only the in parameters, in signature order. It returns an array with
            // the return value at index 0, followed by the out parameters in signature order, and
            // each index below depends on that order. A SOAP fault comes back as an exception, and
            // then no out value is assigned.
            object[] results = this.Invoke("GetArticleVipDisc", new object[] { vipId, vipType, storeCode, articles });
            msg = (string)results[1];
            discs = (ArticleVipDisc[])results[2];
            return (bool)results[0];
        }

        /// <summary>
        /// Two in parameters and three out values: msg at index 1, decMoney at 2 and the
        /// per-article amounts at 3.
        /// </summary>
        [SoapHeader("CrmSoapHeaderValue")]
        [SoapDocumentMethod(Ns + "CalcRSaleBillDecMoney", RequestNamespace = Ns, ResponseNamespace = Ns, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool CalcRSaleBillDecMoney(int serverBillId, RSaleBillPayment[] payments, out string msg, out double decMoney, out RSaleBillArticleDecMoney[] articleDecMoney)
        {
            object[] results = this.Invoke("CalcRSaleBillDecMoney", new object[] { serverBillId, payments });
            msg = (string)results[1];
            // Unboxing needs the exact boxed type, and the response is deserialized against this
            // double parameter, so the cast matches.
            decMoney = (double)results[2];
            articleDecMoney = (RSaleBillArticleDecMoney[])results[3];
            return (bool)results[0];
        }

        /// <summary>
        /// Six in parameters; the out values vipId, cardCode, coupons and payLimits follow msg at
        /// indexes 2 to 5.
        /// </summary>
        [SoapHeader("CrmSoapHeaderValue")]
        [SoapDocumentMethod(Ns + "GetVipCouponToPay", RequestNamespace = Ns, ResponseNamespace = Ns, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool GetVipCouponToPay(int condType, string condValue, string verifyCode, string cardCodeToCheck, string storeCode, int billId, out string msg, out int vipId, out string cardCode, out Coupon[] coupons, out CouponPayLimit[] payLimits)
        {
            object[] results = this.Invoke("GetVipCouponToPay", new object[] { condType, condValue, verifyCode, cardCodeToCheck, storeCode, billId });
            msg = (string)results[1];
            vipId = (int)results[2];
            cardCode = (string)results[3];
            coupons = (Coupon[])results[4];
            payLimits = (CouponPayLimit[])results[5];
            return (bool)results[0];
        }

        /// <summary>
        /// Seven in parameters, including a bool cache flag that goes out as an XML boolean; card
        /// comes back at index 2.
        /// </summary>
        [SoapHeader("CrmSoapHeaderValue")]
        [SoapDocumentMethod(Ns + "GetCashCard", RequestNamespace = Ns, ResponseNamespace = Ns, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool GetCashCard(int condType, string condValue, string verifyCode, string cardCodeToCheck, string cardPassword, string cardInfo, bool isRetrievalFromCache, out string msg, out CashCard card)
        {
            object[] results = this.Invoke("GetCashCard", new object[] { condType, condValue, verifyCode, cardCodeToCheck, cardPassword, cardInfo, isRetrievalFromCache });
            msg = (string)results[1];
            card = (CashCard)results[2];
            return (bool)results[0];
        }

        /// <summary>
        /// Here cardCodeToCheck comes before verifyCode, the reverse of GetVipCoupon and
        /// GetCashCard, and the object array repeats this signature order. Swapping the two would
        /// send each value under the other's element.
        /// </summary>
        [SoapHeader("CrmSoapHeaderValue")]
        [SoapDocumentMethod(Ns + "GetVipCard", RequestNamespace = Ns, ResponseNamespace = Ns, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool GetVipCard(int condType, string condValue, string cardCodeToCheck, string verifyCode, out string msg, out VipCard card)
        {
            object[] results = this.Invoke("GetVipCard", new object[] { condType, condValue, cardCodeToCheck, verifyCode });
            msg = (string)results[1];
            card = (VipCard)results[2];
            return (bool)results[0];
        }

        /// <summary>
        /// One complex input, serialized from Crm_Vip_Info_In; the new member id and code come back
        /// in vipInfoOut at index 2.
        /// </summary>
        [SoapHeader("CrmSoapHeaderValue")]
        [SoapDocumentMethod(Ns + "VipRegisterInfo", RequestNamespace = Ns, ResponseNamespace = Ns, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool VipRegisterInfo(Crm_Vip_Info_In vipInfo, out string msg, out Crm_Vip_Info_Out vipInfoOut)
        {
            object[] results = this.Invoke("VipRegisterInfo", new object[] { vipInfo });
            msg = (string)results[1];
            vipInfoOut = (Crm_Vip_Info_Out)results[2];
            return (bool)results[0];
        }

        /// <summary>
        /// msg is the only out parameter, so the result array holds two entries.
        /// </summary>
        [SoapHeader("CrmSoapHeaderValue")]
        [SoapDocumentMethod(Ns + "UpdateVipInfo", RequestNamespace = Ns, ResponseNamespace = Ns, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool UpdateVipInfo(VipInfoUpdated vipInfo, out string msg)
        {
            object[] results = this.Invoke("UpdateVipInfo", new object[] { vipInfo });
            msg = (string)results[1];
            return (bool)results[0];
        }

        /// <summary>
        /// Six inputs ending in a bool requireValidDate; four out values follow msg.
        /// </summary>
        [SoapHeader("CrmSoapHeaderValue")]
        [SoapDocumentMethod(Ns + "GetVipCoupon", RequestNamespace = Ns, ResponseNamespace = Ns, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool GetVipCoupon(int condType, string condValue, string verifyCode, string cardCodeToCheck, string storeCode, bool requireValidDate, out string msg, out int vipId, out string vipCode, out Coupon[] coupons)
        {
            object[] results = this.Invoke("GetVipCoupon", new object[] { condType, condValue, verifyCode, cardCodeToCheck, storeCode, requireValidDate });
            msg = (string)results[1];
            vipId = (int)results[2];
            vipCode = (string)results[3];
            coupons = (Coupon[])results[4];
            return (bool)results[0];
        }

        /// <summary>
        /// updateCent is a double and updateType an int, and both are always written because they
        /// are value types; only msg comes back besides the flag.
        /// </summary>
        [SoapHeader("CrmSoapHeaderValue")]
        [SoapDocumentMethod(Ns + "UpdateVipCent", RequestNamespace = Ns, ResponseNamespace = Ns, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool UpdateVipCent(int vipId, double updateCent, int updateType, string storeCode, string posId, int billId, out string msg)
        {
            object[] results = this.Invoke("UpdateVipCent", new object[] { vipId, updateCent, updateType, storeCode, posId, billId });
            msg = (string)results[1];
            return (bool)results[0];
        }

        /// <summary>
        /// Uses the same head and article shapes as SaveRSaleBillArticles but returns coupon lists
        /// instead of money reductions; serverBillId comes back at index 2.
        /// </summary>
        [SoapHeader("CrmSoapHeaderValue")]
        [SoapDocumentMethod(Ns + "SaveRSaleBackBillArticles", RequestNamespace = Ns, ResponseNamespace = Ns, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool SaveRSaleBackBillArticles(RSaleBillHead billHead, RSaleBillArticle[] articles, out string msg, out int serverBillId, out OfferBackCoupon[] offerBackCoupons, out CouponPayback[] couponPaybacks)
        {
            object[] results = this.Invoke("SaveRSaleBackBillArticles", new object[] { billHead, articles });
            msg = (string)results[1];
            serverBillId = (int)results[2];
            offerBackCoupons = (OfferBackCoupon[])results[3];
            couponPaybacks = (CouponPayback[])results[4];
            return (bool)results[0];
        }

        /// <summary>
        /// Five out values at indexes 1 to 5: msg, the server bill id, a bill-level decMoney and
        /// two per-article arrays.
        /// </summary>
        [SoapHeader("CrmSoapHeaderValue")]
        [SoapDocumentMethod(Ns + "SaveRSaleBillArticles", RequestNamespace = Ns, ResponseNamespace = Ns, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool SaveRSaleBillArticles(RSaleBillHead billHead, RSaleBillArticle[] articles, out string msg, out int serverBillId, out double decMoney, out RSaleBillArticleDecMoney[] articleDecMoney, out RSaleBillArticlePromFlag[] articlePromFlags)
        {
            object[] results = this.Invoke("SaveRSaleBillArticles", new object[] { billHead, articles });
            msg = (string)results[1];
            serverBillId = (int)results[2];
            decMoney = (double)results[3];
            articleDecMoney = (RSaleBillArticleDecMoney[])results[4];
            articlePromFlags = (RSaleBillArticlePromFlag[])results[5];
            return (bool)results[0];
        }

        /// <summary>
        /// Returns a transId of the same int form that ConfirmTransCouponPayment and
        /// CancelTransCouponPayment take alongside the server bill id.
        /// </summary>
        [SoapHeader("CrmSoapHeaderValue")]
        [SoapDocumentMethod(Ns + "PrepareTransCouponPayment", RequestNamespace = Ns, ResponseNamespace = Ns, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool PrepareTransCouponPayment(int serverBillId, CouponPayment[] payments, out string msg, out int transId)
        {
            object[] results = this.Invoke("PrepareTransCouponPayment", new object[] { serverBillId, payments });
            msg = (string)results[1];
            transId = (int)results[2];
            return (bool)results[0];
        }

        /// <summary>
        /// Takes the transaction id, the server bill id and the total amount in that order; only
        /// msg and the flag come back.
        /// </summary>
        [SoapHeader("CrmSoapHeaderValue")]
        [SoapDocumentMethod(Ns + "ConfirmTransCouponPayment", RequestNamespace = Ns, ResponseNamespace = Ns, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool ConfirmTransCouponPayment(int transId, int serverBillId, double totalAmount, out string msg)
        {
            object[] results = this.Invoke("ConfirmTransCouponPayment", new object[] { transId, serverBillId, totalAmount });
            msg = (string)results[1];
            return (bool)results[0];
        }

        /// <summary>
        /// Same three inputs and outputs as ConfirmTransCouponPayment, under its own SOAP action.
        /// </summary>
        [SoapHeader("CrmSoapHeaderValue")]
        [SoapDocumentMethod(Ns + "CancelTransCouponPayment", RequestNamespace = Ns, ResponseNamespace = Ns, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool CancelTransCouponPayment(int transId, int serverBillId, double totalAmount, out string msg)
        {
            object[] results = this.Invoke("CancelTransCouponPayment", new object[] { transId, serverBillId, totalAmount });
            msg = (string)results[1];
            return (bool)results[0];
        }

        /// <summary>
        /// The single serverBillId input yields six out values at indexes 1 to 6, covering two
        /// amounts, an account name and two lists.
        /// </summary>
        [SoapHeader("CrmSoapHeaderValue")]
        [SoapDocumentMethod(Ns + "CheckOutRSaleBill", RequestNamespace = Ns, ResponseNamespace = Ns, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool CheckOutRSaleBill(int serverBillId, out string msg, out double amount, out double account, out string accountName, out OfferCoupon[] grantCoupons, out SaleMoneyLeftWhenPromCalc[] saleMoneyLeft)
        {
            object[] results = this.Invoke("CheckOutRSaleBill", new object[] { serverBillId });
            msg = (string)results[1];
            amount = (double)results[2];
            account = (double)results[3];
            accountName = (string)results[4];
            grantCoupons = (OfferCoupon[])results[5];
            saleMoneyLeft = (SaleMoneyLeftWhenPromCalc[])results[6];
            return (bool)results[0];
        }

        /// <summary>
        /// The widest call here: four inputs and nine out values, so the result array runs to index
        /// 9 and every cast below relies on that position count.
        /// </summary>
        [SoapHeader("CrmSoapHeaderValue")]
        [SoapDocumentMethod(Ns + "PrepareCheckOutRSaleBill", RequestNamespace = Ns, ResponseNamespace = Ns, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool PrepareCheckOutRSaleBill(int serverBillId, RSaleBillPayment[] payments, int payBackCouponVipId, bool isBz, out string msg, out double amount, out bool centFlag, out bool needBuyCent, out string accountName, out RSaleBillArticleCent[] articleCent, out RSaleBillArticleCoupon[] articleCoupon, out OfferBackCoupon[] paybackCoupon, out CouponPayback[] blackVipCouponPayback)
        {
            object[] results = this.Invoke("PrepareCheckOutRSaleBill", new object[] { serverBillId, payments, payBackCouponVipId, isBz });
            msg = (string)results[1];
            amount = (double)results[2];
            // Two bool flags sit at indexes 3 and 4; casting another boxed type to bool would
            // throw InvalidCastException.
            centFlag = (bool)results[3];
            needBuyCent = (bool)results[4];
            accountName = (string)results[5];
            articleCent = (RSaleBillArticleCent[])results[6];
            articleCoupon = (RSaleBillArticleCoupon[])results[7];
            paybackCoupon = (OfferBackCoupon[])results[8];
            blackVipCouponPayback = (CouponPayback[])results[9];
            return (bool)results[0];
        }

        /// <summary>
        /// Returns the transId that CrmCashCard hands back to its caller from CrmCashCardPay.
        /// </summary>
        [SoapHeader("CrmSoapHeaderValue")]
        [SoapDocumentMethod(Ns + "TransCashCardPayment", RequestNamespace = Ns, ResponseNamespace = Ns, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool TransCashCardPayment(int serverBillId, CashCardPayment[] payments, out string msg, out int transId)
        {
            object[] results = this.Invoke("TransCashCardPayment", new object[] { serverBillId, payments });
            msg = (string)results[1];
            transId = (int)results[2];
            return (bool)results[0];
        }

        /// <summary>
        /// Reverses a cash card transaction by transId and a total amount; CrmCashCard passes both
        /// through unchanged.
        /// </summary>
        [SoapHeader("CrmSoapHeaderValue")]
        [SoapDocumentMethod(Ns + "CancelTransCashCardPayment", RequestNamespace = Ns, ResponseNamespace = Ns, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool CancelTransCashCardPayment(int transId, double totalAmount, out string msg)
        {
            object[] results = this.Invoke("CancelTransCashCardPayment", new object[] { transId, totalAmount });
            msg = (string)results[1];
            return (bool)results[0];
        }
    }

    [XmlRoot(Namespace = PosWebService.Ns, IsNullable = false)]
    public partial class CrmSoapHeader : SoapHeader
    {
        /// <summary>
        /// Serialized as child elements of a CrmSoapHeader element in Ns, inside the header of each
        /// call.
        /// </summary>
        public string UserId;
        public string Password;
    }

    [XmlType(Namespace = PosWebService.Ns)]
    public partial class DeptArticleCode
    {
        /// <summary>
        /// Each public field becomes a child element named exactly after the field, so the names
        /// here must match the service schema, case included.
        /// </summary>
        public string DeptCode;
        public string ArticleCode;
    }

    [XmlType(Namespace = PosWebService.Ns)]
    public partial class ArticleVipDisc
    {
        /// <summary>
        /// Value-type fields such as these ints and doubles are always written and read; a missing
        /// element leaves the default 0.
        /// </summary>
        public int DiscBillId;
        public double DiscRate;
        public int PrecisionType;
        public double MultiDiscRate;
    }

    [XmlType(Namespace = PosWebService.Ns)]
    public partial class RSaleBillPayment
    {
        /// <summary>
        /// Payment line for CalcRSaleBillDecMoney and PrepareCheckOutRSaleBill: a pay type code and
        /// a double amount.
        /// </summary>
        public string PayTypeCode;
        public double PayMoney;
    }

    [XmlType(Namespace = PosWebService.Ns)]
    public partial class RSaleBillArticleDecMoney
    {
        /// <summary>
        /// Per-article amount keyed by an int article index, returned by CalcRSaleBillDecMoney and
        /// SaveRSaleBillArticles.
        /// </summary>
        public int ArticleInx;
        public double DecMoney;
    }

    [XmlType(Namespace = PosWebService.Ns)]
    public partial class Coupon
    {
        /// <summary>
        /// Coupon data returned by GetVipCouponToPay and GetVipCoupon.
        /// </summary>
        public int CouponType;
        public string CouponTypeName;
        public double Balance;
    }

    [XmlType(Namespace = PosWebService.Ns)]
    public partial class CouponPayLimit
    {
        public int CouponType;
        public double LimitMoney;
    }

    [XmlType(Namespace = PosWebService.Ns)]
    public partial class CashCard
    {
        /// <summary>
        /// Returned by GetCashCard. CardId is an int here, while CrmCashCardPay parses its card ids
        /// from strings into the CardId of CashCardPayment.
        /// </summary>
        public int CardId;
        public string CardCode;
        public int CardTypeId;
        public double Balance;
    }

    [XmlType(Namespace = PosWebService.Ns)]
    public partial class VipCard
    {
        /// <summary>
        /// Returned by GetVipCard; the three bool fields read as false and ValidCent as 0 when the
        /// response omits them.
        /// </summary>
        public int CardId;
        public string CardCode;
        public string VipName;
        public int CardTypeId;
        public string CardTypeName;
        public bool CanCent;
        public bool CanOwnCoupon;
        public bool CanDisc;
        public double ValidCent;
        public string Hello;
    }

    [XmlType(Namespace = PosWebService.Ns)]
    public partial class Crm_Vip_Info_In
    {
        /// <summary>
        /// Input of VipRegisterInfo. Unlike most types here, its element names are lower case or
        /// snake case, and they must stay so to match the service.
        /// </summary>
        public string e_mail;
        public string location_code;
        public string member_password;
        public string mobile;
        public string vipName;
        public string idcard_code;
        public string kinds_of_info;
        public string phone;
        public string ways_of_receive_info;
        public string post_code;
        public string contact_time;
        public string birthday;
        public string address;
        /// <summary>
        /// These five int fields are always sent, as 0 when the caller leaves them unset, since
        /// value types carry no omitted state here.
        /// </summary>
        public int vipType;
        public int gender;
        public int idcard_Type;
        public int job_type;
        public int income_type;
    }

    [XmlType(Namespace = PosWebService.Ns)]
    public partial class Crm_Vip_Info_Out
    {
        /// <summary>
        /// Output of VipRegisterInfo: the new member code and the numeric member id.
        /// </summary>
        public string member_code;
        public int member_id;
    }

    [XmlType(Namespace = PosWebService.Ns)]
    public partial class VipInfoUpdated
    {
        /// <summary>
        /// Input of UpdateVipInfo. Field casing is mixed, with Mobile and EMail beside vipName and
        /// birthday, and each element name follows its field exactly.
        /// </summary>
        public int CardId;
        public string vipName;
        public int gender;
        public string Mobile;
        public string EMail;
        public string Address;
        public string birthday;
        public string idcard_code;
        public string post_code;
    }

    [XmlType(Namespace = PosWebService.Ns)]
    public partial class RSaleBillHead
    {
        /// <summary>
        /// Bill head shared by SaveRSaleBillArticles and SaveRSaleBackBillArticles; SaleTime and
        /// AccountDate are plain strings, sent in whatever format the caller gives.
        /// </summary>
        public string StoreCode;
        public string PosId;
        public int BillId;
        public int BillType;
        public int VipId;
        public string SaleTime;
        public string AccountDate;
        public string Cashier;
        /// <summary>
        /// OriginalPosId and OriginalBillId are always part of the head; OriginalBillId is sent as
        /// 0 when unset.
        /// </summary>
        public string OriginalPosId;
        public int OriginalBillId;
    }

    [XmlType(Namespace = PosWebService.Ns)]
    public partial class RSaleBillArticle
    {
        /// <summary>
        /// One article line: Inx and OriginalInx are ints, and SaleNum and the money fields are
        /// doubles.
        /// </summary>
        public int Inx;
        public int OriginalInx;
        public string DeptCode;
        public string ArticleCode;
        public double SaleNum;
        public double SaleMoney;
        public double DiscMoney;
        public double VipDiscMoney;
        /// <summary>
        /// IsNoCent and IsNoProm go out as XML booleans, false when unset.
        /// </summary>
        public bool IsNoCent;
        public bool IsNoProm;
        public int VipDiscBillId;
        public double VipDiscRate;
    }

    [XmlType(Namespace = PosWebService.Ns)]
    public partial class RSaleBillArticlePromFlag
    {
    }

    [XmlType(Namespace = PosWebService.Ns)]
    public partial class OfferBackCoupon
    {
        /// <summary>
        /// Coupon offer returned by SaveRSaleBackBillArticles and PrepareCheckOutRSaleBill;
        /// ValidDate is a string and the amounts are doubles.
        /// </summary>
        public int CouponType;
        public string CouponTypeName;
        public string ValidDate;
        public double OfferMoney;
        public double Balance;
        public double Difference;
    }

    [XmlType(Namespace = PosWebService.Ns)]
    public partial class CouponPayback
    {
    }

    [XmlType(Namespace = PosWebService.Ns)]
    public partial class CouponPayment
    {
        /// <summary>
        /// Coupon payment line for PrepareTransCouponPayment: member id, coupon type and amount.
        /// </summary>
        public int VipId;
        public int CouponType;
        public double PayMoney;
    }

    [XmlType(Namespace = PosWebService.Ns)]
    public partial class OfferCoupon
    {
        /// <summary>
        /// Coupon granted by CheckOutRSaleBill; it has the same fields as OfferBackCoupon except
        /// Difference.
        /// </summary>
        public int CouponType;
        public string CouponTypeName;
        public string ValidDate;
        public double OfferMoney;
        public double Balance;
    }

    [XmlType(Namespace = PosWebService.Ns)]
    public partial class SaleMoneyLeftWhenPromCalc
    {
    }

    [XmlType(Namespace = PosWebService.Ns)]
    public partial class RSaleBillArticleCent
    {
    }

    [XmlType(Namespace = PosWebService.Ns)]
    public partial class RSaleBillArticleCoupon
    {
        /// <summary>
        /// Per-article coupon share returned by PrepareCheckOutRSaleBill.
        /// </summary>
        public int CouponType;
        public int ArticleInx;
        public double SharedMoney;
    }

    [XmlType(Namespace = PosWebService.Ns)]
    public partial class CashCardPayment
    {
        /// <summary>
        /// Built by CrmCashCard from parsed card id and amount strings and sent by
        /// TransCashCardPayment.
        /// </summary>
        public int CardId;
        public double PayMoney;
    }
}
