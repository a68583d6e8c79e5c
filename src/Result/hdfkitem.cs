namespace CrmLib.Result
{ 
 /// <summary>
 /// One article line paid on delivery.
 /// </summary>
 public class hdfkitem
  { 	//附属属性

	//amount
	private string amount_;	
	public string amount
	{
	get {return amount_;}
	set {amount_ = value;}
	}

	//article_inx
	private string article_inx_;	
	public string article_inx
	{
	get {return article_inx_;}
	set {article_inx_ = value;}
	}

	//pay_type
	private string pay_type_;	
	public string pay_type
	{
	get {return pay_type_;}
	set {pay_type_ = value;}
	}

    }
}
