/*
 * Moves a UFO at random velocities inside a rectangle, fires a projectile every 2.5 seconds and
 * counts hits taken. Start sets hit points from the current level and starts the firing loop. Each
 * trigger hit destroys the intruder, lowers hit points and refreshes the counter text; at zero it
 * reports completion and removes itself.
 */
using UnityEngine;
using System.Collections;

public class ufo_control : MonoBehaviour {
	public float speed;
	public float xMin;
	public float xMax;
	public float yMin;
	public float yMax;
	float yDirectionRandom;
	float xDirectionRandom;
	float minSpeed;
	int ufoHP;
	public GameObject bulletBall;
	public tk2dTextMesh scoreText;
	int score;
	int scoreThreshold;

	// Use this for initialization
	void Start () {
		score = 0;
		// Level 2 gives 2*3+3 = 9 hits needed, also shown as the counter's target.
		ufoHP = MApplication.instance.currentLevel*3+3;
		scoreThreshold = ufoHP;
		minSpeed = speed / 2.0f;
		StartCoroutine(Fire());

		yDirectionRandom = Random.Range(-1 * speed, speed);
		xDirectionRandom = Random.Range(-1 * speed, speed);

		UpdateScore();
	}
	
	// Update is called once per frame
	void Update () {
		transform.position += transform.forward * yDirectionRandom * Time.deltaTime;
		transform.position += transform.right * xDirectionRandom * Time.deltaTime;


		// Crossing a bound redraws that axis's velocity from a range starting beyond minSpeed,
		// half of speed, on the inward side.
		if (transform.position.x > xMax){
			xDirectionRandom = Random.Range(-1 * speed, minSpeed);
		}
		if (transform.position.x < xMin){
			xDirectionRandom = Random.Range(minSpeed, speed);
		}
		if (transform.position.y > yMax){
			yDirectionRandom = Random.Range(-1 * speed, minSpeed);
		}
		if (transform.position.y < yMin){
			yDirectionRandom = Random.Range(minSpeed, speed );
		}
	}

	void OnTriggerEnter(Collider other){
		Destroy(other.gameObject);

		ufoHP--;
		score++;
		UpdateScore();

		if(ufoHP == 0){
			GameObject.Find("UICamera").GetComponent<Game>().Complete(true, 3);
			GameObject.Find ("mig29model_3").SetActive(false);
			Destroy(this.gameObject);	
		}
	}
	/// <summary>
	/// Loops until the UFO object is destroyed.
	/// </summary>
	IEnumerator Fire(){
		while(true){
			yield return new WaitForSeconds(2.5f);
			Instantiate (bulletBall, transform.position, bulletBall.transform.rotation);
		}
	}

	public void UpdateScore(){
		scoreText.text = "Ufo hits:"+score+"/"+scoreThreshold;
	}
}
