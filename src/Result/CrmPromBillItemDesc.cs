/*
 * Describes one promotion rule: ids and names of the promotion, rule bill and rule, the coupon
 * type and name, the discount mode and limits, and a list of CrmRuleItem X/Y rows. All members are
 * get/set properties with no validation. The class is marked Serializable, and so is CrmRuleItem,
 * so the whole object graph, list included, can go through runtime serialization.
 */
using System;  
using System.Collections.Generic;

namespace CrmLib.Result
{ 
	 [System.SerializableAttribute()]
     public  class CrmPromBillItemDesc
    { 	//附属属性

    	//单据类型，1全场
    	private int BillType_;
    	public int BillType
    	{
    		get {return BillType_;}
    		set {BillType_ = value;}
    	}

    	//活动编码
    	private int PromId_;
    	public int PromId
    	{
    		get {return PromId_;}
    		set {PromId_ = value;}
    	}

    	//活动名称
    	private string PromDesc_;
    	public string PromDesc
    	{
    		get {return PromDesc_;}
    		set {PromDesc_ = value;}
    	}

    	//规则单据编码
    	private int BillId_;
    	public int BillId
    	{
    		get {return BillId_;}
    		set {BillId_ = value;}
    	}

    	//规则编码
    	private int RuleId_;
    	public int RuleId
    	{
    		get {return RuleId_;}
    		set {RuleId_ = value;}
    	}

    	//规则名称
    	private string RuleDesc_;
    	public string RuleDesc
    	{
    		get {return RuleDesc_;}
    		set {RuleDesc_ = value;}
    	}

    	//券类型
    	private int CouponType_;
    	public int CouponType
    	{
    		get {return CouponType_;}
    		set {CouponType_ = value;}
    	}

    	//券名称
    	private string CouponName_;
    	public string CouponName
    	{
    		get {return CouponName_;}
    		set {CouponName_ = value;}
    	}

    	//优惠方式
    	private int decType_;
    	public int decType
    	{
    		get {return decType_;}
    		set {decType_ = value;}
    	}

    	//最高优惠金额或数量
    	private double limitOfferMoney_;
    	/// <summary>
    	/// Both limits are doubles, so one field can hold either a money amount or a count.
    	/// </summary>
    	public double limitOfferMoney
    	{
    		get {return limitOfferMoney_;}
    		set {limitOfferMoney_ = value;}
    	}

    	//起始计算金额或数量
    	private double beginSaleMoney_;
    	public double beginSaleMoney
    	{
    		get {return beginSaleMoney_;}
    		set {beginSaleMoney_ = value;}
    	}

    	//计算累计消费金额方式上，是否含本次消费
    	private double AddupSaleMoneyType_;
    	public double AddupSaleMoneyType
    	{
    		get {return AddupSaleMoneyType_;}
    		set {AddupSaleMoneyType_ = value;}
    	}

    	//X,Y关系
    	private List<CrmRuleItem> items_;
    	/// <summary>
    	/// Starts null, not empty, so readers must check before iterating; the setter keeps the
    	/// caller's list object, so later changes to that list show here.
    	/// </summary>
    	public List<CrmRuleItem> items
    	{
    		get {return items_;}
    		set {items_ = value;}
    	}
	}
}
