namespace CrmLib
{
    /// <summary>
    /// String codes passed to the CRM service. They are exposed as properties, so callers cannot
    /// reassign them.
    /// </summary>
    public static class OperateType
    {
        /// <summary>
        /// 准备执行
        /// </summary>
        public static string Prepare { get { return "prepare"; } }
        /// <summary>
        /// 执行
        /// </summary>
        public static string Confirm { get { return "confirm"; } }
        /// <summary>
        /// 取消执行
        /// </summary>
        public static string Cancel { get { return "cancel"; } }

        /// <summary>
        /// Single-letter flag values for yes/no fields.
        /// </summary>
        public static string Yes { get { return "Y"; } }
        public static string No { get { return "N"; } }

        /// <summary>
        /// 退货
        /// </summary>
        public static string Return { get { return "return"; } }

        /// <summary>
        /// 零售
        /// </summary>
        public static string Sale { get { return "sale"; } }
        /// <summary>
        /// 支付
        /// </summary>
        public static string Pay { get { return "pay"; } }
    }



}
