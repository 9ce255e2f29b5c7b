using UnityEngine;

/// <summary>
/// The project's base for its scripts.
/// </summary>
public class TorriMexBehaviour : MonoBehaviour
{
}
