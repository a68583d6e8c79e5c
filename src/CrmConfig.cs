/*
 * Holds the connection settings that CrmObj passes to each CRM helper it builds: session id,
 * address, port, web service URL, store login, two card keys and project mode. Every setting is a
 * plain mutable field or property, so callers fill the object before calling a factory method.
 * login must be set before a Crm_CW helper is built, because its constructor reads the login's
 * fields.
 */
using CrmLib.Model04._0000;

namespace CrmLib
{
    public class CrmConfig
    {
        /// <summary>
        /// Passed on unchanged as the service address; DynamicCode appends "?WSDL" to it when it
        /// fetches the service description.
        /// </summary>
        public string WebServiceUrl;
        public CrmConfig()
        {
            // Every new config defaults to the O2OQZJ mode, so callers that never set ModelType
            // still pass that value on.
            this.ModelType = CrmLib.ModelType.O2OQZJ;
        }

        string _Session_id;
        /// <summary>
        /// crm 的sessionid
        /// </summary>
        public string Session_id
        {
            get { return _Session_id; }
            set { _Session_id = value; }
        }

        string _IP;
        /// <summary>
        /// crm的ip
        /// </summary>
        public string IP
        {
            get { return _IP; }
            set { _IP = value; }
        }
        int _port;
        /// <summary>
        /// crm的端口
        /// </summary>
        public int port
        {
            get { return _port; }
            set { _port = value; }
        }
        string _crmKey1;
        /// <summary>
        /// 充值卡的参数设置key1
        /// </summary>
        public string crmKey1
        {
            get { return _crmKey1; }
            set { _crmKey1 = value; }
        }
        string _crmKey2;
        /// <summary>
        /// 充值卡的参数设置key2
        /// </summary>
        public string crmKey2
        {
            get { return _crmKey2; }
            set { _crmKey2 = value; }
        }
        /// <summary>
        /// crm 门店登录信息
        /// </summary>
        private Model04._0000.zalvivex_req _login;

        public Model04._0000.zalvivex_req login
        {
            get { return _login; }
            set { _login = value; }
        }

        private ModelType _Modeltype;
        /// <summary>
        /// 使用的项目模式
        /// </summary>
        public ModelType ModelType
        {
            get { return _Modeltype; }
            set { _Modeltype = value; }
        }
    }
}
