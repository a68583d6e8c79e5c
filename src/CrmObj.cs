/*
 * Builds CRM helper objects from one CrmConfig. The member, order and stored-value card methods
 * each build a new Crm from the same six settings and return it under a different interface. The
 * cash card method builds a CrmCashCard, which also takes the two card keys, and the last method
 * builds a Crm_CW. Nothing is cached, so every call returns a fresh object.
 */
using CrmLib.Model04._0000;


namespace CrmLib
{
    public class CrmObj
    {
        /// <summary>
        /// 创建会员crm工具类
        /// </summary>
        public static ICrmHY GetHYCrmObj(CrmConfig config)
        {

            Crm crm = new Crm(config.Session_id, config.IP, config.port, config.WebServiceUrl, config.login, config.ModelType);
            return crm;
        }

        /// <summary>
        /// 创建订单crm工具类
        /// </summary>
        public static ICrmOrder GetOrderCrmObj(CrmConfig config)
        {

            Crm crm = new Crm(config.Session_id, config.IP, config.port, config.WebServiceUrl, config.login, config.ModelType);
            return crm;
        }

        /// <summary>
        /// 创建储值卡crm工具类
        /// </summary>
        public static IDisCard GetCardCrmObj(CrmConfig config)
        {

            Crm crm = new Crm(config.Session_id, config.IP, config.port, config.WebServiceUrl, config.login, config.ModelType);
            return crm;
        }

        /// <summary>
        /// 创建充值卡crm工具类
        /// </summary>
        public static ICrmCashCard GetCashCardCrmObj(CrmConfig config)
        {
            // The two card keys from the config reach only this helper; the other factory methods
            // leave them out.
            CrmCashCard crm = new CrmCashCard(config.Session_id, config.IP, config.port, config.WebServiceUrl, config.login, config.ModelType, config.crmKey1, config.crmKey2);

            return crm;
        }



        /// <summary>
        /// Crm_CW copies its credentials into its own fields, so the config used here affects only
        /// this Crm_CW instance.
        /// </summary>
        public static ICrm_Cw GetCrmCWObj(CrmConfig config)
        {
            // A null config.login throws here, because the Crm_CW constructor reads its fields.
            Crm_CW crm = new Crm_CW(config.Session_id, config.IP, config.port, config.WebServiceUrl, config.login, config.ModelType);
            return crm;
        }

    }
}
