/*
 * Three string properties; ye, like the ids, is kept as text, so any numeric use needs parsing by
 * the caller.
 */
namespace CrmLib.Result
{ 
 public class UseCoupon
  { 	//附属属性

	//会员ID
	private string member_id_;	
	public string member_id
	{
	get {return member_id_;}
	set {member_id_ = value;}
	}

	//优惠券ID
	private string yhqid_;	
	public string yhqid
	{
	get {return yhqid_;}
	set {yhqid_ = value;}
	}

	//当前可用次数
	private string ye_;	
	public string ye
	{
	get {return ye_;}
	set {ye_ = value;}
	}

    }
}
