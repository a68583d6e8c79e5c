/*
 * Declares the app-side member operations: registering, logging in by mobile, by token or by
 * another platform's login, listing cards and changing passwords. Each returns a bool and passes
 * back a message through msg.
 */
namespace CrmLib
{
    public interface ICrmApp
    {
        #region app
        bool vipRegisterInfo(out string msg, out AppVipCard vipCard
           , string mobile, string password, string vipCode, string nickname, int platType, string platUserId);
        bool vipLogin(out string msg, out AppVipCard vipCard
            , string mobile, string password);
        bool vipCheckToken(out string msg, out AppVipCard vipCard
            , string token);
        /// <summary>
        /// Unlike the login methods, this hands back an array of cards for one mobile rather than a
        /// single card.
        /// </summary>
        bool vipGetCards(out string msg, out AppVipCard[] vipCards, string mobile);
        bool updatePassword(out string msg, string mobile, string password_old, string password_new, string action);
        bool vipOtherLogin(out string msg, out AppVipCard vipCard, AppOtherLoginInfo otherLoginInfo);
        #endregion
    }
}
