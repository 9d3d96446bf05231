/*
 * Delegate receiving a single Vector3 position, named for area collection.
 */
using UnityEngine;

public delegate void AreaCollected(Vector3 Pos);
