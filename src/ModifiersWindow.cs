using UnityEngine;

/// <summary>
/// Holds references to the modifier objects. Toggling a modifier currently does nothing.
/// </summary>
public class ModifiersWindow : Singleton<ModifiersWindow>
{
    public GameObject orbSpeedUp;
    public GameObject extraOrb;

    protected ModifiersWindow() { }

    public void ModifierToggled(int id)
    {
    }
}
