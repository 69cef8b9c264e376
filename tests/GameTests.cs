using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// Each test builds the scene afresh and drives it through the stand-in's frames, clicking at the
// screen points where the GUI draws. Tests in one class never run in parallel.
public class GameTests
{
	readonly GameObject player;

	public GameTests()
	{
		// Without this the previous test's Player would still come first in the scene list, and
		// FindGameObjectWithTag would return it.
		Engine.Reset();
		// These flags are static, so a panel one test opened would otherwise stay open in the
		// next.
		Inventory.on = StatsSheet.on = PassiveSkillTree.on = false;
		Scene.Build();
		player = GameObject.FindGameObjectWithTag("Player");
	}

	/// <summary>
	/// Each click is a whole frame; the first button drawn under the point takes it, and its line
	/// shows the state from before the click.
	/// </summary>
	static List<string> Click(float x, float y) => Engine.RunFrame(new Vector2(x, y));

	// The line drawn for the tree's node at [row, column]; the tree's window starts at 402,239.
	static string Node(int row, int column, string skin) => $"Button {402 + 45 * column},{239 + 45 * row} 40x40 {skin} ";

	/// <summary>
	/// GetComponent matches the type name as a string and yields null when it is absent, so this
	/// gives null rather than throwing.
	/// </summary>
	StatsSheet Stats => player.GetComponent("StatsSheet") as StatsSheet;

	PassiveSkillTree Tree => player.GetComponent("PassiveSkillTree") as PassiveSkillTree;

	[Fact]
	public void BarTogglesPanelsAndInventoryAndTreeCloseEachOther()
	{
		// The bar's buttons sit at y 700: 400 for the inventory, 500 for the stats sheet and 600
		// for the tree.
		Click(400, 700);
		Assert.True(Inventory.on);
		Click(600, 700);
		Assert.True(PassiveSkillTree.on);
		Assert.False(Inventory.on);
		Click(400, 700);
		Assert.True(Inventory.on);
		Assert.False(PassiveSkillTree.on);
		// The stats sheet opens alongside the inventory, while the inventory and the tree close
		// each other.
		Click(500, 700);
		Assert.True(StatsSheet.on);
		Assert.True(Inventory.on);
		Click(500, 700);
		Click(400, 700);
		Assert.False(StatsSheet.on);
		Assert.False(Inventory.on);
	}

	[Fact]
	public void DevButtonAddsItemThatStacksUpToItsStackSize()
	{
		Click(400, 700);
		// The dev button at 80,10 adds a Potion; four of them fill one stack of three and start a
		// second.
		for (int n = 0; n < 4; n++)
			Click(80, 10);
		// A frame with no click shows the state left by the last add.
		List<string> drawn = Engine.RunFrame();
		Assert.Contains("Button 412,309 50x50 slots Potion", drawn);
		Assert.Contains("Label 414,309 20x20 slots 3", drawn);
		// The fourth potion starts a new stack of one, which shows no count.
		Assert.Contains("Button 462,309 50x50 slots Potion", drawn);
		Assert.DoesNotContain(drawn, line => line.StartsWith("Label 464,309"));
		Assert.Contains("Button 512,309 50x50 slots Empty", drawn);
		// Once every slot holds an item, a new kind of item is not added and replaces nothing.
		for (int n = 0; n < 10; n++)
			Click(10, 10);
		// The ten clicks above add a Sword each; with stack size 1 they take the ten slots left of
		// twelve, so this Wood finds no room.
		Click(220, 10);
		drawn = Engine.RunFrame();
		Assert.Contains("Button 562,409 50x50 slots Sword", drawn);
		Assert.DoesNotContain(drawn, line => line.EndsWith("slots Wood") || line.StartsWith("Label 564,409"));
	}

	[Fact]
	public void SlotClickRemovesOneAndEmptiedSlotIsReused()
	{
		Click(400, 700);
		Click(80, 10);
		Click(80, 10);
		Click(150, 10);
		// The first slot holds two potions; each click on it removes one.
		Click(420, 320);
		// The button line is drawn before the click is handled, so this frame still shows Potion.
		Assert.Contains("Button 412,309 50x50 slots Potion", Click(420, 320));
		// In this frame the emptied slot still reads Empty; the next frame shows the Wood.
		Assert.Contains("Button 412,309 50x50 slots Empty", Click(220, 10));
		List<string> drawn = Engine.RunFrame();
		// The Wood fills the emptied first slot, while the Dirt stays in the second.
		Assert.Contains("Button 412,309 50x50 slots Wood", drawn);
		Assert.Contains("Button 462,309 50x50 slots Dirt", drawn);
		Click(500, 480);
		Assert.False(Inventory.on);
		Assert.DoesNotContain("Button 412,309 50x50 slots Wood", Engine.RunFrame());
	}

	[Fact]
	public void StatsSheetDrawsItsValuesOnlyWhenOpen()
	{
		Click(500, 700);
		List<string> drawn = Engine.RunFrame();
		Assert.Contains("Label 10,181.5 330x20 general Life: 100", drawn);
		Assert.Contains("Label 10,561.5 330x20 general Cold Resistance: 10", drawn);
		Click(500, 700);
		Assert.DoesNotContain(Engine.RunFrame(), line => line.StartsWith("Label"));
	}

	[Fact]
	public void BuyingANodeOwnsItLightsItsLinkTakesAPointAndRaisesTheStat()
	{
		Click(600, 700);
		Assert.Contains(Node(2, 3, "white") + "MinorLife", Engine.RunFrame());
		// Node (2, 3) spans 537 to 577 across and 329 to 369 down (402 + 45 * 3, 239 + 45 * 2), so
		// 550,340 lands on the MinorLife right of the centre.
		Click(550, 340);
		List<string> drawn = Engine.RunFrame();
		Assert.Contains(Node(2, 3, "yellow") + "MinorLife", drawn);
		// The linked piece fills the 5-pixel gap between the centre node, which ends at 532, and
		// this node, which starts at 537.
		Assert.Contains("Box 532,339 5x20 horizontal_linked ", drawn);
		Assert.Contains("Box 432,199 160x30 general Skill Points: 9", drawn);
		Assert.Equal(120, Stats.statsSheet_Life);
	}

	[Theory]
	[InlineData("MinorLife")]
	[InlineData("MediumLife")]
	[InlineData("MajorLife")]
	[InlineData("MinorMana")]
	[InlineData("MediumMana")]
	[InlineData("MajorMana")]
	[InlineData("MinorLifeRegen")]
	[InlineData("MediumLifeRegen")]
	[InlineData("MajorLifeRegen")]
	[InlineData("MinorManaRegen")]
	[InlineData("MediumManaRegen")]
	[InlineData("MajorManaRegen")]
	[InlineData("MinorSpellDamage")]
	[InlineData("MajorSpellDamage")]
	[InlineData("MinorPhysicalDamage")]
	[InlineData("MajorPhysicalDamage")]
	[InlineData("MinorFireResistance")]
	[InlineData("MajorFireResistance")]
	[InlineData("MinorColdResistance")]
	[InlineData("MajorColdResistance")]
	[InlineData("MinorShockResistance")]
	[InlineData("MajorShockResistance")]
	public void SelfDestroyTakesBackExactlyWhatStartGave(string passive)
	{
		// A first frame starts the player's components before the baseline is read.
		Engine.RunFrame();
		float[] before = StatValues();
		// The passive type is found by name in the Game assembly; dynamic lets the test call
		// SelfDestroy without that type at compile time.
		dynamic component = new GameObject(passive + "_Passive").AddComponent(Type.GetType(passive + ", Game"));
		// The new component gets its Start only on this frame.
		Engine.RunFrame();
		Assert.NotEqual(before, StatValues());
		component.SelfDestroy();
		Assert.Equal(before, StatValues());
	}

	/// <summary>
	/// Reads every public float field of StatsSheet by reflection, so a float stat added later is
	/// covered without changing the test.
	/// </summary>
	float[] StatValues() => typeof(StatsSheet).GetFields().Where(f => f.FieldType == typeof(float)).Select(f => (float)f.GetValue(Stats)).ToArray();

	[Fact]
	public void EscapeQuits()
	{
		Engine.RunFrame();
		Assert.False(Application.quitCalled);
		Engine.RunFrame(key: KeyCode.Escape);
		Assert.True(Application.quitCalled);
	}

	[Fact]
	public void LockedOrOwnedNodeIsNotBoughtAndOnlySelected()
	{
		Click(600, 700);
		Engine.RunFrame();
		// The point 410,250 falls in node (0, 0) at 402,239, which is not next to the start, so
		// the node draws gray and is only selected, showing its name and description boxes.
		Click(410, 250);
		List<string> drawn = Engine.RunFrame();
		Assert.Contains(Node(0, 0, "gray") + "MinorLife", drawn);
		Assert.Contains("Box 412,464 200x35 general  - Minor Life - ", drawn);
		Assert.Contains("Box 287,499 450x60 -  '+20 life' ", drawn);
		// The first click buys node (2, 3); the second finds it owned, leaving the points at 9 and
		// the life at 120.
		Click(550, 340);
		Click(550, 340);
		Assert.Contains(Node(2, 3, "yellow") + "MinorLife", Engine.RunFrame());
		Assert.Equal(9, Tree.passiveSkillTree_SkillPoints);
		Assert.Equal(120, Stats.statsSheet_Life);
	}

	[Fact]
	public void NoSkillPointRefusesThePurchase()
	{
		// Set before the tree opens, so the first attempt to buy already finds no points.
		Tree.passiveSkillTree_SkillPoints = 0;
		Click(600, 700);
		Engine.RunFrame();
		Assert.Contains("Log No Skill Point to allocate!", Click(550, 340));
		Assert.Contains(Node(2, 3, "white") + "MinorLife", Engine.RunFrame());
		Assert.Equal(100, Stats.statsSheet_Life);
	}

	// Start positions are column, row; the expected buyable nodes are row, column pairs.
	[Theory]
	[InlineData(0, 0, new[] { 0, 1, 1, 0 })]
	[InlineData(4, 0, new[] { 0, 3, 1, 4 })]
	[InlineData(0, 4, new[] { 3, 0, 4, 1 })]
	[InlineData(4, 4, new[] { 3, 4, 4, 3 })]
	[InlineData(2, 0, new[] { 0, 1, 0, 3, 1, 2 })]
	[InlineData(2, 4, new[] { 4, 1, 4, 3, 3, 2 })]
	[InlineData(0, 2, new[] { 1, 0, 3, 0, 2, 1 })]
	[InlineData(4, 2, new[] { 1, 4, 3, 4, 2, 3 })]
	public void CheckConnectionsFromCornersAndEdgesMarksJustTheNeighbours(int column, int row, int[] buyable)
	{
		// A corner start leaves two buyable neighbours and an edge start three; the count of white
		// nodes must match exactly, and the start itself draws red.
		Tree.passiveSkillTree_StartingPosition = new Vector2(column, row);
		Click(600, 700);
		List<string> drawn = Engine.RunFrame();
		Assert.Equal(buyable.Length / 2, drawn.Count(line => line.Contains(" 40x40 white ")));
		for (int n = 0; n < buyable.Length; n += 2)
			Assert.Contains(drawn, line => line.StartsWith(Node(buyable[n], buyable[n + 1], "white")));
		Assert.Contains(drawn, line => line.StartsWith(Node(row, column, "red")));
	}
}
