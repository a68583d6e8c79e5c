/*
 * Collects registration values as strings behind plain properties. Only idcard_Type has a default;
 * every other value is null until set. The required marks in the docs are not enforced in this
 * class, so callers must fill those values before use.
 */
namespace CrmLib.Param
{
    public class Register
    {
        /// <summary>
        /// Each private field pairs one-to-one with the property of the same name without the
        /// leading underscore.
        /// </summary>
        private string _web_user_name;
        private string _hyktype;
        private string _mobile;
        private string _sex_type;
        private string _e_mail;
        private string _member_password;
        private string _location_code;
        /// <summary>
        /// Defaults to "1", so a caller that never sets idcard_Type still carries that code; assign
        /// it explicitly for any other ID type.
        /// </summary>
        private string _idcard_Type = "1";
        private string _idcard_code;
        /// <summary>
        /// 电话(C)
        /// </summary>
        public string web_user_name
        {
            get { return _web_user_name; }
            set { _web_user_name = value; }
        }
        /// <summary>
        /// 会员卡类型 必填
        /// </summary>
        public string hyktype
        {
            get { return _hyktype; }
            set { _hyktype = value; }
        }
        /// <summary>
        /// 移动电话
        /// </summary>
        public string mobile
        {
            get { return _mobile; }
            set { _mobile = value; }
        }
        /// <summary>
        /// 性别
        /// 女
        /// 男
        /// 保密
        /// </summary>
        public string sex_type
        {
            // The three values listed in its doc are only a convention; the setter stores any
            // string.
            get { return _sex_type; }
            set { _sex_type = value; }
        }
        /// <summary>
        /// 电子邮箱
        /// </summary>
        public string e_mail
        {
            get { return _e_mail; }
            set { _e_mail = value; }
        }
        /// <summary>
        /// 会员密码 必填
        /// </summary>
        public string member_password
        {
            get { return _member_password; }
            set { _member_password = value; }
        }
        /// <summary>
        /// 省市代码 必填
        /// </summary>
        public string location_code
        {
            // Stored as given; no format or length is checked for this required code.
            get { return _location_code; }
            set { _location_code = value; }
        }
        /// <summary>
        /// 证件类型代码 必填
        /// </summary>
        public string idcard_Type
        {
            get { return _idcard_Type; }
            set { _idcard_Type = value; }
        }
        /// <summary>
        /// 会员卡号 必填
        /// </summary>
        public string idcard_code
        {
            get { return _idcard_code; }
            set { _idcard_code = value; }
        }
    }
}
