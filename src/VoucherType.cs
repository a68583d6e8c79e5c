namespace CrmLib
{
    /// <summary>
    /// 发放的券类型：优惠券或者折扣券
    /// </summary>
    public enum VoucherType
    {
        YouHui,
        ZheKou
    }
}
