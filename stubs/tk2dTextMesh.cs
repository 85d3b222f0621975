// Stand-in for 2D Toolkit's text mesh: keeps its text and colour; nothing is drawn.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour {
	public string text = "";
	public Color color = new(1, 1, 1);
}
