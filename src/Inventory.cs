using UnityEngine;

public class Inventory : MonoBehaviour 
{
	public Vector2 inventory_Size;
	public int inventory_SlotSize;
	
	private Rect[,] inventory_SlotsRects;
	
	private int[,] inventory_SlotsContents;
	private int[,] inventory_SlotsQuantities;
	
	private int i;
	private int j;
	
	private int xpos;
	private int ypos;
	
	private Rect window;
	
	private int boxX;
	private int boxY;
	
	private Point inventory_FirstFreeSlot;
	private bool foundFreeSlot;
	
	public GUISkin slots;
	public GUISkin background;
	
	//get items with code "itemCode" from our database
	private ItemsDatabase ID;

	public static bool on;
	

	// Use this for initialization
	void Start () 
	{
		// Arrays are indexed [row, column], so the first index runs over inventory_Size.y and the
		// second over inventory_Size.x.
		inventory_SlotsRects = new Rect[(int)inventory_Size.y, (int)inventory_Size.x];
		
		inventory_SlotsContents = new int[(int)inventory_Size.y, (int)inventory_Size.x];
		inventory_SlotsQuantities = new int[(int)inventory_Size.y, (int)inventory_Size.x];
		
		//fill up the item grid with zero
		for(i = 0; i < (int)inventory_Size.y; i++)
		{
			for(j = 0; j < (int)inventory_Size.x; j++)
			{
				//treat it like an array of arrays so different parameters get different data. 0,0,0 is air all others are wood swords dirt etc
				inventory_SlotsContents[i, j] = 0;
			}
		}
		
		
		// ypos is a field never reset here, so rows stack downward from wherever it stood; Start
		// runs once per component, so it begins at 0.
		for(i = 0; i < (int)inventory_Size.y; i++)
		{
			
			xpos = 0;
			
			for(j = 0; j < (int)inventory_Size.x; j++)
			{
				
				// Slot rects are relative to the window group opened in OnGUI, not to the screen;
				// a 4x3 grid of 50 px slots spans 0..200 by 0..150.
				inventory_SlotsRects[i, j] = new Rect(xpos, ypos, inventory_SlotSize, inventory_SlotSize);
				
				xpos += inventory_SlotSize;
			}	
			
			ypos += inventory_SlotSize;
		}	
		
		
		//run search to find firstFreeSlot
		SearchFreeSlot();
		
		//create the inventory window for all the inventory slots
		boxX = (int)inventory_Size.x * inventory_SlotSize;
		boxY = (int)inventory_Size.y * inventory_SlotSize;
		
		// The extra 45 px below the grid holds the 40 px close button plus a 5 px gap.
		window = new Rect(Screen.width/2 - boxX/2, Screen.height/2 - boxY/2, boxX, boxY + 45);
		
		//define ID script
		ID = GameObject.FindGameObjectWithTag("Databases").GetComponent("ItemsDatabase") as ItemsDatabase;
	}
	
	
	// Update is called once per frame
	void Update () 
	{	
		//if quantity is 0, change item to air
		for(i = 0; i < (int)inventory_Size.y; i++)
		{
			for(j = 0; j < (int)inventory_Size.x; j++)
			{
				// A slot whose stack was clicked down to zero reverts to item code 0, which is
				// what SearchFreeSlot treats as free.
				if(inventory_SlotsQuantities[i, j] == 0)
				{
					inventory_SlotsContents[i, j] = 0;
				}
			}
		}
	}
	
	void OnGUI()
	{
		///Why did I use this instead of something else? I don't know do i really have to explain this this late in the comments?
		if(on == true)
		{
		//inventory outline
		GUI.skin = background;
		// Outline extends 20 px past the window on every side, so it grows by 40 in each
		// dimension.
		GUI.Box(new Rect(window.x - 20, window.y - 20, window.width + 40, window.height + 40), " ");
		GUI.skin = null;
		//added this to put all the slots in the actual inventory window
		GUI.BeginGroup(window);
		
		// add slots style
		GUI.skin = slots;
		for(i = 0; i < (int)inventory_Size.y; i++)
		{
			for(j = 0; j < (int)inventory_Size.x; j++)
			{
				//this allows you to remove items from a slot's stack, useful for drop item code... 
				if(GUI.Button(inventory_SlotsRects[i, j], ID.itemsDatabase_itemTextures[inventory_SlotsContents[i, j]]))
				{
					//if you click a slot that's not empty, remove an item from that stack
					if(inventory_SlotsQuantities[i, j] > 0)
					{
						inventory_SlotsQuantities[i, j]--;
					}
				}
				
				//for quantities greater than one, show them
				if(inventory_SlotsQuantities[i, j] > 1)
				{
					// Only stacks above one show a count; a single item shows just its texture.
					GUI.Label(new Rect(inventory_SlotsRects[i, j].x + 2, inventory_SlotsRects[i, j].y, 20, 20), ""+inventory_SlotsQuantities[i, j]);
				}
					
			}
		}
		
		//return to normal for the x
		GUI.skin = null;
		
		//the x button (exit button)
		if(GUI.Button(new Rect(0, boxY + 5, window.width, 40), "X"))
		{
			//turn off visibility of the inventory screen
			on = false;
		}
		GUI.EndGroup();
		
		}
		///button for dev use to insert items into your inventory mostly just for testing since i don't have a map layout yet.
		if(GUI.Button(new Rect(0, 0, 70, 70), ID.itemsDatabase_itemTextures[1]))
		{
			
			AddToInventory(1);
		}
		
		if(GUI.Button(new Rect(70, 0, 70, 70), ID.itemsDatabase_itemTextures[2]))
		{
			
			AddToInventory(2);
		}
		
		if(GUI.Button(new Rect(140, 0, 70, 70), ID.itemsDatabase_itemTextures[3]))
		{
			
			AddToInventory(3);
		}
		
		if(GUI.Button(new Rect(210, 0, 70, 70), ID.itemsDatabase_itemTextures[4]))
		{
			
			AddToInventory(4);
		}
	}
	
	
	/// <summary>
	/// Stores the first slot in row-major order whose content is 0; x holds the row and y the
	/// column, the reverse of AddToInventory's naming.
	/// </summary>
	public void SearchFreeSlot()
	{
		//using a for with more than 2 conditions
		for(i = 0; i < (int)inventory_Size.y && foundFreeSlot == false; i++)
		{
			for(j = 0; j < (int)inventory_Size.x && foundFreeSlot == false; j++)
			{
				// If no slot is 0, inventory_FirstFreeSlot keeps its previous value.
				if(inventory_SlotsContents[i, j] == 0)
				{
					inventory_FirstFreeSlot.x = i;
					inventory_FirstFreeSlot.y = j;
					
					//we dont want the search to be constant
					foundFreeSlot = true;
				}
			}	
		}
		
		//turn back to false for future use
		foundFreeSlot = false;
	}
	
	/// <summary>
	/// Tops up the first stack of itemCode that is below its stack limit; otherwise starts a new
	/// stack in the first free slot.
	/// </summary>
	public void AddToInventory(int itemCode)
	{
		//before it is added, look if the added item exists anywhere and if it does what slot is it in
		bool itemInInventory = false;
		
		int itemSlotX = 0;	
		int itemSlotY = 0;	
		
		//using a for with more than 2 conditions
		for(i = 0; i < (int)inventory_Size.y && itemInInventory == false; i++)
		{
			for(j = 0; j < (int)inventory_Size.x && itemInInventory == false; j++)
			{
				//itemsDatabase_itemStackSize[itemCode] gets the stack size out of your item code.
				if(inventory_SlotsContents[i, j] == itemCode && inventory_SlotsQuantities[i, j] < ID.itemsDatabase_itemStackSize[itemCode])
				{
					// itemSlotX is the column and itemSlotY the row, matching the [row, column]
					// indexing below.
					itemSlotX = j;
					itemSlotY = i;
					
					itemInInventory = true;
				}
			}	
		}
		
		//if the item is in the inventory then add to it
		if(itemInInventory)
		{
			inventory_SlotsQuantities[itemSlotY, itemSlotX]++;
			
			//back to false so it doesnt operate on every other thing.
			itemInInventory = false;
		}
		else
		{
			//couldn't find the item so add to the first free slot
			//find the first free slot
			SearchFreeSlot();
			
			//only a free slot takes the item; when every slot is full the search keeps a stale, occupied one
			if(inventory_SlotsContents[inventory_FirstFreeSlot.x, inventory_FirstFreeSlot.y] == 0)
			{
			//and set the first free slot to the itemCode (db code passed to this method through a button on top of all the code
			inventory_SlotsContents[inventory_FirstFreeSlot.x, inventory_FirstFreeSlot.y] = itemCode;
			
			//and then add the quantity to that slot
			inventory_SlotsQuantities[inventory_FirstFreeSlot.x, inventory_FirstFreeSlot.y]++;
			}
		}
	}
	
}
