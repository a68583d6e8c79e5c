/*
 * Wraps a returned hdfkitem array; the property stores and returns the array reference as given,
 * possibly null.
 */
namespace CrmLib.Result
{
    public class HDFKReturnInfo
    {
        private hdfkitem[] m_payArticleList;

        public hdfkitem[] pay_article_list
        {
            get
            {
                return m_payArticleList;
            }
            set
            {
                m_payArticleList = value;
            }
        }
    }
}
