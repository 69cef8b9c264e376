/*
 * Grid-based passive skill tree drawn with Unity's immediate-mode GUI while the static on flag is
 * set. Start sizes every per-cell array to pST_Height rows by pST_Width columns, lays out the
 * buttons and connector bars, and allocates the starting cell. While the tree is open, each Update
 * recomputes which cells are reachable and picks a skin for each cell. OnGUI then draws them, and
 * a click on a reachable, unallocated cell spends one point, links bars to allocated neighbours
 * and spawns a GameObject carrying the named passive component. Cells are addressed [row, column],
 * and the inspector arrays by the flat index column + row * pST_Width.
 */
using UnityEngine;

public class PassiveSkillTree : MonoBehaviour
{
	/// <summary>
	/// Points left to spend; each allocation takes one, and the starting cell costs none.
	/// </summary>
	public int passiveSkillTree_SkillPoints = 10;
	/// <summary>
	/// These four inspector arrays are read by the flat index column + row * pST_Width, so each
	/// needs at least pST_Width * pST_Height entries; in a 5x5 grid, row 2 column 3 reads entry 13.
	/// </summary>
	public string[] passiveSkillTree_SkillsNames;
	public string[] passiveSkillTree_SkillsDescriptions;
	public Texture2D[] passiveSkillTree_RectsTexts;
	/// <summary>
	/// Each entry is a type name passed to System.Type.GetType and added as a component when that
	/// cell is allocated.
	/// </summary>
	public string[] passiveSkillTree_Passive;
	
	/// <summary>
	/// Allocation state per cell: 1 once the skill is taken, 0 otherwise.
	/// </summary>
	private int[,] passiveSkillTree;
	public Vector2[] passiveSkillTree_UnlinkedRects;
	/// <summary>
	/// x is the column and y the row of the free, pre-allocated cell, which is also drawn with the
	/// red skin.
	/// </summary>
	public  Vector2 passiveSkillTree_StartingPosition;
	private Rect[,] passiveSkillTree_Rects;
	private GUISkin[,] passiveSkillTree_Skins;
	/// <summary>
	/// 1 marks a cell next to an allocated one, which makes it buyable; CheckConnections only ever
	/// sets entries to 1.
	/// </summary>
	private int[,] passiveSkillTree_RectsConnections;
	/// <summary>
	/// Horizontal bar [i, j] sits between cells (i, j) and (i, j+1), and vertical bar [i, j]
	/// between (i, j) and (i+1, j); the matching Texts arrays hold 1 once both ends are allocated.
	/// </summary>
	private Rect[,] passiveSkillTree_RectsConnectsHoriz;
	private int[,] passiveSkillTree_RectsConnectsHorizTexts;
	private Rect[,] passiveSkillTree_RectsConnectsVert;
	private int[,] passiveSkillTree_RectsConnectsVertTexts;
	/// <summary>
	/// Loop counters and layout cursors are shared fields; ypos is never reset, so the layout
	/// relies on Start running once.
	/// </summary>
	private int i;
	private int j;
	private int xpos;
	private int ypos;
	public int pST_Width = 5;
	public int pST_Height = 5;
	public int passiveSkillTree_SquareSize = 40;
	public int passiveSkillTree_SquareOffsetAddup = 5;
	private int passiveSkillTree_SquareOffset;
	/// <summary>
	/// Flat index of the skill whose name and description are shown under the grid.
	/// </summary>
	private int lastSelectedSkill;
	private int boxX;
	private int boxY;
	private Rect window;
	public GUISkin yellow;
	public GUISkin gray;
	public GUISkin red;
	public GUISkin white;
	public GUISkin horizontal_linked;
	public GUISkin horizontal_unlinked;
	public GUISkin vertical_linked;
	public GUISkin vertical_unlinked;
	public GUISkin general;
	public GUISkin background;
	
	private GUIStyle gS;
	/// <summary>
	/// Set from outside to show or hide the tree; while it is false, OnGUI draws nothing and Update
	/// skips reachability and skin work.
	/// </summary>
	public static bool on;
	/// <summary>
	/// Set to true after every allocation; nothing here resets it.
	/// </summary>
	public static bool spawned;

	void Start()
	{
		passiveSkillTree = new int[pST_Height, pST_Width];
		passiveSkillTree_Rects = new Rect[pST_Height, pST_Width];
		passiveSkillTree_Skins = new GUISkin[pST_Height, pST_Width];
		passiveSkillTree_RectsConnections = new int[pST_Height, pST_Width];
		passiveSkillTree_RectsConnectsHoriz = new Rect[pST_Height, pST_Width];
		passiveSkillTree_RectsConnectsHorizTexts = new int[pST_Height, pST_Width];
		passiveSkillTree_RectsConnectsVert = new Rect[pST_Height, pST_Width];
		passiveSkillTree_RectsConnectsVertTexts = new int[pST_Height, pST_Width];
		
		for(i = 0; i < pST_Height; i++)
		{
			for(j = 0; j < pST_Width; j++)
			{
				passiveSkillTree[i, j] = 0;
				passiveSkillTree_RectsConnectsHorizTexts[i, j] = 0;
				passiveSkillTree_RectsConnectsVertTexts[i, j] = 0;
			}
		}
		
		// Pitch between cell origins: with size 40 and addup 5 it is 45, so cell [1, 2] lands at x
		// 90, y 45.
		passiveSkillTree_SquareOffset = passiveSkillTree_SquareSize + passiveSkillTree_SquareOffsetAddup;
		
		for(i = 0; i < pST_Height; i++)
		{
			xpos = 0;
			for(j = 0; j < pST_Width; j++)
			{
				passiveSkillTree_Rects[i,j] = new Rect(xpos, ypos, passiveSkillTree_SquareSize, passiveSkillTree_SquareSize);
				xpos = xpos + passiveSkillTree_SquareOffset;
			}
			ypos = ypos + passiveSkillTree_SquareOffset;
		}
		
		for(i = 0; i < pST_Height; i++)
		{
			for(j = 0; j < pST_Width-1; j++)
			{
				// The bar starts at the cell's right edge, fills the gap of width
				// SquareOffsetAddup and is 20 high, centred on the cell's middle; the last column
				// gets none because no cell lies to its right.
				passiveSkillTree_RectsConnectsHoriz[i,j] = new Rect(passiveSkillTree_Rects[i,j].x + passiveSkillTree_Rects[i,j].width, passiveSkillTree_Rects[i,j].y + passiveSkillTree_Rects[i,j].height/2 - 10, passiveSkillTree_SquareOffsetAddup, 20);
			}
		}
		
		for(i = 0; i < pST_Height-1; i++)
		{
			for(j = 0; j < pST_Width; j++)
			{
				passiveSkillTree_RectsConnectsVert[i,j] = new Rect(passiveSkillTree_Rects[i,j].x + passiveSkillTree_Rects[i,j].width/2 - 10, passiveSkillTree_Rects[i,j].y + passiveSkillTree_Rects[i,j].height, 20, passiveSkillTree_SquareOffsetAddup);
			}
		}
		
		// The starting cell is allocated without spending a point, so the first open frame's
		// CheckConnections makes its neighbours reachable.
		passiveSkillTree[(int)passiveSkillTree_StartingPosition.y, (int)passiveSkillTree_StartingPosition.x] = 1;
		
		// Grid size in pixels: 5 cells of 40 plus 4 gaps of 5 gives 220; boxY adds 100 for the
		// name and description boxes below the grid, giving 320.
		boxX = passiveSkillTree_SquareSize*pST_Width+(passiveSkillTree_SquareOffsetAddup*(pST_Width-1));
		boxY = passiveSkillTree_SquareSize*pST_Height+(passiveSkillTree_SquareOffsetAddup*(pST_Height-1))+100;
		
		// The window is centred on the screen once, shifted 15 down to leave room for the skill
		// point box above it.
		window = new Rect(Screen.width/2 - boxX/2, Screen.height/2-boxY/2 + 15, boxX, boxY);
		
		lastSelectedSkill = (int)passiveSkillTree_StartingPosition.x + ((int)passiveSkillTree_StartingPosition.y * pST_Width);
	}
	
	void Update()
	{
		// Escape quits the application whether or not the tree is open.
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			Application.Quit();
		}
		
		if(on)
		{
			// Reachability must be refreshed before skins are picked, because the white skin
			// depends on it.
			CheckConnections();
			
			for(i = 0; i < pST_Height; i++)
			{
				for(j = 0; j < pST_Width; j++)
				{
					// Skin priority: starting cell red, other allocated cells yellow, reachable
					// cells white, the rest gray.
					if(passiveSkillTree[i, j] == 1)
					{
						if(i == (int)passiveSkillTree_StartingPosition.y && j == (int)passiveSkillTree_StartingPosition.x)
							passiveSkillTree_Skins[i, j] = red;
						else
							passiveSkillTree_Skins[i, j] = yellow;
					}
					else
					{
						if(passiveSkillTree_RectsConnections[i, j] == 1)
							passiveSkillTree_Skins[i, j] = white;
						else
							passiveSkillTree_Skins[i, j] = gray;
					}
				}
			}
		}
	}

	
	void OnGUI()
	{
		if(on)
		{
			GUI.skin = background;
			// The backdrop reaches 30 px beyond the window on each side and is drawn before
			// BeginGroup, so the group does not clip it.
			GUI.Box(new Rect(window.x-30, window.y-30, boxX+60, boxY+60), string.Empty);
			GUI.skin = null;
			
			// Until EndGroup, all rects are relative to the window's top-left corner.
			GUI.BeginGroup(window);

			for(i = 0; i < pST_Height; i++)
			{
				for(j = 0; j < pST_Width; j++)
				{
					GUI.skin = passiveSkillTree_Skins[i, j];
					// Any click selects the skill for the info boxes, even when the skill can't be
					// bought.
					if(GUI.Button(passiveSkillTree_Rects[i, j], passiveSkillTree_RectsTexts[j + (i*pST_Width)]))
					{
						// Only reachable cells that aren't yet allocated can be bought; clicking
						// an owned or unreachable cell only selects it.
						if(passiveSkillTree_RectsConnections[i,j] == 1 && passiveSkillTree[i, j] != 1)
						{
							if(passiveSkillTree_SkillPoints > 0)
							{
								passiveSkillTree[i, j] = 1;
								
								// Each check links the bar toward an already allocated neighbour,
								// indexed by the left or upper cell of the pair; the bounds tests
								// keep edge cells from reading outside the grid.
								if(j > 0 && passiveSkillTree[i, j-1] == 1)
								{
									passiveSkillTree_RectsConnectsHorizTexts[i, j-1] = 1;
								}
								if(i > 0 && passiveSkillTree[i-1, j] == 1)
								{
									passiveSkillTree_RectsConnectsVertTexts[i-1, j] = 1;
								}
								if(j < pST_Width-1 && passiveSkillTree[i, j+1] == 1)
								{
									passiveSkillTree_RectsConnectsHorizTexts[i, j] = 1;
								}
								if(i < pST_Height-1 && passiveSkillTree[i+1, j] == 1)
								{
									passiveSkillTree_RectsConnectsVertTexts[i, j] = 1;
								}
							
								passiveSkillTree_SkillPoints--;
								GameObject go = new GameObject(passiveSkillTree_Passive[j + (i*pST_Width)] + "_Passive");
								// The component is added only if the type name resolves through
								// System.Type.GetType.
								go.AddComponent(System.Type.GetType(passiveSkillTree_Passive[j + (i*pST_Width)]));
							
								spawned = true;
							}
							else
							{
								Debug.Log("No Skill Point to allocate!");
							}
						}
						lastSelectedSkill = j + (i*pST_Width);
					}
					GUI.skin = null;
					
					
					// Horizontal Boxes
					if(passiveSkillTree_RectsConnectsHorizTexts[i, j] == 1)
					{
						GUI.skin = horizontal_linked;
						GUI.Box(passiveSkillTree_RectsConnectsHoriz[i, j], string.Empty);
						GUI.skin = null;
					}
					else
					{
						GUI.skin = horizontal_unlinked;
						GUI.Box(passiveSkillTree_RectsConnectsHoriz[i, j], string.Empty);
						GUI.skin = null;
					}
					
					
					// Vertical Boxes
					if(passiveSkillTree_RectsConnectsVertTexts[i, j] == 1)
					{
						GUI.skin = vertical_linked;
						GUI.Box(passiveSkillTree_RectsConnectsVert[i, j], string.Empty);
						GUI.skin = null;
					}
					else
					{
						GUI.skin = vertical_unlinked;
						GUI.Box(passiveSkillTree_RectsConnectsVert[i, j], string.Empty);
						GUI.skin = null;
					}
				}
			}		
			
			GUI.skin = general;
			// The name box is 200 wide and centred just under the grid, at boxY - 95; the
			// description box below it is 450 wide.
			GUI.Box(new Rect(boxX/2-(200/2), (boxY-100+5), 200, 35), " - " + passiveSkillTree_SkillsNames[lastSelectedSkill] + " - ");
			GUI.skin = null;
			
			GUI.Box(new Rect(boxX/2 - 225, (boxY-65+5), 450, 60), " '" + passiveSkillTree_SkillsDescriptions[lastSelectedSkill] + "' ");
	
			GUI.EndGroup();

			GUI.skin = general;
			// The skill point counter sits centred 40 px above the window and is drawn after
			// EndGroup, so it uses screen coordinates.
			GUI.Box(new Rect(window.x+(window.width/2)-80, window.y - 40, 160, 30), "Skill Points: " + passiveSkillTree_SkillPoints);
			GUI.skin = null;
		}
	}

	/// <summary>
	/// Marks the four orthogonal neighbours of each allocated cell as reachable. It is split into
	/// corners, edges and interior so that no index leaves the grid. Entries are never cleared,
	/// which matches the fact that allocations are never undone here. It needs at least two rows
	/// and two columns, since the corner cases index row or column 1.
	/// </summary>
	void CheckConnections()
	{
		//Corners
		if(passiveSkillTree[0, 0] == 1)
		{
			passiveSkillTree_RectsConnections[1, 0] = 1;
			passiveSkillTree_RectsConnections[0, 1] = 1;
		}

		if(passiveSkillTree[pST_Height-1, 0] == 1)
		{
			passiveSkillTree_RectsConnections[pST_Height-1, 1] = 1;
			passiveSkillTree_RectsConnections[pST_Height-2, 0] = 1;
		}

		if(passiveSkillTree[0, pST_Width-1] == 1)
		{
			passiveSkillTree_RectsConnections[0, pST_Width-2] = 1;
			passiveSkillTree_RectsConnections[1, pST_Width-1] = 1;
		}
		
		if(passiveSkillTree[pST_Height-1, pST_Width-1] == 1)
		{
			passiveSkillTree_RectsConnections[pST_Height-1, pST_Width-2] = 1;
			passiveSkillTree_RectsConnections[pST_Height-2, pST_Width-1] = 1;
		}
		
		//Edges
		for(j = 1; j < pST_Width-1; j++)
		{
			if(passiveSkillTree[0, j] == 1)
			{
				passiveSkillTree_RectsConnections[1, j] = 1;
				passiveSkillTree_RectsConnections[0, j - 1] = 1;
				passiveSkillTree_RectsConnections[0, j + 1] = 1;
			}
		}
		
		for(j = 1; j < pST_Width-1; j++)
		{
			if(passiveSkillTree[pST_Height-1, j] == 1)
			{
				passiveSkillTree_RectsConnections[pST_Height-2, j] = 1;
				passiveSkillTree_RectsConnections[pST_Height-1, j - 1] = 1;
				passiveSkillTree_RectsConnections[pST_Height-1, j + 1] = 1;
			}
		}

		for(i = 1; i < pST_Height-1; i++)
		{
			if(passiveSkillTree[i, 0] == 1)
			{
				passiveSkillTree_RectsConnections[i, 1] = 1;
				passiveSkillTree_RectsConnections[i - 1, 0] = 1;
				passiveSkillTree_RectsConnections[i + 1, 0] = 1;
			}
		}
		
		for(i = 1; i < pST_Height-1; i++)
		{
			if(passiveSkillTree[i, pST_Width-1] == 1)
			{
				passiveSkillTree_RectsConnections[i, pST_Width-2] = 1;
				passiveSkillTree_RectsConnections[i - 1, pST_Width-1] = 1;
				passiveSkillTree_RectsConnections[i + 1, pST_Width-1] = 1;
			}
		}
		
		//Middle
		for(i = 1; i < pST_Height-1; i++)
		{
			for(j = 1; j < pST_Width-1; j++)
			{
				if(passiveSkillTree[i, j] == 1)
				{
					passiveSkillTree_RectsConnections[i - 1, j] = 1;
					passiveSkillTree_RectsConnections[i + 1, j] = 1;
					passiveSkillTree_RectsConnections[i, j - 1] = 1;
					passiveSkillTree_RectsConnections[i, j + 1] = 1;
				}
			}
		}
	}
}
