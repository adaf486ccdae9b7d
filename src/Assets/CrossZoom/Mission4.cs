/*
 * An empty MonoBehaviour that Example.Build attaches, disabled, to Model_Sidekick_low.
 */
using UnityEngine;

public class Mission4 : MonoBehaviour
{
}
