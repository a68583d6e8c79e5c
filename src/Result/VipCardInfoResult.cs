/*
 * Holds a member card as typed values: int ids, bool permissions and a double point balance,
 * unlike most result classes here, which keep everything as strings.
 */
namespace CrmLib.Result
{ 
 /// <summary>
 /// Member card read from the web service.
 /// </summary>
 public class VipCardInfoResult
  { 	//附属属性

	//CardID
	private int CardID_;	
	public int CardID
	{
	get {return CardID_;}
	set {CardID_ = value;}
	}

	//CardCode
	private string CardCode_;	
	public string CardCode
	{
	get {return CardCode_;}
	set {CardCode_ = value;}
	}

	//VipName
	private string VipName_;	
	public string VipName
	{
	get {return VipName_;}
	set {VipName_ = value;}
	}

	//CardTypeId
	private int CardTypeId_;	
	public int CardTypeId
	{
	get {return CardTypeId_;}
	set {CardTypeId_ = value;}
	}

	//CardTypeName
	private string CardTypeName_;	
	public string CardTypeName
	{
	get {return CardTypeName_;}
	set {CardTypeName_ = value;}
	}

	//CanCent
	private bool CanCent_;	
	/// <summary>
	/// Unset flags read false, so a value that was never filled looks the same as a denial.
	/// </summary>
	public bool CanCent
	{
	get {return CanCent_;}
	set {CanCent_ = value;}
	}

	//CanOwnCoupon
	private bool CanOwnCoupon_;	
	public bool CanOwnCoupon
	{
	get {return CanOwnCoupon_;}
	set {CanOwnCoupon_ = value;}
	}

	//CanDisc
	private bool CanDisc_;	
	public bool CanDisc
	{
	get {return CanDisc_;}
	set {CanDisc_ = value;}
	}

	//ValidCent
	private double ValidCent_;	
	/// <summary>
	/// ValidCent is a double, so fractional points are kept, but sums can pick up binary rounding
	/// error.
	/// </summary>
	public double ValidCent
	{
	get {return ValidCent_;}
	set {ValidCent_ = value;}
	}

	//Hello
	private string Hello_;	
	public string Hello
	{
	get {return Hello_;}
	set {Hello_ = value;}
	}

    }
}
