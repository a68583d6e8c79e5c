/*
 * Holds one lottery ticket's code and state fields, each a string with no checks.
 */
namespace CrmLib.Result
{ 
 /// <summary>
 /// State of one lottery ticket.
 /// </summary>
 public class Lottery
  { 	//附属属性

	//lottery_code
	private string lottery_code_;	
	public string lottery_code
	{
	get {return lottery_code_;}
	set {lottery_code_ = value;}
	}

	//cjzt
	private string cjzt_;	
	public string cjzt
	{
	get {return cjzt_;}
	set {cjzt_ = value;}
	}

	//bj_zf
	private string bj_zf_;	
	/// <summary>
	/// bj_zf is text, not a bool, and this class gives it no default, so it is null until filled.
	/// </summary>
	public string bj_zf
	{
	get {return bj_zf_;}
	set {bj_zf_ = value;}
	}

	//zjdj
	private string zjdj_;	
	public string zjdj
	{
	get {return zjdj_;}
	set {zjdj_ = value;}
	}

	//zjsj
	private string zjsj_;	
	public string zjsj
	{
	get {return zjsj_;}
	set {zjsj_ = value;}
	}

	//ljsj
	private string ljsj_;	
	public string ljsj
	{
	get {return ljsj_;}
	set {ljsj_ = value;}
	}

    }
}
