namespace CrmLib.Model04
{
    /// <summary>
    /// Has no members. It is a separate type from the zalvivex_req that CrmConfig.login uses, which
    /// lives in Model04._0000.
    /// </summary>
    public class zalvivex_req
    {
        public zalvivex_req()
        {
            
        }
    }
}
