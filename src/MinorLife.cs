using UnityEngine;

/// <summary>
/// Adds 20 life while active; the bonus stacks with other life passives on the same player.
/// </summary>
public class MinorLife : MonoBehaviour 
{
	private StatsSheet SS;
	//increase Life by 20
	private int passive_Effect = 20;
	
	// sets life to equal itself plus passive_Effect
	void Start () 
	{
		SS = GameObject.FindGameObjectWithTag("Player").GetComponent("StatsSheet") as StatsSheet;
		SS.statsSheet_Life += passive_Effect;
	}
	//remove the effect and destroy itself
	public void SelfDestroy()
	{
		// Takes back the 20 given in Start before the object is destroyed.
		SS.statsSheet_Life -= passive_Effect;
		Destroy(gameObject);
	}

	
}	
