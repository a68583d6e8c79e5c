/*
 * Holds member profile values as strings, keyed by vip_id. Six backing fields start as empty
 * strings, so unset mobile, e_mail, address, birthday, post_code and idcard_code read as "" while
 * vip_id, web_user_name and sex_type read null. Code that checks for missing values must handle
 * both forms.
 */
namespace CrmLib.Param
{
    public class HyModifyInfo
    {
        private string _vip_id;
        private string _mobil = "";
        private string _e_mail = "";
        private string _address = "";
        private string _web_user_name_;
        private string _sex_type_;
        private string _birthday = "";
        private string _post_code = "";
        private string _idcard_code = "";
        /// <summary>
        /// 会员卡号 必填
        /// </summary>
        public string vip_id
        {
            get { return _vip_id; }
            set { _vip_id = value; }
        }
        /// <summary>
        /// 移动电话
        /// </summary>
        public string mobile
        {
            get { return _mobil; }
            set { _mobil = value; }
        }
        public string e_mail
        {
            get { return _e_mail; }
            set { _e_mail = value; }
        }
        /// <summary>
        /// 通讯地址 
        /// </summary>
        public string address
        {
            get { return _address; }
            set { _address = value; }
        }

        /// <summary>
        /// 姓名 X
        /// </summary>
        public string web_user_name
        {
            get { return _web_user_name_; }
            set { _web_user_name_ = value; }
        }
        /// <summary>
        /// 性别
        /// 女
        /// 男
        /// 保密
        /// </summary>
        public string sex_type
        {
            // Any string is accepted; the three choices listed in its doc are not checked here.
            get { return _sex_type_; }
            set { _sex_type_ = value; }
        }
        /// <summary>
        /// Free text with no date format enforced; it starts as an empty string.
        /// </summary>
        public string birthday
        {
            get { return _birthday; }
            set { _birthday = value; }
        }
        /// <summary>
        /// 邮政编码
        /// </summary>
        public string post_code
        {
            get { return _post_code; }
            set { _post_code = value; }
        }
        /// <summary>
        /// 证件号码
        /// </summary>
        public string idcard_code
        {
            get { return _idcard_code; }
            set { _idcard_code = value; }
        }
    }
}
