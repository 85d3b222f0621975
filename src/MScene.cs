/*
 * Base scene script. Awake unpauses, records the view area and calls InitGui. Each Update calls
 * OnResize when the view area has changed, OnBackClick on Escape, and then OnUpdate. Subclasses
 * override these hooks.
 */
using UnityEngine;

public class MScene : MonoBehaviour {
	void Awake()
	{
		MApplication.instance.pause = false;
		MApplication.instance.worldViewArea = ViewArea();
		InitGui();
	}

	void Update()
	{
		if(ViewArea() != MApplication.instance.worldViewArea)
		{
			MApplication.instance.worldViewArea = ViewArea();
			OnResize();
		}
		if(Input.GetKeyDown(KeyCode.Escape))
			OnBackClick();
		OnUpdate();
	}

	static Rect ViewArea()
	{
		// The view is 10 units high and centred on the origin, with its width set by the aspect
		// ratio. At 800x480 it runs from x = -8.33 over a width of 16.67.
		return new Rect(-5f*Screen.width/Screen.height, -5, 10f*Screen.width/Screen.height, 10);
	}

	protected virtual void InitGui() {}
	protected virtual void OnResize() {}
	protected virtual void OnUpdate() {}
	protected virtual void OnBackClick() {}

	public MButton getButton(string name)
	{
		return GameObject.Find(name).GetComponent<MButton>();
	}
}
