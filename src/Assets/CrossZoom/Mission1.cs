/*
 * An empty MonoBehaviour that Example.Build attaches, disabled, to Model_Badguy_low.
 */
using UnityEngine;

public class Mission1 : MonoBehaviour
{
}
