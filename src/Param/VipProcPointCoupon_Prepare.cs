/*
 * Has the same five properties, types and defaults as VipProcPointCoupon, but neither class
 * derives from the other, so an instance of one cannot be passed where the other is expected.
 */
namespace CrmLib.Param
{ 
 public class VipProcPointCoupon_Prepare
  { 	//附属属性

	//会员编码
	private int VIPID_;	
	public int VIPID
	{
	get {return VIPID_;}
	set {VIPID_ = value;}
	}

	//变化积分或卡内货币
	private double change_cent_;	
	public double change_cent
	{
	get {return change_cent_;}
	set {change_cent_ = value;}
	}

	//公司编码
	private string CompanyCode_;	
	public string CompanyCode
	{
	get {return CompanyCode_;}
	set {CompanyCode_ = value;}
	}

	//门店
	private string StoreCode_;	
	public string StoreCode
	{
	get {return StoreCode_;}
	set {StoreCode_ = value;}
	}
	
	//门店
	private int StoreId_;	
	public int StoreId
	{
	get {return StoreId_;}
	set {StoreId_ = value;}
	}
}
}
