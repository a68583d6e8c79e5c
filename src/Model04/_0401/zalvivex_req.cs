/*
 * Request for app 0401 that looks up one member by the phone number, e-membership number or card
 * number held in member_code; the constructor presets app.
 */
using System.Xml.Serialization;

namespace CrmLib.Model04._0401
{
    public class zalvivex_req : req
    {
        public zalvivex_req()
        {
            this.app = "0401";
        }

        private string _member_code;
        /// <summary>
        /// 会员识别信息，手机｜电子会员证号｜会员卡号（varchar2(50)，最大长度50，不能为空）
        /// </summary>
        public string member_code
        {
            get
            {
                return this._member_code;
            }
            set
            {
                this._member_code = value;
            }
        }
    }
}
