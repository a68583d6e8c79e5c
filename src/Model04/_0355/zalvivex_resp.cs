/*
 * Response for app 0355 that returns lottery entries, plus the lottery type the 0355 request also
 * uses. Every lottery field is a string written as an XML attribute.
 */
using System.Xml.Serialization;

namespace CrmLib.Model04._0355
{
    public class zalvivex_resp : resp
    {
        private lottery[] _lottery_list;
        /// <summary>
        /// 列表结构
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("lottery")]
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
    /// No field has a default, so unset fields stay null and XmlSerializer leaves their attributes
    /// out.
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
