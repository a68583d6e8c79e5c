/*
 * Request for app 0355 that carries a list of lottery entries; the constructor presets app, so
 * callers need not set it.
 */
using System.Xml.Serialization;

namespace CrmLib.Model04._0355
{
    public class zalvivex_req : req
    {
        public zalvivex_req()
        {
            this.app = "0355";
        }

        /// <summary>
        /// Uses the lottery class declared with the 0355 response.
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
}
