/*
 * Tag names kept as static strings; each must match a tag defined in the project to be found.
 */
using UnityEngine;

public static class Tags
{
    public static string FOREST = "Forest";
    public static string SPIRIT = "Spirit";
    public static string MOUNTAIN = "Mountain";
    public static string CAVE = "Cave";
    public static string GRASS = "Grass";
    public static string WOOD = "Wood";
}
