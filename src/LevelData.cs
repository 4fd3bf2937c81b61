/*
 * Holds one level's score and star count, stored as the text "score|stars", for example 1200|2.
 */
using UnityEngine;

public class LevelData {
	public int score = 0;
	public int stars = 0;
	
	public LevelData(int score, int stars) {
		this.score = score;
		this.stars = stars;
	}
	
	public string GetStringSerialization() {
		return score + "|" + stars; 
	}
	
	public static LevelData LoadFromString(string str) {
		// Throws if the text has no '|' or either part is not an integer.
		string[] words = str.Split(new char[]{'|'});
		return new LevelData(int.Parse(words[0]), int.Parse(words[1]));
	}
}
