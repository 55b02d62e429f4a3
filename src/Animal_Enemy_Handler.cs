/*
 * Makes this object's NavMeshAgent chase Enemy_Destination while isEnemy_Near_to_Player is true;
 * Start clears the flag.
 */
using UnityEngine;
using UnityEngine.AI;

public class Animal_Enemy_Handler : MonoBehaviour {
    [HideInInspector]
    public bool isEnemy_Near_to_Player;
    public GameObject Enemy_Destination;
	// Use this for initialization
	void Start () {
        isEnemy_Near_to_Player = false;
	}
	
	// Update is called once per frame
	void Update () {
        if (isEnemy_Near_to_Player) {
            // The destination is reassigned every frame so the agent keeps following a target that
            // moves.
            this.gameObject.GetComponent<NavMeshAgent>().destination = Enemy_Destination.transform.position;
        }
	}


}
