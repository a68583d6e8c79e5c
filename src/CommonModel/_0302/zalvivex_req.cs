/*
 * Describes the request for the 0302 call. The constructor fixes the inherited app attribute to
 * "0302", and a cond element carries the member card number plus a start and end date. All three
 * cond values are XML attributes held as plain strings, so these classes do not enforce the
 * YYYYMMDD format or the required card number.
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
    public class zalvivex_req:req
    {
        public zalvivex_req()
        {
            this.app = "0302";
        }

        private cond _cond;

        public cond cond
        {
            get { return _cond; }
            set { _cond = value; }
        }

    }

    [Serializable]
    public class cond
    {
        private string _vip_id;
        /// <summary>
        ///must
        ///VIP卡号
        /// </summary>
        [XmlAttribute()]
        public string vip_id
        {
            get { return _vip_id; }
            set { _vip_id = value; }
        }

        private string _date1;
        /// <summary>
        ///开始日期
        ///YYYYMMDD
        /// </summary>
        [XmlAttribute()]
        public string date1
        {
            get { return _date1; }
            set { _date1 = value; }
        }

        private string _date2;
        /// <summary>
        ///结束日期
        ///YYYYMMDD
        /// </summary>
        [XmlAttribute()]
        public string date2
        {
            get { return _date2; }
            set { _date2 = value; }
        }
    }
}
