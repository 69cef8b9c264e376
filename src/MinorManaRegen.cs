using UnityEngine;

/// <summary>
/// Adds 2 mana regen while this component lives; SelfDestroy takes the same amount back.
/// </summary>
public class MinorManaRegen : MonoBehaviour {
	
	private StatsSheet SS;
	
	//gives a minor valralix mana reget amount after item use
	private int passive_Effect = 2;

	
	
	// Use this for initialization
	void Start () 
	{
		SS = GameObject.FindGameObjectWithTag("Player").GetComponent("StatsSheet") as StatsSheet;
		SS.statsSheet_ManaRegen += passive_Effect;
	}
	
	//remove the effect and destroy itself
	public void SelfDestroy()
	{
		// Undoes the Start bonus; the amount must match passive_Effect at Start time or the stat
		// drifts.
		SS.statsSheet_ManaRegen -= passive_Effect;
		Destroy(gameObject);
	}
	
}
