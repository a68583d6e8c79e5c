/*
 * Holds a member lookup result as plain text properties: identity, type, validity, permissions,
 * points and balances. Every value, amounts and flags included, is a string, so callers parse
 * numbers and dates themselves and get null for anything never set. Each property only reads or
 * writes its own backing field.
 */
namespace CrmLib.Result
{ 
 /// <summary>
 /// Member lookup reply (0401): the member, its type, points and balances, all as text.
 /// </summary>
 public class HYInfo
  { 	//附属属性

	//memberid
	private string memberid_;	
	public string memberid
	{
	get {return memberid_;}
	set {memberid_ = value;}
	}

	//name
	private string name_;	
	public string name
	{
	get {return name_;}
	set {name_ = value;}
	}

	//type_code
	private string type_code_;	
	public string type_code
	{
	get {return type_code_;}
	set {type_code_ = value;}
	}

	//type_name
	private string type_name_;	
	public string type_name
	{
	get {return type_name_;}
	set {type_name_ = value;}
	}

	//date_valid
	private string date_valid_;	
	/// <summary>
	/// Kept as text; no date format is enforced here.
	/// </summary>
	public string date_valid
	{
	get {return date_valid_;}
	set {date_valid_ = value;}
	}

	//discount_method
	private string discount_method_;	
	public string discount_method
	{
	get {return discount_method_;}
	set {discount_method_ = value;}
	}

	//lastdate_shopping
	private string lastdate_shopping_;	
	public string lastdate_shopping
	{
	get {return lastdate_shopping_;}
	set {lastdate_shopping_ = value;}
	}

	//save_shopping_detail
	private string save_shopping_detail_;	
	public string save_shopping_detail
	{
	get {return save_shopping_detail_;}
	set {save_shopping_detail_ = value;}
	}

	//permit_voucher
	private string permit_voucher_;	
	/// <summary>
	/// The permission flags are strings, not bools, so their accepted values depend entirely on
	/// whoever fills the object.
	/// </summary>
	public string permit_voucher
	{
	get {return permit_voucher_;}
	set {permit_voucher_ = value;}
	}

	//permit_valuedcard
	private string permit_valuedcard_;	
	public string permit_valuedcard
	{
	get {return permit_valuedcard_;}
	set {permit_valuedcard_ = value;}
	}

	//cumulate_cent
	private string cumulate_cent_;	
	/// <summary>
	/// The four point figures are separate strings; nothing here keeps them consistent with one
	/// another.
	/// </summary>
	public string cumulate_cent
	{
	get {return cumulate_cent_;}
	set {cumulate_cent_ = value;}
	}

	//cent_available
	private string cent_available_;	
	public string cent_available
	{
	get {return cent_available_;}
	set {cent_available_ = value;}
	}

	//cent_period
	private string cent_period_;	
	public string cent_period
	{
	get {return cent_period_;}
	set {cent_period_ = value;}
	}

	//cent_bn
	private string cent_bn_;	
	public string cent_bn
	{
	get {return cent_bn_;}
	set {cent_bn_ = value;}
	}

	//czkye
	private string czkye_;	
	/// <summary>
	/// Balances are text, and an unset one is null rather than zero, so convert with care.
	/// </summary>
	public string czkye
	{
	get {return czkye_;}
	set {czkye_ = value;}
	}

	//yhqye
	private string yhqye_;	
	public string yhqye
	{
	get {return yhqye_;}
	set {yhqye_ = value;}
	}

	//hello
	private string hello_;	
	public string hello
	{
	get {return hello_;}
	set {hello_ = value;}
	}

	//xfje
	private string xfje_;	
	/// <summary>
	/// xfje and xfje_max are independent strings; nothing checks one against the other.
	/// </summary>
	public string xfje
	{
	get {return xfje_;}
	set {xfje_ = value;}
	}

	//xfje_max
	private string xfje_max_;	
	public string xfje_max
	{
	get {return xfje_max_;}
	set {xfje_max_ = value;}
	}

    }
}
