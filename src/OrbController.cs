using UnityEngine;

public class OrbController : Singleton<OrbController>
{
    protected OrbController() { }

    /// <summary>
    /// Destroys the player's orbs, the objects tagged as the player.
    /// </summary>
    public void DeleteOrbs()
    {
        foreach (GameObject orb in GameObject.FindGameObjectsWithTag(Constants.playerTag))
        {
            Destroy(orb);
        }
    }
}
