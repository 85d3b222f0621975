using UnityEngine;

public class MLevelButton : MButton {
	// Its own children: a copied tile's fields point at the template's.
	public void SetStars(int count)
	{
		int shown = 0;
		foreach(GameObject child in transform.children)
			if(child.name == "Star")
				child.SetActive(shown++ < count);
	}
}
