using UnityEngine;

/// <summary>
/// A unit of a match (hero, minion, structure, monster) and the components that drive it.
/// </summary>
public class DHUnitEntity : MonoBehaviour
{
}
