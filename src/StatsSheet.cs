/*
 * Draws a panel of the player's base, regeneration, damage and resistance values while the static
 * on flag is set. Start fixes the panel at the left screen edge, vertically centred, and OnGUI
 * lays each section out as 20 px rows with a heading.
 */
using UnityEngine;

public class StatsSheet : MonoBehaviour
{
	
	/// <summary>
	/// Values come from the inspector and are shown as they are; nothing here changes them.
	/// </summary>
	public float statsSheet_Life;
	public float statsSheet_Mana;
	public float statsSheet_Strength;
	public float statsSheet_Intellect;
	public float statsSheet_Dexterity;
	
	public float statsSheet_LifeRegen;
	public float statsSheet_ManaRegen;
	
	public float statsSheet_SpellDamage;
	public float statsSheet_PhysicalDamage;
	
	public float statsSheet_FireResistance;
	public float statsSheet_ColdResistance;
	public float statsSheet_ShockResistance;
	
	private float statsSheet_CurrentLife;
	private float statsSheet_CurrentMana;
	
	private Rect box;
	public GUISkin general;
	public GUISkin background;
	public static bool on;
	
	void Start()
	{
		// The panel is 350 by 465, so its top sits at half the screen height minus 232.5; it is
		// computed once, in screen coordinates.
		box = new Rect(0, Screen.height/2-(465/2f), 350, 465);
	}
	
	void OnGUI()
	{
		if(on == true)
		{
			GUI.skin = background;
			GUI.Box(box, " ");
			GUI.skin = null;
			
			
			GUI.skin = general;
			// Every label is offset from box, so moving box moves the whole panel.
			GUI.Label(new Rect(box.x + 10, box.y + 10, 330, 20), "//BASE");
			GUI.Label(new Rect(box.x + 10, box.y + 30, 330, 20), "Life: " + statsSheet_Life);
			GUI.Label(new Rect(box.x + 10, box.y + 50, 330, 20), "Mana: " + statsSheet_Mana);
			GUI.Label(new Rect(box.x + 10, box.y + 70, 330, 20), "Strength: " + statsSheet_Strength);
			GUI.Label(new Rect(box.x + 10, box.y + 90, 330, 20), "Intellect: " + statsSheet_Intellect);
			GUI.Label(new Rect(box.x + 10, box.y + 110, 330, 20), "Dexterity: " + statsSheet_Dexterity);
			
			// Each section starts 60 px after the previous section's last row: the base rows end
			// at 110 and regen begins at 170.
			GUI.Label(new Rect(box.x + 10, box.y + 170, 330, 20), "//REGEN");
			GUI.Label(new Rect(box.x + 10, box.y + 190, 330, 20), "Life Regen: " + statsSheet_LifeRegen + "/s");
			GUI.Label(new Rect(box.x + 10, box.y + 210, 330, 20), "Mana Regen: " + statsSheet_ManaRegen + "/s");
			
			GUI.Label(new Rect(box.x + 10, box.y + 270, 330, 20), "//DAMAGE");
			GUI.Label(new Rect(box.x + 10, box.y + 290, 330, 20), "Spell Damage: " + statsSheet_SpellDamage);
			GUI.Label(new Rect(box.x + 10, box.y + 310, 330, 20), "Physical Damage: " + statsSheet_PhysicalDamage);
			
			GUI.Label(new Rect(box.x + 10, box.y + 370, 330, 20), "//RESISTANCE");
			GUI.Label(new Rect(box.x + 10, box.y + 390, 330, 20), "Fire Resistance: " + statsSheet_FireResistance);
			GUI.Label(new Rect(box.x + 10, box.y + 410, 330, 20), "Cold Resistance: " + statsSheet_ColdResistance);
			GUI.Label(new Rect(box.x + 10, box.y + 430, 330, 20), "Shock Resistance: " + statsSheet_ShockResistance);
			
			// The skin is reset so that later GUI code does not inherit the general skin.
			GUI.skin = null;
		}
	}
}
