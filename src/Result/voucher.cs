/*
 * Holds one coupon or voucher as text fields: identity, amounts, dates, stock, summary and owner.
 * Any field left unset stays null, so readers of a partly filled object must check each value they
 * use.
 */
namespace CrmLib.Result
{ 
 /// <summary>
 /// A coupon or voucher as the CRM replies give it. Every value is text.
 /// </summary>
 public class voucher
  { 	//附属属性

	//id
	private string id_;	
	public string id
	{
	get {return id_;}
	set {id_ = value;}
	}

	//name
	private string name_;	
	public string name
	{
	get {return name_;}
	set {name_ = value;}
	}

	//code
	private string code_;	
	public string code
	{
	get {return code_;}
	set {code_ = value;}
	}

	//amount
	private string amount_;	
	public string amount
	{
	get {return amount_;}
	set {amount_ = value;}
	}

	//balance
	private string balance_;	
	public string balance
	{
	get {return balance_;}
	set {balance_ = value;}
	}

	//payable
	private string payable_;	
	public string payable
	{
	get {return payable_;}
	set {payable_ = value;}
	}

	//diff_deduct
	private string diff_deduct_;	
	/// <summary>
	/// diff_deduct is text like the rest, so a missing value is null, not zero.
	/// </summary>
	public string diff_deduct
	{
	get {return diff_deduct_;}
	set {diff_deduct_ = value;}
	}

	//date_valid
	private string date_valid_;	
	/// <summary>
	/// There are two validity fields, date_valid and validdate, besides begin_date and end_date;
	/// nothing here keeps them in step.
	/// </summary>
	public string date_valid
	{
	get {return date_valid_;}
	set {date_valid_ = value;}
	}

	//validdate
	private string validdate_;	
	public string validdate
	{
	get {return validdate_;}
	set {validdate_ = value;}
	}

	//begin_date
	private string begin_date_;	
	public string begin_date
	{
	get {return begin_date_;}
	set {begin_date_ = value;}
	}

	//end_date
	private string end_date_;	
	public string end_date
	{
	get {return end_date_;}
	set {end_date_ = value;}
	}

	//value_m
	private string value_m_;	
	public string value_m
	{
	get {return value_m_;}
	set {value_m_ = value;}
	}

	//stock_num
	private string stock_num_;	
	/// <summary>
	/// Stock is a string, so it must be parsed before any comparison or arithmetic.
	/// </summary>
	public string stock_num
	{
	get {return stock_num_;}
	set {stock_num_ = value;}
	}

	//summary
	private string summary_;	
	public string summary
	{
	get {return summary_;}
	set {summary_ = value;}
	}

	//vip_id
	private string vip_id_;	
	/// <summary>
	/// The owner id is a string here, unlike the int vipId of VipCouponResult.
	/// </summary>
	public string vip_id
	{
	get {return vip_id_;}
	set {vip_id_ = value;}
	}

    }
}
