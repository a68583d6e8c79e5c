/*
 * Carries the same condition, card and check-code fields as VipCardInfo, plus a store code and a
 * flag, all stored without validation.
 */
namespace CrmLib.Param
{ 
 public class VipCoupon
  { 	//附属属性

	//条件类型
	private int condType_;	
	public int condType
	{
	get {return condType_;}
	set {condType_ = value;}
	}

	//条件值
	private string condValue_;	
	public string condValue
	{
	get {return condValue_;}
	set {condValue_ = value;}
	}

	//要检验的卡号
	private string cardCodeToCheck_;	
	public string cardCodeToCheck
	{
	get {return cardCodeToCheck_;}
	set {cardCodeToCheck_ = value;}
	}

	//以次方式检查时需要传入的校验码
	private string verifyCode_;	
	public string verifyCode
	{
	get {return verifyCode_;}
	set {verifyCode_ = value;}
	}

	//门店编码
	private string storeCode_;	
	public string storeCode
	{
	get {return storeCode_;}
	set {storeCode_ = value;}
	}

	//是否检查领取时间
	private bool requireValidDate_;	
	/// <summary>
	/// A bool that reads false until it is set.
	/// </summary>
	public bool requireValidDate
	{
	get {return requireValidDate_;}
	set {requireValidDate_ = value;}
	}
}
}
