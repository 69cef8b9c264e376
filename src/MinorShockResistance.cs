using UnityEngine;

/// <summary>
/// Adds 4 shock resistance while active; SelfDestroy removes the same 4.
/// </summary>
public class MinorShockResistance : MonoBehaviour 
{
	private StatsSheet SS;
	//increase shock res by 4
	private int passive_Effect = 4;
	
	// sets shock res to equal itself plus passive_Effect
	void Start () 
	{
		SS = GameObject.FindGameObjectWithTag("Player").GetComponent("StatsSheet") as StatsSheet;
		SS.statsSheet_ShockResistance += passive_Effect;
	}
	//remove the effect and destroy itself
	public void SelfDestroy()
	{
		// Must mirror the addition in Start so the stat returns to its earlier value.
		SS.statsSheet_ShockResistance -= passive_Effect;
		Destroy(gameObject);
	}
}
