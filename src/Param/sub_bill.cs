/*
 * One sub-receipt entry in SPList.sub_bill_list: string inx, shop_code and sktno, plus its own
 * article array.
 */
namespace CrmLib.Param
{
    public class sub_bill
    {
        private string _inx;
        private string _shop_code;
        private string _sktno;
        private article[] _article_list;

        /// <summary>
        /// 小票序号
        /// </summary>
        public string inx
        {
            get { return _inx; }
            set { _inx = value; }
        }
        /// <summary>
        /// 小票所在门店
        /// </summary>
        public string shop_code
        {
            get { return _shop_code; }
            set { _shop_code = value; }
        }
        /// <summary>
        /// 收款机号
        /// </summary>
        public string sktno
        {
            get { return _sktno; }
            set { _sktno = value; }
        }

        /// <summary>
        /// Each sub_bill keeps a separate array reference, so its articles are distinct from
        /// SPList.article_list unless a caller assigns the same array to both.
        /// </summary>
        public article[] article_list
        {
            get { return _article_list; }
            set { _article_list = value; }
        }

    }
}
