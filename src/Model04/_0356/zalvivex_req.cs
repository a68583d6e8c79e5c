/*
 * Request for app 0356 that sends lottery entries. It declares its own lottery class, separate
 * from the 0355 one even though the fields match, so values must be copied field by field between
 * the two.
 */
using System.Xml.Serialization;

namespace CrmLib.Model04._0356
{
    public class zalvivex_req : req
    {
        public zalvivex_req()
        {
            // Preset so the request identifies itself as app 0356.
            this.app = "0356";
        }

        /// <summary>
        /// With no XmlElement attribute, the array is written inside a lottery_list wrapper
        /// element, unlike the flat 0355 response list.
        /// </summary>
        private lottery[] _lottery_list;
        /// <summary>
        /// 列表结构
        /// </summary>

        public lottery[] lottery_list
        {
            get
            {
                return this._lottery_list;
            }
            set
            {
                this._lottery_list = value;
            }
        }
    }

    /// <summary>
    /// Unset fields stay null and are left out of the XML.
    /// </summary>
    public class lottery
    {
        /// <summary>
        /// 供辅助确定逻辑主键的键,每批次上传要保证lottery_code+vch_number+line_number+receive_sequence+lottery_date的组合值不重复
        /// </summary>
        [XmlAttribute]

        public string lottery_code;

        /// <summary>
        /// 彩金状态
        /// </summary>
        [XmlAttribute]

        public string cjzt;

        /// <summary>
        /// 交易日期
        /// </summary>
        [XmlAttribute]

        public string bj_zf;

        /// <summary>
        /// 折扣方式
        /// </summary>
        [XmlAttribute]

        public string zjdj;

        /// <summary>
        /// 折扣
        /// </summary>
        [XmlAttribute]

        public string zjsj;

        /// <summary>
        /// 彩金比例
        /// </summary>
        [XmlAttribute]

        public string ljsj;

    }
}
