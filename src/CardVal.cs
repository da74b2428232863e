/// <summary>
/// One value that serves as rank or suit, whichever the caller uses; both getters return the same
/// field, so one CardVal cannot hold both.
/// </summary>
public class CardVal
{
	// our rank or suit
	protected int value;
	
	// is this our wildcard?
	protected bool isWild;

	public CardVal(			int		value,
							bool	isWild )
	{
		this.value = value;
		this.isWild = isWild;
	}

	public CardVal()
	{
		isWild = false;
		value = 0;
	}

	// getter/setter for our rank value
	public	int getRank()		{ return value; }
	public	void setRank( int value )	{ this.value = value; }
			
	// getter/setter for our suit value
	public	int	getSuit()		{ return value; }
	public	void setSuit( int value )	{ this.value = value; }

	// getter/setter for wild
	public bool getIsWild()				{ return isWild;  }
	public void setIsWild( bool value ) { isWild = value;    }

}
