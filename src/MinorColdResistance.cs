using UnityEngine;

/// <summary>
/// Adds 4 cold resistance while active; SelfDestroy removes the same 4.
/// </summary>
public class MinorColdResistance : MonoBehaviour 
{
	private StatsSheet SS;
	//increase cold res by 4
	private int passive_Effect = 4;
	
	// sets cold res to equal itself plus passive_Effect
	void Start () 
	{
		SS = GameObject.FindGameObjectWithTag("Player").GetComponent("StatsSheet") as StatsSheet;
		SS.statsSheet_ColdResistance += passive_Effect;
	}
	//remove the effect and destroy itself
	public void SelfDestroy()
	{
		// Must mirror the addition in Start so the stat returns to its earlier value.
		SS.statsSheet_ColdResistance -= passive_Effect;
		Destroy(gameObject);
	}

	
}
