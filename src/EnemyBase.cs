using UnityEngine;

/// <summary>
/// Base of pickups. The player calls OnHit instead of dying when it touches a collider that carries
/// one; a collider without it is an obstacle.
/// </summary>
public class EnemyBase : Zalvatix {

    /// <summary>
    /// Subclasses apply the pickup; the base has nothing of its own to do.
    /// </summary>
    public virtual void OnHit(Collider other) {
    }
}
