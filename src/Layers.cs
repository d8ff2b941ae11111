/*
 * Physics layer indices stored as static ints. Callers shift them into masks, as SmoothCamera2D
 * does with 1 << CAMERA_BOUNDS, so each value must match the project's layer settings.
 */
using UnityEngine;

public class Layers
{
    public static int SPIRIT_WORLD = 11;
    public static int HUMAN_WORLD = 12;
    public static int MOOSEMAN_HUMAN = 9;
    public static int MOOSEMAN_SPIRIT = 13;
    public static int GROUND = 14;
    public static int BOTH_WORLDS = 16;
    public static int CAMERA_BOUNDS = 15;
    public static int SPIRITS_ONLY = 18;
    public static int NON_GROUND_SPIRIT = 23;
    public static int NON_GROUND_HUMAN = 24;
    public static int GROUND_NON_M = 27;
    
}
