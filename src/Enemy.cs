/*
 * An enemy piece that, on Awake, draws random characters until it gets one other than the player's
 * and shows that character's sprite. On its first contact it stops its iTween motion and marks
 * itself collided. For Enemy or Wall contacts it also spawns an effect at each contact point and
 * plays the matching sound. Characters at level 2 or above are rare: setScore turns their Flame
 * child white, and getScore multiplies their score by 5.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class Enemy : MonoBehaviour { 
	int no; 
	int level;
	bool is_collision;
	int score;
	void OnCollisionEnter2D(Collision2D collision) {
		
		// Stays true once set, because nothing in this class clears it.
		is_collision = true;
		iTween.Stop(this.gameObject);
		
		if( collision.gameObject.CompareTag( "Enemy" )){
			foreach( ContactPoint2D point in collision.contacts ){
				SingletonMonoBehaviour<CommonManager>.Instance.GetPrefab("Prefab/effect_enemy",point.point,1.5f );
			}
			SingletonMonoBehaviour<SoundManager>.Instance.PlaySE(SoundManager.TYPE_SE_ENEMY);	// BALL-BALL SE
		}
		else if( collision.gameObject.CompareTag( "Wall" )){
			foreach( ContactPoint2D point in collision.contacts ){
				SingletonMonoBehaviour<CommonManager>.Instance.GetPrefab("Prefab/effect_wall",point.point,1.5f );
			}
			SingletonMonoBehaviour<SoundManager>.Instance.PlaySE(SoundManager.TYPE_SE_WALL);	// BALL-WALL SE
		}
	}
	
	public bool IsCollision( )
	{
		return is_collision;
	}
	
	// Use this for initialization
	void Awake() {
		// At least one character other than the player's must be obtainable, or this loop does not
		// end.
		while( true ){
			KeyValuePair<int,int> chara =  SingletonMonoBehaviour<CommonManager>.Instance.getCharaRandom( );
			no = chara.Key;
			level = chara.Value;
			if( no != SingletonMonoBehaviour<CommonManager>.Instance.getNo() )
				break;
		}
		this.GetComponent<SpriteRenderer>().sprite = SingletonMonoBehaviour<CommonManager>.Instance.GetSprite( no );
	}
	
	public void setScore( int type ){
		score = type;

		if( level >= 2 )
		    this.transform.FindChild( "Flame" ).GetComponent<SpriteRenderer>().color = Color.white;
	}
	
	public int getScore( ){
		// For example, a score of 3 returns 15 for a level 2 character and 3 otherwise.
		return level >= 2 ? score * 5 : score;
	}
	
	public bool IsRare(){
		return level >= 2;
	}
	
	// Update is called once per frame
	void Update () {
	}
}
