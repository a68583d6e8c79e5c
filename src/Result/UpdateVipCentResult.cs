/*
 * A message string and a success bool that reads false until it is set.
 */
namespace CrmLib.Result
{ 
 public class UpdateVipCentResult
  { 	//附属属性

	//msg
	private string msg_;	
	public string msg
	{
	get {return msg_;}
	set {msg_ = value;}
	}
	
	//赋值返回
	private bool SuccFlag_;	
	public bool SuccFlag
	{
	get {return SuccFlag_;}
	set {SuccFlag_ = value;}
	}
}
}
