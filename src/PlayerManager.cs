/*
 * Bottom-centre toolbar of three 90 px buttons that toggle the static on flags of the inventory,
 * stats sheet and skill tree. Opening the tree closes the inventory and the reverse, while the
 * stats sheet toggles on its own.
 */
using UnityEngine;

public class PlayerManager : MonoBehaviour
{

	/// <summary>
	/// Computed from the screen size when the component is created.
	/// </summary>
	Rect bar = new Rect ( Screen.width / 2 - 135, Screen.height - 90, 270, 90 );

	void OnGUI()
	{
		GUI.BeginGroup(bar);
		
		if ( GUI.Button(new Rect(0, 0, 90, 90), "I") )
		{
			InventoryOn();
		}
		
		if ( GUI.Button(new Rect(90, 0, 90, 90), "SS") )
		{
			StatsSheetOn();
		}
		
		if ( GUI.Button(new Rect(180, 0, 90, 90), "PST") )
		{
			PassiveSkillTreeOn();
		}
		
		GUI.EndGroup();
	}

	void PassiveSkillTreeOn()
	{
		if(PassiveSkillTree.on == true)
		{
			PassiveSkillTree.on = false;
		}
		else
		{
			PassiveSkillTree.on = true;
			Inventory.on = false;
		}
	}
	
	void StatsSheetOn()
	{
		if(StatsSheet.on == true)
		{
			StatsSheet.on = false;
		}
		else
		{
			StatsSheet.on = true;
		}
	}
	
	void InventoryOn()
	{
		if(Inventory.on == true)
		{
			Inventory.on = false;
		}
		else
		{
			Inventory.on = true;
			PassiveSkillTree.on = false;
		}
	}
}
