/*
 * An empty MonoBehaviour, so attaching it to an object changes nothing.
 */
using UnityEngine;

public class FPSDisplay : MonoBehaviour
{
}
