/*
 * An empty MonoBehaviour that Example.Build attaches, disabled, to Model_Oldguy_low.
 */
using UnityEngine;

public class Mission2 : MonoBehaviour
{
}
