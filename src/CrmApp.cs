/*
 * Wraps a remote CRM web service for member registration, login, token checks, card lookup,
 * password changes and third-party login. The constructor passes the user name and password
 * through DES.EncryptWebData with the given key once. Every call then hands the stored URL and
 * these encrypted credentials to DynamicCode.InvokeWebService, together with a method name and an
 * object array. Each method lays out its inputs first and its output slots last, reads the boolean
 * result, then takes either the message or the member data back out of those slots. Passwords are
 * prefixed with a shared static string and passed through Security.MD5Encrypt before sending.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BF.NetChannel.Common.DataHelper.DataEncrypt;
using System.Xml.Serialization;
using System.Reflection;

namespace CrmLib
{
    public class CrmApp : ICrmApp
    {
        #region 自定义属性
        /// <summary>
        /// Set once in the constructor and read by every service call; userId and userPassword hold
        /// the encrypted forms, not the plain text.
        /// </summary>
        private string serviceUrl, userId, userPassword, sKey;
        /// <summary>
        /// Joined in front of each plain password before hashing, so register, login and password
        /// updates all produce the same value for the same password.
        /// </summary>
        private static string sMd5Key_HD = "YOUR_MD5_SALT";
        #endregion

        #region 构造函数定义
        /// <summary>
        /// The key is turned into UTF-8 bytes for DES and also kept as text in sKey; the plain user
        /// name and password are not stored.
        /// </summary>
        public CrmApp(string webServiceUrl, string userName, string userPwd, string key)
        {
            #region 初始化WebService类及登陆信息
            byte[] bytesKey = Encoding.UTF8.GetBytes(key);
            serviceUrl = webServiceUrl;
            userId = DES.EncryptWebData(userName, bytesKey);
            userPassword = DES.EncryptWebData(userPwd, bytesKey);
            sKey = key;
            #endregion
        }
        #endregion

        #region 注册及登录

        /// <summary>
        /// 会员注册
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="vipCard"></param>
        /// <param name="mobile"></param>
        /// <param name="password"></param>
        /// <param name="vipCode"></param>
        /// <param name="nickname"></param>
        /// <returns></returns>
        public bool vipRegisterInfo(out string msg, out AppVipCard vipCard, string mobile, string password, string vipCode, string nickname,int platType,string platUserId)
        {
            // Both outputs get defaults up front, so the early return below and a failed service
            // call still leave vipCard null.
            msg = "";
            vipCard = null;
            if (string.IsNullOrEmpty(mobile))
            {
                msg = "手机号不能为空";
                return false;
            }
            // Only an empty or null mobile is rejected; an empty password is still prefixed and
            // hashed.
            password = Security.MD5Encrypt(sMd5Key_HD + password);
            // Order matters: the six inputs go first, then msg at index 6 and vipCard at index 7.
            // Those two slots are read back after the call, so the call is expected to write its
            // output values into the same array.
            object[] paramters = new object[] {  mobile , password , vipCode , nickname ,platType, platUserId, msg, vipCard};
            object obj = DynamicCode.InvokeWebService(serviceUrl, userId, userPassword, "vipRegisterInfo", paramters);
            // The service result must be a boxed bool; on false only the message slot is read, on
            // true only the card slot.
            if (!(bool)obj)
            {
                msg = paramters[6] as string;
            }
            else
            {
                object objVip = paramters[7];
                vipCard = new AppVipCard();
                // Fields are read by name from the returned object; vipCardTypeId and vipId must
                // be boxed ints, and the other four must be non-null for ToString to succeed.
                vipCard.vipCardTypeId = (int) DynamicCode.GetFiledValue(objVip, "vipCardTypeId");
                vipCard.vipCardTypeName = DynamicCode.GetFiledValue(objVip, "vipCardTypeName").ToString();
                vipCard.vipCode = DynamicCode.GetFiledValue(objVip, "vipCode").ToString();
                vipCard.vipId = (int) DynamicCode.GetFiledValue(objVip, "vipId");
                vipCard.vipNickName = DynamicCode.GetFiledValue(objVip, "vipNickName").ToString();
                vipCard.mobile = DynamicCode.GetFiledValue(objVip, "mobile").ToString();
            }

            return (bool)obj;
        }

        /// <summary>
        /// 会员登录
        /// </summary>
        /// <param name="mobile"></param> 
        /// <param name="password"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public bool vipLogin(out string msg,out AppVipCard vipCard,string mobile, string password)
        {
            msg = "";
            vipCard = null;
            if (string.IsNullOrEmpty(mobile))
            {
                msg = "手机号不能为空";
                return false;
            }
            // Uses the same prefix and hash as registration, so a password registered as p is
            // checked as MD5Encrypt(prefix + p).
            password = Security.MD5Encrypt(sMd5Key_HD + password);
            // Two inputs, then msg at index 2 and vipCard at index 3.
            object[] paramters = new object[] { mobile, password, msg , vipCard};

            object obj = DynamicCode.InvokeWebService(serviceUrl, userId, userPassword, "vipLogin", paramters);
            if (!(bool)obj)
            {
                msg = paramters[2] as string;
            }
            else
            {
                object objVip = paramters[3];
                vipCard = new AppVipCard();
                vipCard.vipCardTypeId = (int)DynamicCode.GetFiledValue(objVip, "vipCardTypeId");
                vipCard.vipCardTypeName = DynamicCode.GetFiledValue(objVip, "vipCardTypeName").ToString();
                vipCard.vipCode = DynamicCode.GetFiledValue(objVip, "vipCode").ToString();
                vipCard.vipId = (int)DynamicCode.GetFiledValue(objVip, "vipId");
                vipCard.vipNickName = DynamicCode.GetFiledValue(objVip, "vipNickName").ToString();
                vipCard.mobile = DynamicCode.GetFiledValue(objVip, "mobile").ToString();
            }

            return (bool)obj;
        }

        /// <summary>
        /// 验证token
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="vipCard"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public bool vipCheckToken(out string msg, out AppVipCard vipCard, string token)
        {
            msg = "";
            vipCard = null;
            // The token is sent as given, with no hashing.
            if (string.IsNullOrEmpty(token))
            {
                msg = "token不能为空";
                return false;
            }
            // msg is slot 1 and vipCard is slot 2.
            object[] paramters = new object[] { token, msg, vipCard };

            object obj = DynamicCode.InvokeWebService(serviceUrl, userId, userPassword, "vipCheckToken", paramters);
            if (!(bool)obj)
            {
                msg = paramters[1] as string;
            }
            else
            {
                object objVip = paramters[2];
                vipCard = new AppVipCard();
                vipCard.vipCardTypeId = (int)DynamicCode.GetFiledValue(objVip, "vipCardTypeId");
                vipCard.vipCardTypeName = DynamicCode.GetFiledValue(objVip, "vipCardTypeName").ToString();
                vipCard.vipCode = DynamicCode.GetFiledValue(objVip, "vipCode").ToString();
                vipCard.vipId = (int)DynamicCode.GetFiledValue(objVip, "vipId");
                vipCard.vipNickName = DynamicCode.GetFiledValue(objVip, "vipNickName").ToString();
                vipCard.mobile = DynamicCode.GetFiledValue(objVip, "mobile").ToString();
            }

            return (bool)obj;
        }

        /// <summary>
        /// 获取用户卡信息
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="vipCards"></param>
        /// <param name="mobile"></param>
        /// <returns></returns>
        public bool vipGetCards(out string msg, out AppVipCard[] vipCards, string mobile)
        {
            msg = "";
            vipCards = null;
            if (string.IsNullOrEmpty(mobile))
            {
                msg = "手机号不能为空";
                return false;
            }

            // The third slot receives the card list; on success it is cast to object[], so the
            // service must return an array there.
            object[] paramters = new object[] { mobile, msg, vipCards };
           
            object obj = DynamicCode.InvokeWebService(serviceUrl, userId, userPassword, "vipGetCards", paramters);
            if (!(bool)obj)
            {
                msg = paramters[1] as string;
            }
            else
            {
                List<AppVipCard> vipCardlist = new List<AppVipCard>();
                object[] vips = (object[])paramters[2];
                // Cards keep the order the service returned them in; an empty array gives an
                // empty, non-null vipCards.
                foreach (object objVip in vips)
                {
                    AppVipCard vipCard = new AppVipCard();
                    vipCard.vipCardTypeId = (int)DynamicCode.GetFiledValue(objVip, "vipCardTypeId");
                    vipCard.vipCardTypeName = DynamicCode.GetFiledValue(objVip, "vipCardTypeName").ToString();
                    vipCard.vipCode = DynamicCode.GetFiledValue(objVip, "vipCode").ToString();
                    vipCard.vipId = (int)DynamicCode.GetFiledValue(objVip, "vipId");
                    vipCard.vipNickName = DynamicCode.GetFiledValue(objVip, "vipNickName").ToString();
                    vipCard.mobile = DynamicCode.GetFiledValue(objVip, "mobile").ToString();
                    vipCardlist.Add(vipCard);
                }
                vipCards = vipCardlist.ToArray();
            }
            return (bool)obj;
        }

        /// <summary>
        /// 重设密码
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="mobile">手机号</param>
        /// <param name="password_old">旧密码</param>
        /// <param name="password_new">新密码</param>
        /// <param name="action">reset set update</param>
        /// <returns></returns>
        public bool updatePassword(out string msg,string mobile, string password_old, string password_new, string action)
        {
            msg = "";

            if (string.IsNullOrEmpty(mobile))
            {
                msg = "手机号不能为空";
                return false;
            }

            // The new password is always hashed, but the old one only when action is update. For
            // another action such as reset, password_old travels unchanged, and null stays null.
            password_new = Security.MD5Encrypt(sMd5Key_HD + password_new);
            if (action == "update")
            {
               password_old= Security.MD5Encrypt(sMd5Key_HD + password_old);
            }

            // msg sits at index 4; on success no message is read and msg stays empty.
            object[] paramters = new object[] { mobile,password_old, password_new, action , msg};

            object obj = DynamicCode.InvokeWebService(serviceUrl, userId, userPassword, "updatePassword", paramters);

            if (!(bool)obj)
            {
                msg = paramters[4] as string;
            }

            return (bool)obj;
        }

        /// <summary>
        /// 第三方登录
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="vipCard"></param>
        /// <param name="otherLoginInfo"></param>
        /// <returns></returns>
        public bool vipOtherLogin(out string msg, out AppVipCard vipCard, AppOtherLoginInfo otherLoginInfo)
        {
            msg = "";
            vipCard = null;
            // The AppOtherLoginInfo type comes from the assembly DynamicCode keeps. If none is
            // loaded yet, a call with an empty method name and no parameters is made so that
            // web_Assembly is filled before it is read again.
            Assembly web_Assembly = DynamicCode.web_Assembly;
            if (web_Assembly == null)
            {
                DynamicCode.InvokeWebService(serviceUrl, userId, userPassword, "", null);
                web_Assembly = DynamicCode.web_Assembly;
            }
            // The type lookup ignores case and throws if the type is not found, rather than
            // returning null.
            var tmp = web_Assembly.GetType("CrmWebServiceClient.AppOtherLoginInfo", true, true);

            // The web method takes the service-side type, so the caller's AppOtherLoginInfo is
            // copied into an instance of it field by field. Each named field must exist as a
            // public instance field, because GetField returns null otherwise.
            object other = Activator.CreateInstance(tmp);
            var filed = tmp.GetField("nickName");
            filed.SetValue(other, otherLoginInfo.nickName);
            filed = tmp.GetField("platType");
            filed.SetValue(other, otherLoginInfo.platType);
            filed = tmp.GetField("platUserId");
            filed.SetValue(other, otherLoginInfo.platUserId);
            filed = tmp.GetField("userPhoto");
            filed.SetValue(other, otherLoginInfo.userPhoto);
            filed = tmp.GetField("gender");
            filed.SetValue(other, otherLoginInfo.gender);

            // Same layout as the other calls: the built object first, then msg at index 1 and
            // vipCard at index 2.
            object[] paramters = new object[] { other, msg, vipCard };

            object obj = DynamicCode.InvokeWebService(serviceUrl, userId, userPassword, "vipOtherLogin", paramters);
            if (!(bool)obj)
            {
               msg = paramters[1] as string;
            }
            else
            {
                object objVip = paramters[2];
                vipCard = new AppVipCard();
                vipCard.vipCardTypeId = (int)DynamicCode.GetFiledValue(objVip, "vipCardTypeId");
                vipCard.vipCardTypeName = DynamicCode.GetFiledValue(objVip, "vipCardTypeName").ToString();
                vipCard.vipCode = DynamicCode.GetFiledValue(objVip, "vipCode").ToString();
                vipCard.vipId = (int)DynamicCode.GetFiledValue(objVip, "vipId");
                vipCard.vipNickName = DynamicCode.GetFiledValue(objVip, "vipNickName").ToString();
                vipCard.mobile = DynamicCode.GetFiledValue(objVip, "mobile").ToString();
            }

            return (bool)obj;
        }

        #endregion
    }
}
