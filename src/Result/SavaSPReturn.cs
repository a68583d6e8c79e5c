/*
 * Collects string values returned for a saved bill, two voucher arrays and a list of
 * ProductDecMoney entries. Every property is an unchecked get/set over a private field; the
 * collections start null and are kept by reference, so callers must null-check before iterating
 * and will see later changes made to the arrays or list they set.
 */
using System.Collections.Generic;

namespace CrmLib.Result
{ 
 public class SavaSPReturn
  { 	//附属属性

	//server_bill_id
	private string server_bill_id_;	
	public string server_bill_id
	{
	get {return server_bill_id_;}
	set {server_bill_id_ = value;}
	}
	
	//server_bill_id_old
	private string server_bill_id_old_;	
	public string server_bill_id_old
	{
	get {return server_bill_id_old_;}
	set {server_bill_id_old_ = value;}
	}

	//thjf
	private string thjf_;	
	public string thjf
	{
	get {return thjf_;}
	set {thjf_ = value;}
	}
	
	//member_code_cent
	private string member_code_cent_;	
	public string member_code_cent
	{
	get {return member_code_cent_;}
	set {member_code_cent_ = value;}
	}

	//grant_voucher_list
	private voucher[] grant_voucher_list_;	
	public voucher[] grant_voucher_list
	{
	get {return grant_voucher_list_;}
	set {grant_voucher_list_ = value;}
	}

	//pay_voucher_list
	private voucher[] pay_voucher_list_;	
	public voucher[] pay_voucher_list
	{
	get {return pay_voucher_list_;}
	set {pay_voucher_list_ = value;}
	}

	//支付方式折扣明细
	private List<ProductDecMoney> productDecMoneyList_;	
	public List<ProductDecMoney> productDecMoneyList
	{
	get {return productDecMoneyList_;}
	set {productDecMoneyList_ = value;}
	}

    }
}
