/*
 * An empty component with an explicit parameterless constructor and no data or behavior.
 */
using UnityEngine;

public class Readme : MonoBehaviour {

    public Readme()
    {
    }
}
