/*
 * Defines the response shape for the 0302 request: a resp subclass carrying a list of purchase
 * line rows, mapped to and from XML by XmlSerializer. Each row is one item element. All of its
 * values are XML attributes kept as strings, including quantities, amounts and points, so any
 * parsing into numbers falls to the caller.
 */
using System;
using CrmLib.Model04;
using System.Xml.Serialization;
namespace CrmLib.CommonModel._0302
{
    /// <summary>
    /// 消费记录
    /// </summary>
    [Serializable]
    public class zalvivex_resp:resp
    {
        private item[] _item;

        /// <summary>
        /// XmlElement on an array makes each entry a repeated item element directly under the
        /// response, with no wrapping container element.
        /// </summary>
        [XmlElement("item")]
        public item[] item
        {
            get { return _item; }
            set { _item = value; }
        }

    }
    [Serializable]
    public class item
    {
        /// <summary>
        /// Every field of item is an attribute, so one row serializes as a single item element with
        /// no child nodes.
        /// </summary>
        private string _seq_id;
        /// <summary>
        ///小票交易流水
        /// </summary>
        [XmlAttribute()]
        public string seq_id
        {
            get { return _seq_id; }
            set { _seq_id = value; }
        }

        private string _shop_name;
        /// <summary>
        ///门店名称
        /// </summary>
        [XmlAttribute()]
        public string shop_name
        {
            get { return _shop_name; }
            set { _shop_name = value; }
        }

        private string _pos_id;
        /// <summary>
        ///收银机号
        /// </summary>
        [XmlAttribute()]
        public string pos_id
        {
            get { return _pos_id; }
            set { _pos_id = value; }
        }

        private string _bill_id;
        /// <summary>
        ///小票号
        /// </summary>
        [XmlAttribute()]
        public string bill_id
        {
            get { return _bill_id; }
            set { _bill_id = value; }
        }

        /// <summary>
        /// Shopping time is free text, and this class enforces no date format on it.
        /// </summary>
        private string _time_shopping;
        /// <summary>
        ///购物时间
        /// </summary>
        [XmlAttribute()]
        public string time_shopping
        {
            get { return _time_shopping; }
            set { _time_shopping = value; }
        }

        /// <summary>
        /// Unlike its neighbours, this attribute has no description; it is written and read like
        /// the rest, as a plain string.
        /// </summary>
        private string _prod_code;
        [XmlAttribute()]
        public string prod_code
        {
            get { return _prod_code; }
            set { _prod_code = value; }
        }

        private string _prod_name;
        /// <summary>
        ///商品名称
        /// </summary>
        [XmlAttribute()]
        public string prod_name
        {
            get { return _prod_name; }
            set { _prod_name = value; }
        }

        /// <summary>
        /// Quantity, amount, discount and points are all strings, so a value like 1.5 arrives
        /// exactly as text and is neither checked nor converted here.
        /// </summary>
        private string _sale_num;
        /// <summary>
        ///数量
        /// </summary>
        [XmlAttribute()]
        public string sale_num
        {
            get { return _sale_num; }
            set { _sale_num = value; }
        }

        private string _sale_m;
        /// <summary>
        ///单品实收
        /// </summary>
        [XmlAttribute()]
        public string sale_m
        {
            get { return _sale_m; }
            set { _sale_m = value; }
        }

        private string _disc_m;
        /// <summary>
        ///单品优惠
        /// </summary>
        [XmlAttribute()]
        public string disc_m
        {
            get { return _disc_m; }
            set { _disc_m = value; }
        }

        private string _cent;
        /// <summary>
        ///赠送积分
        /// </summary>
        [XmlAttribute()]
        public string cent
        {
            get { return _cent; }
            set { _cent = value; }
        }
    }
}
