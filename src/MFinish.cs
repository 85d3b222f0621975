/*
 * Result panel: it shows the first count stars, and no stars unless complete is true.
 */
using UnityEngine;

public class MFinish : MonoBehaviour {
	public tk2dTextMesh label;
	public GameObject[] stars;

	public void showStars(int count, bool complete)
	{
		for(int i = 0; i < stars.Length; i++)
			stars[i].SetActive(complete && i < count);
	}
}
