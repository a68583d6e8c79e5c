/*
 * One entry of MemberDiscount.article: five string properties, inx, rate_discount,
 * rate_discount_mul, zkjd and discount_bill_id. The rates stay as text, so this class does no
 * parsing, rounding or range check.
 */
namespace CrmLib.Result
{ 
 public class article
  { 	//附属属性

	//inx
	private string inx_;	
	public string inx
	{
	get {return inx_;}
	set {inx_ = value;}
	}

	//rate_discount
	private string rate_discount_;	
	public string rate_discount
	{
	get {return rate_discount_;}
	set {rate_discount_ = value;}
	}

	//rate_discount_mul
	private string rate_discount_mul_;	
	public string rate_discount_mul
	{
	get {return rate_discount_mul_;}
	set {rate_discount_mul_ = value;}
	}

	//zkjd
	private string zkjd_;	
	public string zkjd
	{
	get {return zkjd_;}
	set {zkjd_ = value;}
	}

	//discount_bill_id
	private string discount_bill_id_;	
	public string discount_bill_id
	{
	get {return discount_bill_id_;}
	set {discount_bill_id_ = value;}
	}

    }
}
