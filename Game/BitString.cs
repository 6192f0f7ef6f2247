/// <summary>
/// Value type holding a length and a value as two integer properties.
/// </summary>
struct BitString
{	
	int _lenVal;
	int _valVal;		
	public int len
	{
		set
		{
			_lenVal = value;
		}
		get
		{
			return _lenVal;
		}
	}
	public int val
	{
		set
		{
			_valVal = value;
		}
		
		get
		{
			return _valVal;
		}
	}
}
