/*
 * Attribute for a field that names a method by string and carries a button width. The width starts
 * from the static kDefaultButtonWidth, 80, as read when each attribute is created.
 */
using UnityEngine;

[System.AttributeUsage(System.AttributeTargets.Field)]
public class InspectorButtonAttribute : PropertyAttribute
{
    public readonly string MethodName;
    float _buttonWidth = kDefaultButtonWidth;
    public static float kDefaultButtonWidth = 80;

    public InspectorButtonAttribute(string MethodName)
    {
        this.MethodName = MethodName;
    }

    public float ButtonWidth
    {
        get
        {
            return _buttonWidth;
        }

        set
        {
            _buttonWidth = value;
        }
    }
}
