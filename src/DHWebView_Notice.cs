/*
 * Declares an empty MonoBehaviour with no fields or callbacks, so attaching it adds no behaviour.
 */
using UnityEngine;
public class DHWebView_Notice : MonoBehaviour
{
}
