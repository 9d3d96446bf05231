/*
 * An empty MonoBehaviour whose Unity callbacks all do nothing.
 */
using UnityEngine;
public class DHNonAction_MainMenu_Label_Ing : MonoBehaviour
{
    public void Awake()
    {
    }
    public void Start()
    {
    }
    public void Update()
    {
    }
}
