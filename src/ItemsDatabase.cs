/*
 * Parallel arrays indexed by item code; code 0 marks empty slots.
 */
using UnityEngine;

public class ItemsDatabase : MonoBehaviour 
{

	//create lists here
	public string[] itemsDatabase_itemNames;
	public Texture2D[] itemsDatabase_itemTextures;
	/// <summary>
	/// Inventory stops stacking a slot at this limit.
	/// </summary>
	public int[] itemsDatabase_itemStackSize;
	
}
