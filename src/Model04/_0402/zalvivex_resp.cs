/*
 * Response for app 0402 that returns an article list built from the same article type as the
 * request.
 */
namespace CrmLib.Model04._0402
{
    public class zalvivex_resp : resp
    {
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
