/*
 * Request for app 0403 that submits one sale bill for the member given by member_id. The bill
 * nests a head with the transaction type, times and amount; a list of sub-bills, each with a store
 * code and articles; and two lists for the vouchers used and the per-article voucher discounts.
 * All values are strings, and nothing here checks lengths, formats or required fields, so the
 * limits noted in the comments must be kept by the caller.
 */
using System.Xml.Serialization;

namespace CrmLib.Model04._0403
{
    public class zalvivex_req : req
    {
        public zalvivex_req()
        {
            // Preset so the request is sent as app 0403.
            this.app = "0403";
        }

        private string _member_id;
        /// <summary>
        /// 会内码
        /// </summary>
        public string member_id
        {
            get
            {
                return this._member_id;
            }
            set
            {
                this._member_id = value;
            }
        }

        private bill _bill;
        /// <summary>
        /// 对象，单据信息，多笔单据查询正确规则请后台确认
        /// </summary>
        public bill bill
        {
            get
            {
                return this._bill;
            }
            set
            {
                this._bill = value;
            }
        }
    }

    /// <summary>
    /// The bill id is written as an attribute of the bill element; the other members become child
    /// elements.
    /// </summary>
    public class bill
    {
        /// <summary>
        /// The setter does not enforce the 16-character limit; longer text is sent as is.
        /// </summary>
        private string _id;
        /// <summary>
        /// 单据号(varchar2(16)，最大长度16，不能为空)
        /// </summary>
        [XmlAttribute]
        public string id
        {
            get
            {
                return this._id;
            }
            set
            {
                this._id = value;
            }
        }

        private head _head;
        /// <summary>
        /// 对象，单据抬头
        /// </summary>
        public head head
        {
            get
            {
                return this._head;
            }
            set
            {
                this._head = value;
            }
        }

        /// <summary>
        /// Written inside a sub_bill_list wrapper element, one sub_bill element per entry.
        /// </summary>
        private sub_bill[] _sub_bill_list;
        /// <summary>
        /// 列表，子单
        /// </summary>
        public sub_bill[] sub_bill_list
        {
            get
            {
                return this._sub_bill_list;
            }
            set
            {
                this._sub_bill_list = value;
            }
        }

        /// <summary>
        /// [XmlArray] keeps the default disc_voucher_code_list wrapper, and each entry is named
        /// after the code type.
        /// </summary>
        private code[] _disc_voucher_code_list;
        /// <summary>
        /// 列表，使用的优惠券
        /// </summary>
        [XmlArray]
        public code[] disc_voucher_code_list
        {
            get
            {
                return this._disc_voucher_code_list;
            }
            set
            {
                this._disc_voucher_code_list = value;
            }
        }

        /// <summary>
        /// Entries are written as item elements inside an article_voucher_disc_list wrapper, not
        /// under their type name.
        /// </summary>
        private article_voucher_disc[] _article_voucher_disc_list;
        /// <summary>
        /// 列表
        /// </summary>
        [XmlArray]
        [XmlArrayItem("item")]
        public article_voucher_disc[] article_voucher_disc_list
        {
            get
            {
                return this._article_voucher_disc_list;
            }
            set
            {
                this._article_voucher_disc_list = value;
            }
        }
    }

    public class head
    {
        /// <summary>
        /// The code is a single digit held as text; for example, a return is sent as "1" and a
        /// normal sale as "0".
        /// </summary>
        private string _type;
        /// <summary>
        /// 交易类型(0：正常销售；1：退货；2：订金或冥王星；3：冲销；4：前台取没有保管单的单号；5：冲销（用于纯券交易）；6，冥王星储值卡兑换，折扣不受限制；7，冥王星秒杀，折扣不受限制)
        /// </summary>
        public string type
        {
            get
            {
                return this._type;
            }
            set
            {
                this._type = value;
            }
        }

        private string _time_shopping;
        /// <summary>
        /// 交易时间(yyyy-mm-dd hh:mm:ss，不能为空)
        /// </summary>
        public string time_shopping
        {
            get
            {
                return this._time_shopping;
            }
            set
            {
                this._time_shopping = value;
            }
        }

        private string _date_account;
        /// <summary>
        /// 会计日期(yyyy-mm-dd，不能为空)
        /// </summary>
        public string date_account
        {
            get
            {
                return this._date_account;
            }
            set
            {
                this._date_account = value;
            }
        }

        /// <summary>
        /// When null, XmlSerializer leaves this element out of the bill head.
        /// </summary>
        private string _bill_id_old;
        /// <summary>
        /// 付款、退货的被冲销的单号/订金保管单号(varchar2(32)，最大长度32)
        /// </summary>
        public string bill_id_old
        {
            get
            {
                return this._bill_id_old;
            }
            set
            {
                this._bill_id_old = value;
            }
        }

        /// <summary>
        /// The amount is text formatted by the caller; it is passed to the service unchanged.
        /// </summary>
        private string _xfje_qqkzk;
        /// <summary>
        ///会员实际须付金额
        /// </summary>
        public string xfje_qqkzk
        {
            get
            {
                return this._xfje_qqkzk;
            }
            set
            {
                this._xfje_qqkzk = value;
            }
        }
    }

    public class sub_bill
    {
        /// <summary>
        /// Written as an attribute of each sub_bill element, not as a child.
        /// </summary>
        private string _inx;
        /// <summary>
        /// 对象,明细行里面有销售行
        /// </summary>
        [XmlAttribute]
        public string inx
        {
            get
            {
                return this._inx;
            }
            set
            {
                this._inx = value;
            }
        }

        /// <summary>
        /// Nothing here trims the value or checks it against the 50-character limit.
        /// </summary>
        private string _shop_code;
        /// <summary>
        /// 门店编码(varchar2(50)，最大长度50，不能为空)
        /// </summary>
        public string shop_code
        {
            get
            {
                return this._shop_code;
            }
            set
            {
                this._shop_code = value;
            }
        }

        /// <summary>
        /// The articles of this sub-bill, written inside an article_list wrapper element.
        /// </summary>
        private article[] _article_list;
        /// <summary>
        /// 列表,
        /// </summary>
        public article[] article_list
        {
            get
            {
                return this._article_list;
            }
            set
            {
                this._article_list = value;
            }
        }
    }
}
