/*
 * Builds the level select grid. showBtns clones the tile template into raws by cols buttons, laid
 * out row by row below a strip kept for the back button. OnResize moves the same buttons using
 * identical formulas. A button whose index is below the profile's levels count shows its stars and
 * loads the Game scene for that index. The other buttons are disabled.
 */
using UnityEngine;
using System.Collections.Generic;
public class Levels : MScene {
	
	List<GameObject> btns;
	public GameObject tile;
	public int cols = 4;
	public int raws = 4;
	
	protected override void InitGui()
	{
		base.InitGui ();
		
		getButton("BackBtn").onClick =  delegate(MButton a){
			Application.LoadLevel("Menu");
		};
		
		getButton("BackBtn").onDown = delegate (MButton a) {
			
        };
		
		showBtns();
	}
	
	void showBtns()
	{
		btns = new List<GameObject>();
		// Keeps 1.1 back-button heights free at the top; with a view height of 10 and padding of
		// 1.1, 4 rows give a cellH of 2.225.
		float padding = getButton("BackBtn").height*1.1f;
		
		float cellW = MApplication.instance.worldViewArea.width/cols;
		float cellH = (MApplication.instance.worldViewArea.height - padding)/raws;
		for(int i=0; i<raws; i++)
		{
			for(int j=0; j<cols; j++)
			{
				float x = MApplication.instance.worldViewArea.x + cellW*(j + 0.5f);
				// Rows run downward from the top, so the center of row 0 is yMax minus padding
				// minus half a cell, plus a 0.1 nudge.
				float y = MApplication.instance.worldViewArea.yMax - padding - cellH*(i + 0.5f) + 0.1f;
				GameObject obj = Instantiate(tile, new Vector3(x, y, 0), Quaternion.identity) as GameObject;
				MLevelButton btn = obj.GetComponent<MLevelButton>();
				// Each tile is scaled by the "Back" sprite's scale, reduced to 80%.
				btn.scaleX*=GameObject.Find("Back").GetComponent<MSprite>().scaleX*0.8f;
				btn.scaleY*=GameObject.Find("Back").GetComponent<MSprite>().scaleY*0.8f;
				int stars = MApplication.instance.profile.getStars(i*cols + j);
				int levels = MApplication.instance.profile.levels;
				
				// Indices are row-major, so with cols 4 and levels 2 only the first two tiles of
				// the top row can be played.
				if(i*cols + j < levels)
				{
					btn.SetStars(stars);
					btn.onClick = delegate(MButton target) {
						
						// IndexOf gives i*cols+j because btns is filled in the same row-major
						// order.
						MApplication.instance.currentLevel = btns.IndexOf(target.gameObject);
						Application.LoadLevel("Game");
					};
					
					btn.onDown = delegate (MButton a) {
			
       				 };
				}
				else
				{
					btn.enable = false;
				}
				
				tk2dTextMesh text = obj.GetComponentInChildren<tk2dTextMesh>();
				// Labels start at 1, while level indices start at 0.
				text.text = (i*cols + j + 1).ToString();
				
				
				
				btns.Add(obj);
				
				
			}
		}
		
		// Removes the template, so only the clones stay in the scene.
		Destroy(tile);
	}
	
	protected override void OnResize()
	{
		
		base.OnResize ();
		
		
		
		float padding = getButton("BackBtn").height*1.1f;
		
		float cellW = MApplication.instance.worldViewArea.width/cols;
		float cellH = (MApplication.instance.worldViewArea.height - padding)/raws;
		for(int i=0; i<raws; i++)
		{
			for(int j=0; j<cols; j++)
			{
				// Relies on showBtns having filled btns with raws*cols entries in row-major order,
				// using the same cols and raws.
				GameObject obj = btns[i*cols + j];
				MButton btn = obj.GetComponent<MButton>();
				btn.x = MApplication.instance.worldViewArea.x + cellW*(j + 0.5f);
				btn.y = MApplication.instance.worldViewArea.yMax - padding - cellH*(i + 0.5f) + 0.1f;
			}
		}
		
		
	}
	
	protected override void OnBackClick()
	{
		base.OnBackClick ();
		Application.LoadLevel("Menu");
	}
}
