/*
 * Plain holder for a member card's identity and type; mobile alone starts null, while the other
 * strings start empty.
 */
namespace CrmLib
{
    public class AppVipCard
    {
        public AppVipCard()
        {

        }
        public string mobile ;
        public int vipId = 0;
        public string vipCode = string.Empty;
        public int vipCardTypeId = 0;
        public string vipCardTypeName = string.Empty;
        public string vipNickName = string.Empty;
    }
}
