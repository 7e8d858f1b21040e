using UnityEngine;

/// <summary>
/// The base of the game's own scene objects.
/// </summary>
public class Item : MonoBehaviour {
}
