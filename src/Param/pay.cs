namespace CrmLib.Param
{
    /// <summary>
    /// One payment split. All values are strings, so type keeps its leading zero ("01", not "1")
    /// and amount is formatted by the caller; yhqid stays null unless set.
    /// </summary>
    public class pay
    {
        private string _inx;
        private string _type;
        private string _amount;
        private string _yhqid;


        /// <summary>
        /// 序号
        /// 必填
        /// </summary>
        public string inx
        {
            get { return _inx; }
            set { _inx = value; }
        }
        /// <summary>
        /// 支付方式
        /// 01： 现金
        ///02： 银行卡 或 购物券
        ///03： 定额券
        ///04： 折扣券（打折时）
        ///08： 积分
        ///12： 微信
        ///14： 支付宝
        ///21:  和包
        ///35： 交易返券
        ///90： 10%优惠收入
        ///91： 10%劵收入
        ///92： 90.5折
        ///93： 95.3折
        ///94： 97.7折
        ///95： 客户服务财务类编码（如：9a中的a要与财务9a编码匹配）
        ///99： 10%积分收入
        ///必填
        /// </summary>
        public string type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// 支付金额
        /// 正值
        /// <=本次购物小票金额(刨除已支付金额)
        /// 必填
        /// </summary>
        public string amount
        {
            get { return _amount; }
            set { _amount = value; }
        }
        /// <summary>
        /// 优惠券号 条件必填
        /// 在01-07情况下，需要传存优惠劵中的卡号
        /// 在35情况下，需要给35号交易返券传入劵号
        /// </summary>
        public string yhqid
        {
            get { return _yhqid; }
            set { _yhqid = value; }
        }

    }
}
