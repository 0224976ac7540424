/*
 * An ObjectPool subclass that adds no members of its own.
 */
using UnityEngine;

public class SFXPool : ObjectPool
{

}
