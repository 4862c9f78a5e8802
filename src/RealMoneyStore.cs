using UnityEngine;

/// <summary>
/// The screen that sells orb fragments for money. Its purchases are not part of these scripts.
/// </summary>
public class RealMoneyStore : MonoBehaviour
{
    public delegate void SimpleDelegate();
    public static event SimpleDelegate OnPurchaseCompleted;
}
