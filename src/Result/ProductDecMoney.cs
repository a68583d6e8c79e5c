/*
 * Pairs productInx with productDecMoney, both kept as strings, so neither is parsed or
 * range-checked here.
 */
namespace CrmLib.Result
{ 
 public class ProductDecMoney
  { 	//附属属性

	//productInx
	private string productInx_;	
	public string productInx
	{
	get {return productInx_;}
	set {productInx_ = value;}
	}  

	//productDecMoney
	private string productDecMoney_;	
	public string productDecMoney
	{
	get {return productDecMoney_;}
	set {productDecMoney_ = value;}
	}

    }
}
