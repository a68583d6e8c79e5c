/*
 * Packs values for an order payment step: a string step and bill id, string flags, an int
 * payBackCouponVipId and a pay array. Flags such as cash_on_delivery, bNoXFJE and xp_yq are text,
 * so their 0/1 codes must be set as strings. Nothing here checks them.
 */
namespace CrmLib.Param
{
    public class OrderSubmitInfo
    {

        private string _step;
        private string _server_bill_id;
        private string _cash_on_delivery;
        private string _bNoXFJE;
        /// <summary>
        /// The only int field: it reads 0 when never set and keeps no leading zeros, so 100293988
        /// is held as that plain integer, well within int range.
        /// </summary>
        private int _payBackCouponVipId;
        private string _xp_yq;
        private pay[] _pay_list;

        public string step
        {
            get { return _step; }
            set { _step = value; }
        }
        /// <summary>
        /// 订单ID
        /// </summary>
        public string server_bill_id
        {
            get { return _server_bill_id; }
            set { _server_bill_id = value; }
        }
        /// <summary>
        /// 1：付款时取消
        ///0： 可参与促活动(如果重推导购券则变为可取消)
        /// </summary>
        public string cash_on_delivery
        {
            // Null or empty is not among the documented codes, so readers decide what an unset
            // value means.
            get { return _cash_on_delivery; }
            set { _cash_on_delivery = value; }
        }
        /// <summary>
        /// 不能参与消费金额活动
        /// </summary>
        public string bNoXFJE
        {
            get { return _bNoXFJE; }
            set { _bNoXFJE = value; }
        }
        /// <summary>
        /// 将要给此卡的VIP号赠送交易返券(小票应该打印的)
        ///        示例：00293987
        ///        当顾客以电子券付款时，如果该电子券是一张交易返券，电子券支付后，会给输入的vip号赠送码为00293987的交易返券
        ///                              
        ///        请注意：
        ///        电子券作为payBackCouponVipId参数与pay.type=35时的输入的vip号不同。定义发放的都是积分流水。如：机器上输入的vip号是00293987—用pay.type=35参数传入，则对会员进行查询时会看到40分的积分流水。
        ///                                                         但是我要送一张交易返券给vip是00293988，则需要用payBackCouponVipId=100293988参数传入。
        ///                               
        /// </summary>
        public int payBackCouponVipId
        {
            get { return _payBackCouponVipId; }
            set { _payBackCouponVipId = value; }
        }
        /// <summary>
        /// 是否存在优惠券	0 无;1 有
        /// </summary>
        public string xp_yq
        {
            get { return _xp_yq; }
            set { _xp_yq = value; }
        }
        /// <summary>
        /// 付款数据列表 
        /// </summary>
        public pay[] pay_list
        {
            // Returns the stored array itself, so changing its entries changes this object.
            get { return _pay_list; }
            set { _pay_list = value; }
        }

    }
}
