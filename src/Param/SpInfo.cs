/*
 * Bundles three string values, fdbh, sktno and subinx, with an array of sp rows, all behind plain
 * get/set properties.
 */
namespace CrmLib.Param
{
    public class SpInfo
    {
        private string _fdbh;
        private string _sktno;
        private string _subinx;
        private sp[] _splist;
        /// <summary>
        /// 分店编号
        /// </summary>
        public string fdbh
        {
            get { return _fdbh; }
            set { _fdbh = value; }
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
        /// 子小票号
        /// </summary>
        public string subinx
        {
            get { return _subinx; }
            set { _subinx = value; }
        }
        /// <summary>
        /// 商品列表
        /// </summary>
        public sp[] sparray
        {
            // The array lives in _splist but is exposed as sparray; it is returned by reference
            // and is null until set.
            get { return _splist; }
            set { _splist = value; }
        }


    }
}
