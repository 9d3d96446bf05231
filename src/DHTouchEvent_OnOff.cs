/*
 * Declares empty Start, Update and OnClick callbacks, so a click here changes nothing.
 */
using UnityEngine;
public class DHTouchEvent_OnOff : MonoBehaviour
{
    private void Start()
    {
    }
    private void Update()
    {
    }
    private void OnClick()
    {
    }
}
