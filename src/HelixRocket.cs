/*
 * Projectile subclass that adds no members, so it behaves exactly like Projectile.
 */
using UnityEngine;

public class HelixRocket : Projectile {


}
