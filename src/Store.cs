using UnityEngine;

/// <summary>
/// The store screen, where fragments buy upgrades and zones. Its purchases are not part of these
/// scripts.
/// </summary>
public class Store : MonoBehaviour
{
    public delegate void SimpleDelegate();
    public static event SimpleDelegate OnPurchaseCompleted;
}
