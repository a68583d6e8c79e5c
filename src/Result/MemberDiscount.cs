/*
 * Groups a member type string, an array of article entries and one voucher; the array and voucher
 * start null and are kept by reference as set.
 */
namespace CrmLib.Result
{ 
 public class MemberDiscount
  { 	//附属属性

	//member_type
	private string member_type_;	
	public string member_type
	{
	get {return member_type_;}
	set {member_type_ = value;}
	}

	//article
	private article[] article_;	
	public article[] article
	{
	get {return article_;}
	set {article_ = value;}
	}

	//voucher
	private voucher voucher_;	
	public voucher voucher
	{
	get {return voucher_;}
	set {voucher_ = value;}
	}

    }
}
