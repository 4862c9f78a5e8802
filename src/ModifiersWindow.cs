using UnityEngine;

/// <summary>
/// Holds references to the modifier objects. Toggling a modifier turns its object on or off.
/// </summary>
public class ModifiersWindow : Singleton<ModifiersWindow>
{
    public GameObject orbSpeedUp;
    public GameObject extraOrb;

    protected ModifiersWindow() { }

    public void ModifierToggled(int id)
    {
        GameObject modifier = (Modifier)id == Modifier.OrbSpeedUp ? orbSpeedUp : extraOrb;
        modifier.SetActive(!modifier.activeSelf);
    }
}
