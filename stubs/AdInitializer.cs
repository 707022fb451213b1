// Stand-in for the ad service: each Show...Add logs which ad would show.
using UnityEngine;

public static class AdInitializer
{
	static void Show (string ad) => Debug.Log ("Ad shown: " + ad);

	public static void ShowStartButtonPressAdd () => Show ("start button press");

	public static void ShowGameCompleteScreenAdd () => Show ("game complete screen");

	public static void ShowGameFaillScreenAdd () => Show ("game fail screen");

	public static void ShowGamePausedAdd () => Show ("game paused");

	public static void ShowBackToMainMenuScreenAdd () => Show ("back to main menu screen");
}
