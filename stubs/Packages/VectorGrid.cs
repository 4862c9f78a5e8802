// Stand-in for the grid-warping renderer (VectorGrid), a renderer: it prints each force it is given.
using System;
using UnityEngine;

public class VectorGrid : MonoBehaviour
{
    public void AddGridForce(Vector3 position, float force, float radius, Color colour)
    {
        Console.WriteLine("Grid force at " + position + ": force " + force + ", radius " + radius + ", colour " + colour);
    }
}
