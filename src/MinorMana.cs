using UnityEngine;

/// <summary>
/// Adds 20 mana while active; the bonus stacks with other mana passives on the same player.
/// </summary>
public class MinorMana : MonoBehaviour 
{
	private StatsSheet SS;
	//increase mana by 20
	private int passive_Effect = 20;
	
	// sets mana to equal itself plus passive_Effect
	void Start () 
	{
		SS = GameObject.FindGameObjectWithTag("Player").GetComponent("StatsSheet") as StatsSheet;
		SS.statsSheet_Mana += passive_Effect;
	}
	//remove the effect and destroy itself
	public void SelfDestroy()
	{
		// Takes back the 20 given in Start before the object is destroyed.
		SS.statsSheet_Mana -= passive_Effect;
		Destroy(gameObject);
	}

	
}	
