/*
 * Counts a shared static timer down every frame and raises both lens flares' brightness in steps
 * as it passes 8 and then 5 seconds.
 */
using UnityEngine;

public class flares : MonoBehaviour {
	public static float timer = 10f;
	public GameObject flarer;
	public GameObject flarel;

	void Start () {
		// The static keeps its value across scene loads, so each start resets it to 10.
		timer = 10f;
	}
	void Update () {
		timer -= Time.deltaTime;
		if (timer <= 10 && timer > 8) {
			flarer.GetComponent<LensFlare>().brightness=0.5f;
			flarel.GetComponent<LensFlare>().brightness=0.5f;
		} else if (timer <= 8 && timer > 5) {
			flarer.GetComponent<LensFlare>().brightness=0.55f;
			flarel.GetComponent<LensFlare>().brightness=0.55f;
		} else if (timer <= 5) {
			flarer.GetComponent<LensFlare> ().brightness = 0.89f;
			flarel.GetComponent<LensFlare> ().brightness = 0.89f;
		}
	
	}
}
