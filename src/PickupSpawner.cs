/*
 * Lets the single PickupSpawner clear the board by destroying every object tagged as a score or
 * power-up pickup; the tag lookup skips inactive objects, so inactive pickups stay.
 */
using UnityEngine;

public class PickupSpawner : Singleton<PickupSpawner>
{
    protected PickupSpawner() { }

    /// <summary>
    /// Destroys every score and power-up pickup.
    /// </summary>
    public void DeleteAllPickups()
    {
        foreach (GameObject pickup in GameObject.FindGameObjectsWithTag(Constants.scorePickupTag))
        {
            Destroy(pickup);
        }

        foreach (GameObject pickup in GameObject.FindGameObjectsWithTag(Constants.powerUpPickupTag))
        {
            Destroy(pickup);
        }
    }
}
