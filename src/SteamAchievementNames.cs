/*
 * Static strings for achievement API names, each equal to its field name, passed to
 * SteamAchievements.GetAchievement. They have to match the names set up for the app on Steam.
 * ACHIEVEMENT_6 serves the bone collector and ACHIEVEMENT_15 the archaeologist. The fields are
 * static but not const or readonly, so code could reassign them.
 */
using UnityEngine;

public static class SteamAchievementNames {
	public static string ACHIEVEMENT_1 = "ACHIEVEMENT_1";
	public static string ACHIEVEMENT_2 = "ACHIEVEMENT_2";
	public static string ACHIEVEMENT_3 = "ACHIEVEMENT_3";
	public static string ACHIEVEMENT_4 = "ACHIEVEMENT_4";
	public static string ACHIEVEMENT_5 = "ACHIEVEMENT_5";
	public static string ACHIEVEMENT_6 = "ACHIEVEMENT_6";
	public static string ACHIEVEMENT_7 = "ACHIEVEMENT_7";
	public static string ACHIEVEMENT_8 = "ACHIEVEMENT_8";
	public static string ACHIEVEMENT_9 = "ACHIEVEMENT_9";
	public static string ACHIEVEMENT_10 = "ACHIEVEMENT_10";
	public static string ACHIEVEMENT_11 = "ACHIEVEMENT_11";
	public static string ACHIEVEMENT_12 = "ACHIEVEMENT_12";
	public static string ACHIEVEMENT_13 = "ACHIEVEMENT_13";
	public static string ACHIEVEMENT_14 = "ACHIEVEMENT_14";

	public static string ACHIEVEMENT_15 = "ACHIEVEMENT_15";
}
