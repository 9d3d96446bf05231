/*
 * Declares a class with no fields or methods beyond a parameterless constructor.
 */
using UnityEngine;

public class DHAffectData
{
    public DHAffectData()
    {
    }
}
