/*
 * Holds one article line of an order, every field a string: its code and index, amount and pay
 * type, and tags for accumulation, promotion, voucher, grant rule, points and sale department.
 */
namespace CrmLib.Result
{ 
 /// <summary>
 /// One paid or pointed article line of an order.
 /// </summary>
 public class item
  { 	//附属属性

	//code
	private string code_;	
	public string code
	{
	get {return code_;}
	set {code_ = value;}
	}

	//article_inx
	private string article_inx_;	
	public string article_inx
	{
	get {return article_inx_;}
	set {article_inx_ = value;}
	}

	//amount
	private string amount_;	
	/// <summary>
	/// amount is text; parse it before adding lines together, and expect null when it was never
	/// set.
	/// </summary>
	public string amount
	{
	get {return amount_;}
	set {amount_ = value;}
	}

	//pay_type
	private string pay_type_;	
	public string pay_type
	{
	get {return pay_type_;}
	set {pay_type_ = value;}
	}

	//add_up_type
	private string add_up_type_;	
	public string add_up_type
	{
	get {return add_up_type_;}
	set {add_up_type_ = value;}
	}

	//promotion
	private string promotion_;	
	public string promotion
	{
	get {return promotion_;}
	set {promotion_ = value;}
	}

	//voucher
	private string voucher_;	
	/// <summary>
	/// voucher here is a string, unlike the voucher objects held by card and YHQInfo2.
	/// </summary>
	public string voucher
	{
	get {return voucher_;}
	set {voucher_ = value;}
	}

	//grant_rule
	private string grant_rule_;	
	public string grant_rule
	{
	get {return grant_rule_;}
	set {grant_rule_ = value;}
	}

	//cent_sp
	private string cent_sp_;	
	public string cent_sp
	{
	get {return cent_sp_;}
	set {cent_sp_ = value;}
	}

	//dept_sale
	private string dept_sale_;	
	public string dept_sale
	{
	get {return dept_sale_;}
	set {dept_sale_ = value;}
	}

    }
}
