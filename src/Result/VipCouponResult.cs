namespace CrmLib.Result
{ 
 /// <summary>
 /// Coupons held by a member (web service mode).
 /// </summary>
 public class VipCouponResult
  { 	//附属属性

	//vipCode
	private string vipCode_;	
	public string vipCode
	{
	get {return vipCode_;}
	set {vipCode_ = value;}
	}

	//vipId
	private int vipId_;	
	public int vipId
	{
	get {return vipId_;}
	set {vipId_ = value;}
	}

	//coupons
	private Coupon[] coupons_;	
	public Coupon[] coupons
	{
	get {return coupons_;}
	set {coupons_ = value;}
	}

    }
}
