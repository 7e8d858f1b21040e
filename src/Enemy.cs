using UnityEngine;

public class Enemy : MonoBehaviour {
    public int CollisionDamage = 10;
}
