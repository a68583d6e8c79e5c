namespace CrmLib.Result
{ 
 /// <summary>
 /// Points balance of a member (0342).
 /// </summary>
 public class JFInfo
  { 	//附属属性

	//stage_cent
	private string stage_cent_;	
	/// <summary>
	/// All four point values are text and null until set; parse them before comparing or adding.
	/// </summary>
	public string stage_cent
	{
	get {return stage_cent_;}
	set {stage_cent_ = value;}
	}

	//total_cent
	private string total_cent_;	
	public string total_cent
	{
	get {return total_cent_;}
	set {total_cent_ = value;}
	}

	//valid_cent
	private string valid_cent_;	
	public string valid_cent
	{
	get {return valid_cent_;}
	set {valid_cent_ = value;}
	}

	//year_cent
	private string year_cent_;	
	public string year_cent
	{
	get {return year_cent_;}
	set {year_cent_ = value;}
	}

    }
}
