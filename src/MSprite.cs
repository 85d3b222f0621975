/*
 * Sprite base holding scale and height values. Its x and y read and replace single coordinates of
 * the transform position.
 */
using UnityEngine;

public class MSprite : MonoBehaviour {
	public float scaleX = 1, scaleY = 1, height = 1;
	public float x { get => transform.position.x; set => transform.position = transform.position with { x = value }; }
	public float y { get => transform.position.y; set => transform.position = transform.position with { y = value }; }
}
