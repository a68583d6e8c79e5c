/*
 * Wraps the threshold-amount group for 0404. It holds a single item of this namespace rather than
 * an array, so it can carry only one item child.
 */
using System.Xml.Serialization;

namespace CrmLib.Model04._0404
{
    /// <summary>
    /// 满额金额组
    /// 只返回一个节点，包含四个相同数量和名称的节点数
    /// </summary>
    public class amount_list_waiting_grant_voucher
    {
        private item _item;	 /// <summary>
        /// 满额金额明细
        /// </summary>
        public item item
        {
            get { return _item; }
            set { _item = value; }
        }

    }
}
