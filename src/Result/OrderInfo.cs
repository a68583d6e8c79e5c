/*
 * Gathers the outcome of an order step: point figures, amounts, server ids for later calls, arrays
 * of granted vouchers, paid articles and paid vouchers, and a per-product reduction list. All
 * scalars are strings except ret_HDFKBJ, a bool that defaults to false. The arrays and the list
 * start as null, so readers should check before iterating.
 */
using System.Collections.Generic;
namespace CrmLib.Result
{ 
 /// <summary>
 /// Result of the checkout steps of an order: points, granted vouchers, paid articles and the ids that later steps need.
 /// </summary>
 public class OrderInfo
  { 	//附属属性

	//cent_gain
	private string cent_gain_;	
	public string cent_gain
	{
	get {return cent_gain_;}
	set {cent_gain_ = value;}
	}

	//total_cent_valid
	private string total_cent_valid_;	
	/// <summary>
	/// The several point totals are separate strings; no code here derives one from another.
	/// </summary>
	public string total_cent_valid
	{
	get {return total_cent_valid_;}
	set {total_cent_valid_ = value;}
	}

	//total_cent_period
	private string total_cent_period_;	
	public string total_cent_period
	{
	get {return total_cent_period_;}
	set {total_cent_period_ = value;}
	}

	//total_cent_bh
	private string total_cent_bh_;	
	public string total_cent_bh
	{
	get {return total_cent_bh_;}
	set {total_cent_bh_ = value;}
	}

	//total_cent_cs
	private string total_cent_cs_;	
	public string total_cent_cs
	{
	get {return total_cent_cs_;}
	set {total_cent_cs_ = value;}
	}

	//company_cent
	private string company_cent_;	
	public string company_cent
	{
	get {return company_cent_;}
	set {company_cent_ = value;}
	}

	//bRequire_buy_jf
	private string bRequire_buy_jf_;	
	public string bRequire_buy_jf
	{
	get {return bRequire_buy_jf_;}
	set {bRequire_buy_jf_ = value;}
	}

	//tDecMoney
	private string tDecMoney_;	
	/// <summary>
	/// Shares its name with the ref tDecMoney of the member reduction query; here it is a plain
	/// string property.
	/// </summary>
	public string tDecMoney
	{
	get {return tDecMoney_;}
	set {tDecMoney_ = value;}
	}

	//ret_totalspje
	private string ret_totalspje_;	
	public string ret_totalspje
	{
	get {return ret_totalspje_;}
	set {ret_totalspje_ = value;}
	}

	//ret_totalje
	private string ret_totalje_;	
	public string ret_totalje
	{
	get {return ret_totalje_;}
	set {ret_totalje_ = value;}
	}

	//ret_server_bill_id
	private string ret_server_bill_id_;	
	/// <summary>
	/// These ids come back as text for the caller to pass to later steps; this class does not
	/// validate them.
	/// </summary>
	public string ret_server_bill_id
	{
	get {return ret_server_bill_id_;}
	set {ret_server_bill_id_ = value;}
	}

	//ret_server_transaction_id
	private string ret_server_transaction_id_;	
	public string ret_server_transaction_id
	{
	get {return ret_server_transaction_id_;}
	set {ret_server_transaction_id_ = value;}
	}

	//ret_crm_server_transaction_id_czk
	private string ret_crm_server_transaction_id_czk_;	
	public string ret_crm_server_transaction_id_czk
	{
	get {return ret_crm_server_transaction_id_czk_;}
	set {ret_crm_server_transaction_id_czk_ = value;}
	}

	//grant_voucher_list
	private ordervoucher[] grant_voucher_list_;	
	/// <summary>
	/// An array, not a list: its length is fixed once assigned, so adding a voucher means building
	/// a new array.
	/// </summary>
	public ordervoucher[] grant_voucher_list
	{
	get {return grant_voucher_list_;}
	set {grant_voucher_list_ = value;}
	}

	//pay_article_list
	private item[] pay_article_list_;	
	public item[] pay_article_list
	{
	get {return pay_article_list_;}
	set {pay_article_list_ = value;}
	}

	//pay_voucher_list
	private card[] pay_voucher_list_;	
	public card[] pay_voucher_list
	{
	get {return pay_voucher_list_;}
	set {pay_voucher_list_ = value;}
	}

	//amount_list_waiting_grant_voucher
	private item amount_list_waiting_grant_voucher_;	
	/// <summary>
	/// A single item, not an array, unlike pay_article_list above.
	/// </summary>
	public item amount_list_waiting_grant_voucher
	{
	get {return amount_list_waiting_grant_voucher_;}
	set {amount_list_waiting_grant_voucher_ = value;}
	}

	//productDecMoneyList
	private List<ProductDecMoney> productDecMoneyList_;	
	/// <summary>
	/// A List, unlike the arrays above; it stays null until set.
	/// </summary>
	public List<ProductDecMoney> productDecMoneyList
	{
	get {return productDecMoneyList_;}
	set {productDecMoneyList_ = value;}
	}

	//ret_HDFKBJ
	private bool ret_HDFKBJ_;	
	/// <summary>
	/// The only bool here; an OrderInfo that never sets it reads false.
	/// </summary>
	public bool ret_HDFKBJ
	{
	get {return ret_HDFKBJ_;}
	set {ret_HDFKBJ_ = value;}
	}

    }
}
