using UnityEngine;

/// <summary>
/// Adds 5 physical damage while this component lives; SelfDestroy takes the same amount back.
/// </summary>
public class MinorPhysicalDamage : MonoBehaviour 
{
	private StatsSheet SS;
	//increase damage already at one, this increases it more
	private int passive_Effect = 5;
	
	// Use this for initialization
	void Start () 
	{
		SS = GameObject.FindGameObjectWithTag("Player").GetComponent("StatsSheet") as StatsSheet;
		SS.statsSheet_PhysicalDamage += passive_Effect;
	}
	
	
	//remove the effect and destroy itself
	public void SelfDestroy()
	{
		// Undoes the Start bonus; the amount must match passive_Effect at Start time or the stat
		// drifts.
		SS.statsSheet_PhysicalDamage -= passive_Effect;
		Destroy(gameObject);
	}

}
