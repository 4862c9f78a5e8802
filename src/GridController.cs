/*
 * Handles a collision with one of the arena walls. It counts a wall bounce and pushes the vector
 * grid in proportion to the impact speed. It then spawns a bounce particle effect on the wall
 * line, tinted with the current game colour, and adds a small grid push there.
 */
using UnityEngine;

public class GridController : MonoBehaviour {

    private VectorGrid vectorGrid;
    private GameController gameController;

    public Transform gameParent;
    public GameObject bouncePS;
    public float bounceForce = 1;
    public float bounceRadius = 4;
    public float fullForceVelocityMagnitude = 5f;

    private void Start ()
    {
        vectorGrid = GetComponent<VectorGrid>();
        gameController = GameObject.Find(Constants.GameControllerName).GetComponent<GameController>();
    }

    public void CollisionOccurred(Collision2D other, Transform location, float velocityMagnitude)
    {
        Singleton<Statistics>.Instance.AddToStatistic(Statistic.WallBounces, 1);
        // Impact strength scales linearly up to fullForceVelocityMagnitude and is clamped there;
        // with the default of 5, a speed of 2.5 gives 0.5 × bounceForce and a speed of 8 gives
        // full force.
        float forceModifier = velocityMagnitude / fullForceVelocityMagnitude;
        forceModifier = Mathf.Clamp01(forceModifier);

        vectorGrid.AddGridForce(location.position, forceModifier * bounceForce,
            bounceRadius, Color.cyan);

        Vector3 particlePosition = location.position;

        GameObject particleGO = Instantiate(bouncePS);

        // The wall is identified by the name of the collider's GameObject. Side walls pin x to ±20
        // and keep y within 8.5 of the game parent; top and bottom pin y to 10 above or below it
        // and keep x within ±18.5. A name matching none of the four keeps the contact point.
        if (other.gameObject.name == Constants.leftRebounderName)
        {
            particlePosition.x = -20f;
            particlePosition.y = Mathf.Clamp(particlePosition.y, gameParent.position.y - 8.5f, gameParent.position.y + 8.5f);
            
        }
        else if(other.gameObject.name == Constants.rightRebounderName)
        {
            particlePosition.x = 20f;
            particlePosition.y = Mathf.Clamp(particlePosition.y, gameParent.position.y - 8.5f, gameParent.position.y + 8.5f);
        }
        else if (other.gameObject.name == Constants.topRebounderName)
        {
            particlePosition.y = 10f + gameParent.position.y;
            particlePosition.x = Mathf.Clamp(particlePosition.x, -18.5f, 18.5f);
            particleGO.transform.rotation = Quaternion.Euler(0, 0, 0);
        }
        else if (other.gameObject.name == Constants.bottomRebounderName)
        {
            particlePosition.y =  -10f + gameParent.position.y;
            particlePosition.x = Mathf.Clamp(particlePosition.x, -18.5f, 18.5f);
            particleGO.transform.rotation = Quaternion.Euler(0, 0, 0);
        }

        particlePosition.z = 3f;
        particleGO.transform.position = particlePosition;

        Color currentColour = gameController.GetCurrentGameColour();
        // The half-transparent game colour goes to the first two children of the spawned prefab,
        // each of which must carry a ParticleSystem.
        currentColour.a = 0.5f;

        var particleSystem1 = particleGO.transform.GetChild(0).GetComponent<ParticleSystem>();
        particleSystem1.startColor = currentColour;

        var particleSystem2 = particleGO.transform.GetChild(1).GetComponent<ParticleSystem>();
        particleSystem2.startColor = currentColour;

        // A second grid push of strength 2 and radius 2 at the wall point, in the same colour,
        // with z flattened to 0.
        vectorGrid.AddGridForce(new Vector3(particlePosition.x, particlePosition.y, 0),
            2, 2, currentColour);
    }
}
