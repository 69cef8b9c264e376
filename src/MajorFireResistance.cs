using UnityEngine;

/// <summary>
/// Adds 8 fire resistance while active; SelfDestroy removes the same 8.
/// </summary>
public class MajorFireResistance : MonoBehaviour 
{
	private StatsSheet SS;
	//increase fire res
	private int passive_Effect = 8;
	
	
	
	// Use this for initialization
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
