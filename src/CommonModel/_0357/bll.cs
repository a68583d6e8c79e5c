using System.Xml.Serialization;
using CrmLib.Model04;

namespace CrmLib.CommonModel._0357
{
    /// <summary>
    /// 会员信息修改（修改手机号）
    /// <req app="0357" fun="CreateOrder" stamp="附加域-不处理">
    ///<member_code>U201504100406154791110b5054d32e8</member_code>
    ///<active_code></active_code>
    /// </req>
    /// </summary>
    public class zalvivex_req : req
    {
        public zalvivex_req()
        {
            // Service code 0357; an empty active_code is still written as an empty element, as in
            // the example, while null omits it.
            app = "0357";
        }

        /// <summary>
        /// 会员卡号
        /// </summary>
        public string member_code { get; set; }

        /// <summary>
        ///验证码
        /// </summary>
        public string active_code { get; set; }
    }


    /// <summary>
    /// member_id and balance arrive as child elements and are left as text.
    /// </summary>
    public class zalvivex_resp : resp
    {
        /// <summary>
        /// 会员编号
        /// </summary>
        public string member_id { get; set; }

        /// <summary>
        /// 余额
        /// </summary>
        public string balance { get; set; }
    }
}
