/*
 * Serializable settings that list ad networks in order, name a fallback network, and keep a
 * one-shot flag for the first ad.
 */
using UnityEngine;

[System.Serializable]
public class AdSequence {
	private int _count;
	[Tooltip ("Ad Network to use in case admob, charboost, heyzap or ad colony ads cannot be shown.")]
	public AdNetwork failOver = AdNetwork.EMPTY;
	public AdNetwork[] adSequence;
	public bool skipFirst = true; // Skips the first ad
	private bool _isFirst = true; 


	//------------------------------------------------------------------------------
	public bool IsFirst 
	{
		get
		{
			// Reading IsFirst consumes the flag: the first read returns true and every later read
			// returns false.
			bool isFirst = _isFirst;
			_isFirst = false;
			return isFirst;
		}		
	}

	public int Count{

		set{
			_count = value;
		}

		get{
			return _count;
		}				
	}

}
