namespace CrmLib.Result
{ 
 /// <summary>
 /// One coupon type held by a member and its balance.
 /// </summary>
 public class Coupon
  { 	//附属属性

	//CouponType
	private int CouponType_;	
	public int CouponType
	{
	get {return CouponType_;}
	set {CouponType_ = value;}
	}

	//CouponTypeName
	private string CouponTypeName_;	
	public string CouponTypeName
	{
	get {return CouponTypeName_;}
	set {CouponTypeName_ = value;}
	}

	//Balance
	private double Balance_;	
	public double Balance
	{
	get {return Balance_;}
	set {Balance_ = value;}
	}

    }
}
