/*
 * Keeps one randomly chosen enemy active per scene load. PlayerPrefs stores the previous pick so
 * the same enemy is avoided next time, and the matching picture is shown on TargetPic.
 */
using UnityEngine;

public class CharRandomizer : MonoBehaviour {

	public GameObject[] AllEnemies;
	public int RandomEnemy;
	public int prevRandom;

	public Texture[] EenemyPic;
	public GUITexture TargetPic;

	// Use this for initialization
	void Start () {
		TargetPic = GameObject.Find("TargetPic").guiTexture;
		if(AllEnemies.Length>0){


			prevRandom = PlayerPrefs.GetInt("PrevEnemy");
		
			PickRandom();
			PlayerPrefs.SetInt("PrevEnemy",RandomEnemy);
		for (int i=0; i<AllEnemies.Length; i++) {
				if(i!=RandomEnemy){
				AllEnemies[i].gameObject.SetActive(false);
				}
			}

		if(TargetPic&&EenemyPic.Length>0){
		TargetPic.texture =EenemyPic[RandomEnemy];
		}
		}
	}

	void PickRandom(){
		RandomEnemy = Random.Range(0, AllEnemies.Length);
		// Picks again recursively until the result differs from the previous pick, but a single
		// enemy is allowed to repeat.
		if(RandomEnemy== prevRandom && AllEnemies.Length>1){

			PickRandom();
		
		}

	}






}
