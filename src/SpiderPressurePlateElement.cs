/*
 * Reports its id to the manager on press; the manager compares this id against the combinations.
 */
using UnityEngine;

public class SpiderPressurePlateElement : PressurePlateAction
{
    public int id;
    public SpiderPressurePlateManager manager;

    public override void PressedAction()
    {
        manager.Pressed(id);
    }
}
