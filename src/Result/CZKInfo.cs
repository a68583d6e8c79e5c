/*
 * Result holder of seven string properties for one card record; balance, bottom and date_valid are
 * all text, so no numeric or date parsing happens here and a malformed value is stored unchanged.
 */
namespace CrmLib.Result
{ 
 public class CZKInfo
  { 	//附属属性

	//t.member_id
	private string member_id_;	
	/// <summary>
	/// Strings default to null, so an unset field reads as null rather than empty.
	/// </summary>
	public string member_id
	{
	get {return member_id_;}
	set {member_id_ = value;}
	}

	//卡号
	private string member_code_;	
	public string member_code
	{
	get {return member_code_;}
	set {member_code_ = value;}
	}

	//hyk_type
	private string hyktype_;	
	public string hyktype
	{
	get {return hyktype_;}
	set {hyktype_ = value;}
	}

	//卡有效期
	private string date_valid_;	
	public string date_valid
	{
	get {return date_valid_;}
	set {date_valid_ = value;}
	}

	//充值余额
	private string balance_;	
	public string balance
	{
	get {return balance_;}
	set {balance_ = value;}
	}

	//保底金额
	private string bottom_;	
	public string bottom
	{
	get {return bottom_;}
	set {bottom_ = value;}
	}

	//会员姓名
	private string member_name_;	
	public string member_name
	{
	get {return member_name_;}
	set {member_name_ = value;}
	}
}
}
