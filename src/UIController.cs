/*
 * A script component with no members, so attaching it adds nothing beyond MonoBehaviour.
 */
using UnityEngine;

public class UIController : MonoBehaviour
{
}
