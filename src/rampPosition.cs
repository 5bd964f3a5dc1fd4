/*
 * Finds the Player-tagged object and records x positions 0.15 units either side of this object
 * when it starts.
 */
using UnityEngine;
using UnityEngine.UI;
using Holoville.HOTween;

public class rampPosition : MonoBehaviour {
	GameObject player;
    float leftPos,rightPos;
    bool movePlayer;
    GameObject target_obj;
	
    void Start () {
    	player = GameObject.FindWithTag ("Player");
        // At x = 2 this gives 1.85 and 2.15.
        leftPos = transform.position.x-0.15f;
        rightPos = transform.position.x + 0.15f;
        movePlayer = false;

    }
	void Update () {
		}
    
}
