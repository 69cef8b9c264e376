using UnityEngine;

/// <summary>
/// Adds 15 physical damage while this component lives; SelfDestroy takes the same amount back.
/// </summary>
public class MajorPhysicalDamage : MonoBehaviour 
{
	private StatsSheet SS;
	//increase physical damage
	private int passive_Effect = 15;



	
	// Use this for initialization set the stat to the value
	void Start () 
	{
		SS = GameObject.FindGameObjectWithTag("Player").GetComponent("StatsSheet") as StatsSheet;
		SS.statsSheet_PhysicalDamage += passive_Effect;
	}

	//remove the effect and destroy itself
	public void SelfDestroy()
	{
		// Subtracts exactly what Start added, so the stat returns to its prior value as long as
		// Start ran first.
		SS.statsSheet_PhysicalDamage -= passive_Effect;
		Destroy(gameObject);
	}




}
