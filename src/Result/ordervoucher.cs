namespace CrmLib.Result
{ 
 /// <summary>
 /// A voucher granted by a confirmed order.
 /// </summary>
 public class ordervoucher
  { 	//附属属性

	//id
	private string id_;	
	public string id
	{
	get {return id_;}
	set {id_ = value;}
	}

	//date_valid
	private string date_valid_;	
	public string date_valid
	{
	get {return date_valid_;}
	set {date_valid_ = value;}
	}

	//amount
	private string amount_;	
	public string amount
	{
	get {return amount_;}
	set {amount_ = value;}
	}

	//balance
	private string balance_;	
	public string balance
	{
	get {return balance_;}
	set {balance_ = value;}
	}

	//name
	private string name_;	
	public string name
	{
	get {return name_;}
	set {name_ = value;}
	}

    }
}
