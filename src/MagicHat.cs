/*
 * SelectHat draws a random integer from 0 through 9 on each call.
 */
using UnityEngine;

public class MagicHat : MonoBehaviour {
	int SelectId;
	public void SelectHat(){
		int num = Random.Range (0, 10);
	}

	void gotreward(){
		
	}
}
