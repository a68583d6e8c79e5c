/*
 * Carries a card lookup condition plus the card number and check code as four unchecked get/set
 * properties over private fields; the strings start as null and condType as 0.
 */
namespace CrmLib.Param
{ 
 public class VipCardInfo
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
}
}
