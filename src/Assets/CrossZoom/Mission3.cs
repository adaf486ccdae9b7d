/*
 * An empty MonoBehaviour that Example.Build attaches, disabled, to Model_Pilot_low.
 */
using UnityEngine;

public class Mission3 : MonoBehaviour
{
}
