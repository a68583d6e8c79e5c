/*
 * Extends resp with the 0410 completed-payment list, an array of this namespace's item that stays
 * null when the response carries none.
 */
using System.Xml.Serialization;

namespace CrmLib.Model04._0410
{
    /// <summary>
    /// 主CRM返回数据
    /// </summary>
    public class zalvivex_resp : resp
    {
        private item[] _pay_article_list;	 /// <summary>
        /// 已完成支付清单
        /// 
        /// </summary>
        public item[] pay_article_list
        {
            get { return _pay_article_list; }
            set { _pay_article_list = value; }
        }

    }
}
