/*
 * Checks the LevelSelection and Garage scenes. For level selection, it checks which levels show as
 * locked, completed and selected for the stored LockFrom and LevelNum. For the garage, it checks
 * paging through planes, buying them and keeping what was bought. Each test starts from
 * Play.Start's reset and later reloads with Engine.Start, which keeps PlayerPrefs, so stored
 * choices and purchases are checked across scene loads.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GarageTests
{
	// A level's children: 0 Selected, 1 Label, 2 Locked, 3 Completed.
	static bool Shows (string level, int child) => Engine.Find (level).transform.GetChild (child).gameObject.activeSelf;

	/// <summary>
	/// Reads one marker for Level1 to Level5 in order, so index 0 is Level1; Levels (2), for
	/// example, gives the lock markers.
	/// </summary>
	static bool[] Levels (int child) => Enumerable.Range (1, 5).Select (n => Shows ("Level" + n, child)).ToArray ();

	[Fact]
	public void LevelSelectionLocksMarksAndStoresOnlyUnlockedChoices ()
	{
		// A new install stores LockFrom 1, so only Level1 is open.
		Play.Start ("LevelSelection");
		Assert.Equal (1, PlayerPrefs.GetInt ("LockFrom"));
		Assert.Equal (new [] { false, true, true, true, true }, Levels (2));

		// With LockFrom 3 the first three levels are open and the first two completed. LevelNum 1
		// counts from zero, so Level2 is the one selected and animated.
		PlayerPrefs.SetInt ("LockFrom", 3);
		PlayerPrefs.SetInt ("LevelNum", 1);
		Engine.Start ("LevelSelection");
		Assert.Equal (new [] { false, false, false, true, true }, Levels (2));
		Assert.Equal (new [] { true, true, false, false, false }, Levels (3));
		Assert.Equal (new [] { false, true, false, false, false }, Levels (0));
		Assert.True (Play.Active ("Level2Anim"));
		Assert.False (Play.Active ("LockDialog"));

		Play.Click ("Level1");
		Assert.Equal (0, PlayerPrefs.GetInt ("LevelNum"));
		Assert.Equal (new [] { true, false, false, false, false }, Levels (0));
		Assert.False (Play.Active ("Level2Anim"));

		// A locked level is marked only while its dialog is up; LevelNum stays 0, and OK puts the
		// mark back on Level1.
		Play.Click ("Level4");
		Assert.True (Play.Active ("LockDialog"));
		Assert.Equal (new [] { false, false, false, true, false }, Levels (0));
		Assert.Equal (0, PlayerPrefs.GetInt ("LevelNum"));
		Play.Click ("OK");
		Assert.False (Play.Active ("LockDialog"));
		Assert.Equal (new [] { true, false, false, false, false }, Levels (0));

		Play.Click ("Play");
		Assert.Equal ("GamePlay", Engine.Scene);
		Engine.Start ("LevelSelection");
		Play.Click ("Back");
		Assert.Equal ("ModeSelection", Engine.Scene);
	}

	[Fact]
	public void GarageShowsOnePlaneAtATimeBehindTheBlackout ()
	{
		// Plane 0 is owned from the start, recorded as 0Plane0 = 1.
		Play.Start ("Garage", ("TotalCoins", 1500));
		Assert.True (Play.Active ("Plane1"));
		Assert.False (Play.Active ("Lock1"));
		Assert.Equal (1, PlayerPrefs.GetInt ("0Plane0"));
		Assert.False (Play.Active ("Prev"));
		Assert.Equal ("1500", Play.Text ("Coins"));

		// Next stores the new SelectedPlane at once but shows the plane only after the 0.5 s
		// blackout.
		Play.Click ("Next");
		Assert.True (Play.Active ("BlackOut"));
		Assert.False (Play.Active ("Plane2"));
		Assert.Equal (1, PlayerPrefs.GetInt ("SelectedPlane"));
		Engine.Wait (0.5f);
		Assert.False (Play.Active ("BlackOut"));
		Assert.True (Play.Active ("Plane2"));
		Assert.True (Play.Active ("Lock2"));
		Assert.Equal ("1000", Play.Text ("Price2"));

		Play.Click ("Next");
		Engine.Wait (0.5f);
		Assert.True (Play.Active ("Plane3"));
		// With three planes, Next hides on the last and Prev on the first.
		Assert.False (Play.Active ("Next"));

		Play.Click ("Prev");
		Engine.Wait (0.5f);
		Play.Click ("Prev");
		Engine.Wait (0.5f);
		Assert.True (Play.Active ("Plane1"));
		Assert.False (Play.Active ("Plane2"));
		Assert.False (Play.Active ("Prev"));
		Assert.Equal (0, PlayerPrefs.GetInt ("SelectedPlane"));
	}

	[Fact]
	public void GaragePurchaseTakesThePriceOnlyWhenItIsThereAndStaysOwned ()
	{
		Play.Start ("Garage", ("TotalCoins", 1500));
		Play.Click ("Next");
		Engine.Wait (0.5f);
		// No leaves the coins alone. Yes takes the 1000 price, 1500 - 1000 = 500, and records
		// 0Plane1.
		Play.Click ("Buy");
		Assert.True (Play.Active ("AreYouSure"));
		Play.Click ("No");
		Assert.False (Play.Active ("AreYouSure"));
		Assert.Equal (1500, PlayerPrefs.GetInt ("TotalCoins"));

		Play.Click ("Buy");
		Play.Click ("Yes");
		Assert.Equal (500, PlayerPrefs.GetInt ("TotalCoins"));
		Assert.Equal (1, PlayerPrefs.GetInt ("0Plane1"));
		Assert.False (Play.Active ("Lock2"));
		Assert.Equal ("500", Play.Text ("Coins"));

		// The third plane costs more than the 500 left, so Buy shows NotEnoughCoins instead of the
		// confirmation and takes nothing.
		Play.Click ("Next");
		Engine.Wait (0.5f);
		Play.Click ("Buy");
		Assert.True (Play.Active ("NotEnoughCoins"));
		Assert.False (Play.Active ("AreYouSure"));
		Play.Click ("OK");
		Assert.False (Play.Active ("NotEnoughCoins"));
		Assert.Equal (500, PlayerPrefs.GetInt ("TotalCoins"));

		// Reloading keeps the purchase. Coming back through MainMenu starts the garage on Plane1
		// again, with SelectedPlane reset from 1 to 0.
		Engine.Start ("Garage");
		Play.Click ("Next");
		Engine.Wait (0.5f);
		Assert.False (Play.Active ("Lock2"));
		Play.Click ("Back");
		Assert.Equal ("MainMenu", Engine.Scene);
		Play.Click ("Garage");
		Assert.True (Play.Active ("Plane1"));
		Assert.Equal (0, PlayerPrefs.GetInt ("SelectedPlane"));
		Play.Click ("Play");
		Assert.Equal ("ModeSelection", Engine.Scene);
	}
}
