namespace CrmLib.Result
{ 
 /// <summary>
 /// A member card and the voucher it pays with.
 /// </summary>
 public class card
  { 	//附属属性

	//member_code
	private string member_code_;	
	public string member_code
	{
	get {return member_code_;}
	set {member_code_ = value;}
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
