/*
 * Spins four wheel objects about their local X axis on every frame at 90 × speed degrees per
 * second, which is 450 at the speed of 5 that Start resets.
 */
using UnityEngine;

public class Rotatewheels : MonoBehaviour {
	
	public GameObject WheeLF;
	public GameObject WheelFR;
	public GameObject WheelRL;
	public GameObject WheelRR;
	public static int speed=5;
	
	// Use this for initialization
	void Start () {
		speed=5;
	}
	
	// Update is called once per frame
	void Update () {
		WheeLF.transform.Rotate(90*Time.deltaTime*speed,0,0);
		WheelFR.transform.Rotate(90*Time.deltaTime*speed,0,0);
		WheelRL.transform.Rotate(90*Time.deltaTime*speed,0,0);
		WheelRR.transform.Rotate(90*Time.deltaTime*speed,0,0);
	}
}
