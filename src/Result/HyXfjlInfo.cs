/*
 * Holds one line of a member's spending record, every field a string: where and when it happened,
 * which product, and the quantity, amounts and points.
 */
namespace CrmLib.Result
{ 
 /// <summary>
 /// One line of a member's spending record.
 /// </summary>
 public class HyXfjlInfo
  { 	//附属属性

	//transId
	private string transId_;	
	public string transId
	{
	get {return transId_;}
	set {transId_ = value;}
	}

	//ShopName
	private string ShopName_;	
	public string ShopName
	{
	get {return ShopName_;}
	set {ShopName_ = value;}
	}

	//PosNo
	private string PosNo_;	
	public string PosNo
	{
	get {return PosNo_;}
	set {PosNo_ = value;}
	}

	//BillId
	private string BillId_;	
	public string BillId
	{
	get {return BillId_;}
	set {BillId_ = value;}
	}

	//TimeShoping
	private string TimeShoping_;	
	/// <summary>
	/// The time is text with no fixed format; sorting lines by it as strings orders them correctly
	/// only if every value uses the same sortable layout.
	/// </summary>
	public string TimeShoping
	{
	get {return TimeShoping_;}
	set {TimeShoping_ = value;}
	}

	//ProductCode
	private string ProductCode_;	
	public string ProductCode
	{
	get {return ProductCode_;}
	set {ProductCode_ = value;}
	}

	//ProductName
	private string ProductName_;	
	public string ProductName
	{
	get {return ProductName_;}
	set {ProductName_ = value;}
	}

	//SaleNum
	private string SaleNum_;	
	/// <summary>
	/// Quantity, money and points are strings, so summing several lines needs parsing first, and an
	/// unset field is null.
	/// </summary>
	public string SaleNum
	{
	get {return SaleNum_;}
	set {SaleNum_ = value;}
	}

	//SaleAmount
	private string SaleAmount_;	
	public string SaleAmount
	{
	get {return SaleAmount_;}
	set {SaleAmount_ = value;}
	}

	//DiscAmount
	private string DiscAmount_;	
	public string DiscAmount
	{
	get {return DiscAmount_;}
	set {DiscAmount_ = value;}
	}

	//Cent
	private string Cent_;	
	public string Cent
	{
	get {return Cent_;}
	set {Cent_ = value;}
	}

    }
}
