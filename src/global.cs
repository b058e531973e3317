using System;

/// <summary>
/// Game state shared by the scripts. save_game writes it into ctrl.ini and load_game0..4 read it back.
/// </summary>
[Serializable]
public static class global
{
	public static float vita = 100;
	/// <summary>Flashlight charge, 0 to 7.</summary>
	public static int battery = 7;
	public static int lucecam;
	public static int hailaluce;
	public static int pala;
	public static int phot;
	public static int keys;
	public static int is_saving;
	public static int loadvis;
	public static int canclick;
	public static int thingcrazy;
	public static int thingcrazy2;
	public static float fps_speed;
}
