using UnityEngine;

/// <summary>
/// Adds 4 fire resistance while active; SelfDestroy removes the same 4.
/// </summary>
public class MinorFireResistance : MonoBehaviour 
{
	private StatsSheet SS;
	//increase fire res by 4
	private int passive_Effect = 4;
	
	// sets fire res to equal itself plus passive_Effect
	void Start () 
	{
		SS = GameObject.FindGameObjectWithTag("Player").GetComponent("StatsSheet") as StatsSheet;
		SS.statsSheet_FireResistance += passive_Effect;
	}
	//remove the effect and destroy itself
	public void SelfDestroy()
	{
		// Must mirror the addition in Start so the stat returns to its earlier value.
		SS.statsSheet_FireResistance -= passive_Effect;
		Destroy(gameObject);
	}

	
}
