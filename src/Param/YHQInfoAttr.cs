namespace CrmLib.Param
{
    /// <summary>
    /// A coupon to gift to a member: the coupon id, its valid date and its amount.
    /// </summary>
    public class YHQInfoAttr
    {
        /// <summary>
        /// 券号
        /// </summary>
        public string id { get; set; }

        /// <summary>
        /// 有效期 2015-04-07
        /// </summary>
        public string date_valid { get; set; }

        /// <summary>
        /// 券金额
        /// </summary>
        public string amount { get; set; }
    }
}
