using UnityEngine;

/// <summary>
/// Static state shared by the level scripts. It lasts across scene loads; Game_Manager clears the
/// per-level part when a level starts.
/// </summary>
public static class Info
{
	// Both start on: the menu that would set them is not part of the project.
	public static bool is_sound_on = true, IsMusicOn = true;
	public static bool Gameover, iscomefrommenu, isMobile, isPuzzleCircleSolve;
	public static bool is_pickGameobject, is_key_pick, is_carbattery_pick, is_brunnsvev_pick, hideplayer;
	public static GameObject currentDoor, currentDraz, currentClosetdoor, currentViewObject, Current_PickObject, TableCamera, current_plank;
	public static string currentviewgameobjectname = string.Empty, pick_object_name = string.Empty;
	public static int extra_target, DayNo = 1;
	public static float remainingDistance;
}
