namespace CrmLib
{
    /// <summary>
    /// 项目模式：O2OQZJ 和 B2CQZJ 走 socket 报文，B2CWEBZQJ 走 WebService
    /// </summary>
    public enum ModelType
    {
        O2OQZJ,
        B2CQZJ,
        B2CWEBZQJ
    }
}
