/*
 * Response body for app 0000 that adds the session id and the server time to the fields it
 * inherits from resp; both are plain strings and are not checked for format.
 */
using System.Xml.Serialization;

namespace CrmLib.Model04._0000
{
    public class zalvivex_resp : resp
    {
        private string _session_id;
        /// <summary>
        /// 开门session_id，仅开门成功（msg_id=＂0000＂）时返回。后续请求都需要带上此session_id。
        /// 对于老版本客户端，如果成功连接webservice，session_id会被强制替换成webservice连接的session_id。
        /// </summary>
        public string session_id
        {
            get
            {
                return this._session_id;
            }
            set
            {
                this._session_id = value;
            }
        }

        /// <summary>
        /// Kept as the text the service sends; callers parse it themselves.
        /// </summary>
        private string _current_time;
        /// <summary>
        /// 当前请求时间(yyyy-mm-dd hh:mm:ss)
        /// </summary>
        public string current_time
        {
            get
            {
                return this._current_time;
            }
            set
            {
                this._current_time = value;
            }
        }

    }
}
