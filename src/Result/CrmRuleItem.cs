/*
 * One row of a rule's X/Y table: an int index and two doubles, with no check that inx is unique or
 * ordered within the owning list.
 */
using System; 
namespace CrmLib.Result
{ 
	 [System.SerializableAttribute()]
     public  class CrmRuleItem
    { 	//附属属性

    	//序号
    	private int inx_;
    	public int inx
    	{
    		get {return inx_;}
    		set {inx_ = value;}
    	}

    	//关系X
    	private double valueX_;
    	public double valueX
    	{
    		get {return valueX_;}
    		set {valueX_ = value;}
    	}

    	//关系Y
    	private double valueY_;
    	public double valueY
    	{
    		get {return valueY_;}
    		set {valueY_ = value;}
    	}
	}
}
