/*
 * Holds the inputs of a member point update as seven get/set properties, each over its own private
 * field with no checks, so any value, including null strings or negative numbers, is stored
 * exactly as given.
 */
namespace CrmLib.Param
{
    public class UpdateVipCent
    {
        private int vipId_;	
        public int vipId
        {
            get {return vipId_;}
            set {vipId_ = value;}
        }

        /// <summary>
        /// A double, so fractional amounts are kept; no sign or range is enforced here.
        /// </summary>
        private double updateCent_;	
        public double updateCent
        {
            get {return updateCent_;}
            set {updateCent_ = value;}
        }

        private int updateType_;	
        public int updateType
        {
            get {return updateType_;}
            set {updateType_ = value;}
        }

        private string storeCode_;	
        public string storeCode
        {
            get {return storeCode_;}
            set {storeCode_ = value;}
        }

        private int billId_;	
        public int billId
        {
            get {return billId_;}
            set {billId_ = value;}
        }

        private string posid_;	
        public string posid
        {
            get {return posid_;}
            set {posid_ = value;}
        }

        private string remark_;	
        public string remark
        {
            get {return remark_;}
            set {remark_ = value;}
        }
    }
}
