/*
 * Serializable holder for a user's profile from an external login platform; every field starts at
 * zero or an empty string.
 */
using System;

namespace CrmLib
{
    [Serializable]
    public class AppOtherLoginInfo
    {
        public AppOtherLoginInfo()
        {
        }


        public int platType = 0;
        public string platUserId = string.Empty;
        public string nickName = string.Empty;
        public string userPhoto = string.Empty;
        public string gender = string.Empty;
    }
}
