namespace CrmLib.Result
{ 
 /// <summary>
 /// Usable coupons of a member for one bill: the coupons held and the amounts payable per coupon type.
 /// </summary>
 public class YHQInfo
  { 	//附属属性

	//member_id
	private string member_id_;	
	public string member_id
	{
	get {return member_id_;}
	set {member_id_ = value;}
	}

	//member_code
	private string member_code_;	
	public string member_code
	{
	get {return member_code_;}
	set {member_code_ = value;}
	}

	//voucher_list
	private voucher[] voucher_list_;	
	public voucher[] voucher_list
	{
	get {return voucher_list_;}
	set {voucher_list_ = value;}
	}

	//payable_voucher_list
	private voucher[] payable_voucher_list_;	
	public voucher[] payable_voucher_list
	{
	get {return payable_voucher_list_;}
	set {payable_voucher_list_ = value;}
	}

	//payable_all_member
	private string payable_all_member_;	
	public string payable_all_member
	{
	get {return payable_all_member_;}
	set {payable_all_member_ = value;}
	}

	//payable_self_member
	private string payable_self_member_;	
	public string payable_self_member
	{
	get {return payable_self_member_;}
	set {payable_self_member_ = value;}
	}

    }
}
