/*
 * Response for app 0401 that wraps one member record. Every member value, including points,
 * balances, dates and yes/no flags, is held as a string exactly as the service sends it. The
 * setters do no parsing or checks, so callers must convert values and handle null or empty text
 * themselves. Only id is read from an XML attribute; the rest are child elements named after their
 * properties.
 */
using System.Xml.Serialization;

namespace CrmLib.Model04._0401
{
    public class zalvivex_resp : resp
    {

        /// <summary>
        /// Stays null when the response carries no member element, so check it before reading any
        /// fields.
        /// </summary>
        private member _member;
        /// <summary>
        /// 会员
        /// </summary>
        public member member
        {
            get
            {
                return this._member;
            }
            set
            {
                this._member = value;
            }
        }
    }

    /// <summary>
    /// Plain data record with no defaults; any value the service leaves out stays null.
    /// </summary>
    public class member
    {
        /// <summary>
        /// Read from the id attribute of the member element, not from a child element.
        /// </summary>
        private string _id;
        /// <summary>
        /// 会员内码(varchar2(50))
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

        private string _name;
        /// <summary>
        /// 会员姓名(varchar2(50))
        /// </summary>
        public string name
        {
            get
            {
                return this._name;
            }
            set
            {
                this._name = value;
            }
        }

        private string _type_code;
        /// <summary>
        /// 会员类型编码(varchar2(50))
        /// </summary>
        public string type_code
        {
            get
            {
                return this._type_code;
            }
            set
            {
                this._type_code = value;
            }
        }

        private string _type_name;
        /// <summary>
        /// 会员类型名称(varchar2(50))
        /// </summary>
        public string type_name
        {
            get
            {
                return this._type_name;
            }
            set
            {
                this._type_name = value;
            }
        }

        /// <summary>
        /// Kept as yyyy-mm-dd text; check that it is not empty before parsing or comparing it.
        /// </summary>
        private string _date_valid;
        /// <summary>
        /// 有效期(yyyy-mm-dd)
        /// </summary>
        public string date_valid
        {
            get
            {
                return this._date_valid;
            }
            set
            {
                this._date_valid = value;
            }
        }

        /// <summary>
        /// The flag is text, so compare it with "0" or "1" as strings, not as numbers.
        /// </summary>
        private string _discount_method;
        /// <summary>
        /// 积分计算折扣类型(0：表示在积分计算时正常计算折扣；1：积分得2倍)
        /// </summary>
        public string discount_method
        {
            get
            {
                return this._discount_method;
            }
            set
            {
                this._discount_method = value;
            }
        }

        private string _lastdate_shopping;
        /// <summary>
        /// 上次交易日期(yyyy-mm-dd)
        /// </summary>
        public string lastdate_shopping
        {
            get
            {
                return this._lastdate_shopping;
            }
            set
            {
                this._lastdate_shopping = value;
            }
        }

        /// <summary>
        /// Like the other 0/1 flags here, this is null when the service sends no value, so a plain
        /// comparison with "1" treats null as not set.
        /// </summary>
        private string _save_shopping_detail;
        /// <summary>
        /// 是否保存详细消费金额和次数(0：不保存；1：保存)
        /// </summary>
        public string save_shopping_detail
        {
            get
            {
                return this._save_shopping_detail;
            }
            set
            {
                this._save_shopping_detail = value;
            }
        }

        private string _permit_voucher;
        /// <summary>
        /// 是否可使用优惠券(0：不可使用；1：可使用)
        /// </summary>
        public string permit_voucher
        {
            get
            {
                return this._permit_voucher;
            }
            set
            {
                this._permit_voucher = value;
            }
        }

        private string _permit_valuedcard;
        /// <summary>
        /// 是否可使用储值卡(0：不可使用；1：可使用)
        /// </summary>
        public string permit_valuedcard
        {
            get
            {
                return this._permit_valuedcard;
            }
            set
            {
                this._permit_valuedcard = value;
            }
        }

        /// <summary>
        /// Point values arrive as text, so convert them before adding or comparing; as strings,
        /// "100" sorts before "20".
        /// </summary>
        private string _cumulate_cent;
        /// <summary>
        /// 累计消费积分
        /// </summary>
        public string cumulate_cent
        {
            get
            {
                return this._cumulate_cent;
            }
            set
            {
                this._cumulate_cent = value;
            }
        }

        private string _cent_available;
        /// <summary>
        /// 可用积分
        /// </summary>
        public string cent_available
        {
            get
            {
                return this._cent_available;
            }
            set
            {
                this._cent_available = value;
            }
        }

        private string _cent_period;
        /// <summary>
        /// 历史结转积分
        /// </summary>
        public string cent_period
        {
            get
            {
                return this._cent_period;
            }
            set
            {
                this._cent_period = value;
            }
        }

        private string _cent_bn;
        /// <summary>
        /// bn积分
        /// </summary>
        public string cent_bn
        {
            get
            {
                return this._cent_bn;
            }
            set
            {
                this._cent_bn = value;
            }
        }

        /// <summary>
        /// The balance is text; parse it before any arithmetic.
        /// </summary>
        private string _czkye;
        /// <summary>
        /// 储值卡余额
        /// </summary>
        public string czkye
        {
            get
            {
                return this._czkye;
            }
            set
            {
                this._czkye = value;
            }
        }

        /// <summary>
        /// No description is given for this value; it is stored as received, like the other fields.
        /// </summary>
        private string _yhqye;
        public string yhqye
        {
            get
            {
                return this._yhqye;
            }
            set
            {
                this._yhqye = value;
            }
        }

        /// <summary>
        /// Also stored as received, with no description.
        /// </summary>
        private string _hello;
        public string hello
        {
            get
            {
                return this._hello;
            }
            set
            {
                this._hello = value;
            }
        }

        /// <summary>
        /// Both amounts are text; parse xfje and xfje_max before comparing them with each other or
        /// with a sale.
        /// </summary>
        private string _xfje;
        /// <summary>
        /// 会员消费金额
        /// </summary>
        public string xfje
        {
            get
            {
                return this._xfje;
            }
            set
            {
                this._xfje = value;
            }
        }

        private string _xfje_max;
        /// <summary>
        /// 会员最高单笔金额
        /// </summary>
        public string xfje_max
        {
            get
            {
                return this._xfje_max;
            }
            set
            {
                this._xfje_max = value;
            }
        }
    }
}
