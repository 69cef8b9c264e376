using UnityEngine;

/// <summary>
/// Adds 8 shock resistance while active; SelfDestroy removes the same 8.
/// </summary>
public class MajorShockResistance : MonoBehaviour 
{
	private StatsSheet SS;
	//increase shcoc res
	private int passive_Effect = 8;
	
	
	
	// Use this for initialization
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
