/*
 * An empty component that runs in edit mode and has no behaviour of its own.
 */
using UnityEngine;

[ExecuteInEditMode]
public class MatchShape : MonoBehaviour
{
}
