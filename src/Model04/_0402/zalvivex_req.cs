/*
 * Request for app 0402 that sends a member type, a date and a list of article entries; the
 * constructor presets app. The same article type is also used by the 0402 response.
 */
using System.Xml.Serialization;

namespace CrmLib.Model04._0402
{
    public class zalvivex_req : req
    {
        public zalvivex_req()
        {
            this.app = "0402";
        }

        private string _member_type;
        /// <summary>
        /// 会员类型编码。
        /// </summary>
        public string member_type
        {
            get
            {
                return this._member_type;
            }
            set
            {
                this._member_type = value;
            }
        }

        /// <summary>
        /// The format is not checked here, so text in any other form reaches the service unchanged.
        /// </summary>
        private string _datetime;
        /// <summary>
        /// 当前日期。格式：yyyy-mm-dd。
        /// </summary>
        public string datetime
        {
            get
            {
                return this._datetime;
            }
            set
            {
                this._datetime = value;
            }
        }

        private article[] _article_list;
        /// <summary>
        /// 列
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
