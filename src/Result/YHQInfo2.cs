namespace CrmLib.Result
{ 
 /// <summary>
 /// An unbound coupon looked up by its code, with the amounts payable per coupon type.
 /// </summary>
 public class YHQInfo2
  { 	//附属属性

	//voucher
	private voucher voucher_;	
	public voucher voucher
	{
	get {return voucher_;}
	set {voucher_ = value;}
	}

	//payable_voucher_list
	private voucher[] payable_voucher_list_;	
	public voucher[] payable_voucher_list
	{
	get {return payable_voucher_list_;}
	set {payable_voucher_list_ = value;}
	}

    }
}
