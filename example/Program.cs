// The host's part: builds the scene that the Unity editor would hold and runs one frame for each
// line read: "click X Y", "key Escape", or an empty line for a frame with no input.
using System;
using System.Globalization;
using UnityEngine;

public static class Scene
{
	// Per node, row by row: passive type, name, description. The centre node is the start.
	static readonly string[,] nodes =
	{
		{ "MinorLife", "Minor Life", "+20 life" },
		{ "MinorMana", "Minor Mana", "+20 mana" },
		{ "MinorLifeRegen", "Minor Life Regen", "+2 life regen" },
		{ "MinorManaRegen", "Minor Mana Regen", "+2 mana regen" },
		{ "MinorSpellDamage", "Minor Spell Damage", "+5 spell damage" },
		{ "MinorPhysicalDamage", "Minor Physical Damage", "+5 physical damage" },
		{ "MinorFireResistance", "Minor Fire Resistance", "+4 fire resistance" },
		{ "MinorColdResistance", "Minor Cold Resistance", "+4 cold resistance" },
		{ "MinorShockResistance", "Minor Shock Resistance", "+4 shock resistance" },
		{ "MediumLife", "Medium Life", "+50 life" },
		{ "MediumMana", "Medium Mana", "+50 mana" },
		{ "MediumLifeRegen", "Medium Life Regen", "+5 life regen" },
		{ "", "Origin", "Where the tree starts" },
		{ "MinorLife", "Minor Life", "+20 life" },
		{ "MediumManaRegen", "Medium Mana Regen", "+6 mana regen" },
		{ "MajorLife", "Major Life", "+100 life" },
		{ "MajorMana", "Major Mana", "+100 mana" },
		{ "MajorLifeRegen", "Major Life Regen", "+10 life regen" },
		{ "MajorManaRegen", "Major Mana Regen", "+10 mana regen" },
		{ "MajorSpellDamage", "Major Spell Damage", "+15 spell damage" },
		{ "MajorPhysicalDamage", "Major Physical Damage", "+15 physical damage" },
		{ "MajorFireResistance", "Major Fire Resistance", "+8 fire resistance" },
		{ "MajorColdResistance", "Major Cold Resistance", "+8 cold resistance" },
		{ "MajorShockResistance", "Major Shock Resistance", "+8 shock resistance" },
		{ "MinorMana", "Minor Mana", "+20 mana" },
	};

	/// <summary>Creates the Player and Databases objects with the fields the inspector would hold.</summary>
	public static void Build()
	{
		// The tag is how GameObject.FindGameObjectWithTag finds this object, and that lookup
		// returns the first match in the scene list, so a second Player built later would not be
		// found.
		GameObject player = new GameObject("Player") { tag = "Player" };
		// AddComponent creates the component with its parameterless constructor and ties it to
		// this object; Start is only sent on the next frame, so every field set here holds its
		// value by then.
		StatsSheet stats = (StatsSheet)player.AddComponent(typeof(StatsSheet));
		stats.statsSheet_Life = 100;
		stats.statsSheet_Mana = 50;
		stats.statsSheet_Strength = 10;
		stats.statsSheet_Intellect = 10;
		stats.statsSheet_Dexterity = 10;
		stats.statsSheet_LifeRegen = 1;
		stats.statsSheet_ManaRegen = 1;
		stats.statsSheet_SpellDamage = 1;
		stats.statsSheet_PhysicalDamage = 1;
		stats.statsSheet_FireResistance = 10;
		stats.statsSheet_ColdResistance = 10;
		stats.statsSheet_ShockResistance = 10;
		// A skin's name comes out as the skin column of each drawn line, e.g. "general" on the
		// stats labels.
		stats.general = Skin("general");
		stats.background = Skin("background");

		Inventory inventory = (Inventory)player.AddComponent(typeof(Inventory));
		// Four columns by three rows of 50-pixel slots: the tests find slot buttons from 412,309
		// to 562,409, twelve in all.
		inventory.inventory_Size = new Vector2(4, 3);
		inventory.inventory_SlotSize = 50;
		inventory.slots = Skin("slots");
		inventory.background = Skin("background");

		PassiveSkillTree tree = (PassiveSkillTree)player.AddComponent(typeof(PassiveSkillTree));
		// Column 2, row 2; reading the node rows as a five-by-five grid in row order, as the tests
		// do, that is index 2 * 5 + 2 = 12, the Origin row with an empty passive type.
		tree.passiveSkillTree_StartingPosition = new Vector2(2, 2);
		// The four arrays share one index per node, so each is sized from the row count, 25.
		int count = nodes.GetLength(0);
		tree.passiveSkillTree_Passive = new string[count];
		tree.passiveSkillTree_SkillsNames = new string[count];
		tree.passiveSkillTree_SkillsDescriptions = new string[count];
		tree.passiveSkillTree_RectsTexts = new Texture2D[count];
		for (int n = 0; n < count; n++)
		{
			tree.passiveSkillTree_Passive[n] = nodes[n, 0];
			tree.passiveSkillTree_SkillsNames[n] = nodes[n, 1];
			tree.passiveSkillTree_SkillsDescriptions[n] = nodes[n, 2];
			// A node button draws its texture's name as its text, so "Minor Life" shows as
			// MinorLife.
			tree.passiveSkillTree_RectsTexts[n] = new Texture2D { name = nodes[n, 1].Replace(" ", "") };
		}
		tree.yellow = Skin("yellow");
		tree.gray = Skin("gray");
		tree.red = Skin("red");
		tree.white = Skin("white");
		tree.horizontal_linked = Skin("horizontal_linked");
		tree.horizontal_unlinked = Skin("horizontal_unlinked");
		tree.vertical_linked = Skin("vertical_linked");
		tree.vertical_unlinked = Skin("vertical_unlinked");
		tree.general = Skin("general");
		tree.background = Skin("background");

		player.AddComponent(typeof(PlayerManager));

		GameObject databases = new GameObject("Databases") { tag = "Databases" };
		ItemsDatabase items = (ItemsDatabase)databases.AddComponent(typeof(ItemsDatabase));
		// Parallel arrays indexed by item id: index 0 is Empty with stack size 0, and Potion at
		// index 2 stacks to 3, which the inventory tests rely on.
		items.itemsDatabase_itemNames = new[] { "Empty", "Sword", "Potion", "Dirt", "Wood" };
		items.itemsDatabase_itemStackSize = new[] { 0, 1, 3, 20, 10 };
		// Each texture is named after its item, so a slot button draws the item's name.
		items.itemsDatabase_itemTextures = Array.ConvertAll(items.itemsDatabase_itemNames, n => new Texture2D { name = n });
	}

	// A blank placeholder skin named after the field that holds it.
	static GUISkin Skin(string name)
	{
		return new GUISkin { name = name };
	}
}

public static class Program
{
	public static void Main()
	{
		// Build comes before the loop, so the first frame sends Start to every component it added.
		Scene.Build();
		string line;
		// The loop ends once Escape has led to Application.Quit, or when standard input closes.
		while (!Application.quitCalled && (line = Console.ReadLine()) != null)
		{
			// Runs of spaces are dropped, so an empty or blank line yields no words and a frame
			// with no input.
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			Vector2? click = null;
			KeyCode? key = null;
			// Any other line, including one with a wrong word count, also runs an input-free
			// frame; float.Parse with the invariant culture wants a dot as decimal separator and
			// throws on a malformed number, which ends the program.
			if (words.Length == 3 && words[0] == "click")
				click = new Vector2(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture));
			if (words.Length == 2 && words[0] == "key")
				key = Enum.Parse<KeyCode>(words[1]);
			// The echo comes before the frame's output, so each block of drawn lines follows the
			// input that caused it.
			Console.WriteLine("--- " + line);
			foreach (string drawn in Engine.RunFrame(click, key))
				Console.WriteLine(drawn);
		}
	}
}
