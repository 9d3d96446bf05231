/*
 * Spins this object about its own Z axis at velocity degrees per second, negated, so the default
 * gives one full negative turn each second.
 */
using UnityEngine;
public class DHNonAction_MainMenu_Image_Spin : MonoBehaviour
{
    public float velocity = 360f;
    public void Awake()
    {
    }
    public void Start()
    {
    }
    public void Update()
    {
        base.transform.Rotate(0f, 0f, -this.velocity * Time.deltaTime);
    }
}
