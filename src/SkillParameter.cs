/*
 * Bundles a character controller, position, direction, layer name and end callback into one value
 * type.
 */
using UnityEngine;
using System;

public struct SkillParameter
{
    public BaseCharacterController bcc;
    public Vector2 position;
    public Vector2 direction;
    public Action OnEndCallBack;
    public string layer;
}
