/*
 * Four string properties with no parsing or checks; even total_amount is kept as text, so any
 * number conversion happens outside this class.
 */
namespace CrmLib.Param
{ 
 public class YHQConfirm
  { 	//附属属性

	//用券类型
	private string step_;	
	public string step
	{
	get {return step_;}
	set {step_ = value;}
	}

	//前台单据ID
	private string server_bill_id_;	
	public string server_bill_id
	{
	get {return server_bill_id_;}
	set {server_bill_id_ = value;}
	}

	//消费交易号
	private string server_transaction_id_;	
	public string server_transaction_id
	{
	get {return server_transaction_id_;}
	set {server_transaction_id_ = value;}
	}

	//用券金额
	private string total_amount_;	
	public string total_amount
	{
	get {return total_amount_;}
	set {total_amount_ = value;}
	}

}
}
