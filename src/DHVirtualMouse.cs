/*
 * Delegate invoked with a DHComponent_Combat when combat status changes.
 */
using UnityEngine;

public delegate void DHChangedCombatStatusCallback(DHComponent_Combat CombatData);
