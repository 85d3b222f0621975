/*
 * Progress kept in PlayerPrefs: the unlocked level count (default 1), gold, and stars per level
 * under the key "stars" plus the level number.
 */
using UnityEngine;

public class Profile {
	public int levels { get => PlayerPrefs.GetInt("levels", 1); set => PlayerPrefs.SetInt("levels", value); }
	public int gold => PlayerPrefs.GetInt("gold");

	public int getStars(int level) => PlayerPrefs.GetInt("stars" + level);
	public void setStars(int level, int stars) => PlayerPrefs.SetInt("stars" + level, stars);
}
