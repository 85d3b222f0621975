/*
 * Single shared state: the profile, current level and view area, plus pause, which is stored as
 * Time.timeScale.
 */
using UnityEngine;

public class MApplication {
	public static MApplication instance = new MApplication();
	public Profile profile = new Profile();
	public int currentLevel;
	public Rect worldViewArea;
	public bool pause { get => Time.timeScale == 0; set => Time.timeScale = value ? 0 : 1; }
}
