namespace CrmLib.Result
{ 
 /// <summary>
 /// Result of a member registration: the new member id and card code.
 /// </summary>
 public class RegisterReturn
  { 	//附属属性

	//member_code
	private string member_code_;	
	public string member_code
	{
	get {return member_code_;}
	set {member_code_ = value;}
	}

	//member_id
	private string member_id_;	
	public string member_id
	{
	get {return member_id_;}
	set {member_id_ = value;}
	}

	//mobile_exist
	private string mobile_exist_;	
	public string mobile_exist
	{
	get {return mobile_exist_;}
	set {mobile_exist_ = value;}
	}

    }
}
