/*
 * Turns a touch drag into a slingshot shot for a 2D physics body and reacts to what the body
 * touches. Input code passes screen positions to SetPosition while dragging, which records the
 * start point, aims and sizes the arrow gauge and keeps the launch vector in dif_pos. Shot then
 * applies that vector as a force and clears the drag. Init resets physics, visuals and flags
 * between attempts, and Miss or MissOnly set is_miss, which blocks warp triggers until Init.
 */
using UnityEngine;
using System.Collections;

public class Player : MonoBehaviour {

	// パワーゲージ
	private GameObject arrow;

	// パワーゲージ（リセット時単色で残るもの）
	private GameObject arrow_pre;

	// パワー調整
	private const float SPEED_SCALE = 3 * 100;
	private const float LOWER_POWER = 0.3f;
	private const float MAX_POWER = 5.0f;

	// スケール
	private bool is_scale = false;

	// リミット
	private bool is_miss = false;

	// スライド
	private bool is_slide = false;

	// ワープ
	private bool is_warp1 = false;
	private bool is_warp2 = false;

	// vectorのリセット用
	private Vector2 begin_pos = Vector2.zero;
	private Vector2 end_pos = Vector2.zero;
	private Vector2 dif_pos = Vector2.zero;

	private SpriteRenderer arrow_render;

	private GameObject effect_power;
	private GameObject effect_aura;

	private GameObject warp1;
	private GameObject warp2;


	public void SetWarp1(GameObject w1 = null) {
		warp1 = w1;
	}

	public void SetWarp2(GameObject w2 = null) {
		warp2 = w2;
	}

	// Use this for initialization
	void Awake () {
		Debug.Log ("player_awake");
		// Each of the four children looked up here must exist under this object, because
		// .gameObject is read straight off the lookup.
		arrow = transform.FindChild ("Arrow").gameObject;
		arrow_pre = transform.FindChild ("ArrowPre").gameObject;
		arrow_render = arrow.GetComponent<SpriteRenderer> ();

		effect_power = transform.FindChild ("effect_power").gameObject;
		effect_aura = transform.FindChild ("effect_aura").gameObject;
	}

	/// <summary>
	/// 初期化
	/// </summary>
	public void Init() {
		effect_aura.SetActive (true);
		effect_power.SetActive (false);

		arrow.SetActive (true);
		arrow.transform.localScale = Vector2.zero;

		// After a miss, arrow_pre still holds the pose Shot copied from the last fired arrow, so
		// showing it marks where the previous attempt was aimed.
		if (is_miss) {
			Debug.Log ("is_miss");
			is_miss = false;
			arrow_pre.SetActive (true);
		} else {
			// pre に対する処理（なくてもよいかもしれない）
		}

		begin_pos = Vector2.zero;
		end_pos = Vector2.zero;
		dif_pos = Vector2.zero;

		// Velocity, spin and rotation are cleared so a body still moving from the last shot starts
		// the next drag at rest.
		GetComponent<Rigidbody2D> ().velocity = Vector2.zero;
		GetComponent<Rigidbody2D> ().angularVelocity = 0;
		GetComponent<Rigidbody2D> ().rotation = 0;

		iTween.Stop (gameObject);

		transform.localRotation = Quaternion.identity;
		transform.localScale = Vector2.one;

		is_scale = false;
		is_miss = false;
		is_slide = false;
		is_warp1 = false;
		is_warp2 = false;
	}

	/// <summary>
	/// ポジションを受け取り、矢印を回転させ、パワーを調整していく
	/// </summary>
	/// <param name="pos">Position.</param>
	public void SetPosition(Vector2 pos) {
		// 初めのポジションの保存
		if (begin_pos == Vector2.zero) {
			// A begin_pos of zero means no drag is in progress. Init and Shot set it back to zero
			// so the next call starts a new drag.
			begin_pos = Camera.main.ScreenToWorldPoint (pos);
		} else if (begin_pos != end_pos) {
			// This compares against end_pos from the previous call, so the slide sound starts once
			// the pointer has moved off the start point, and is_slide limits it to once per drag.
			if (!is_slide) {

				SingletonMonoBehaviour<SoundManager>.Instance.PlaySE (SoundManager.TYPE_SE_SLIDE);
				is_slide = true;
			}
		}
		// タッチの終わり毎にポジションを更新
		end_pos = Camera.main.ScreenToWorldPoint (pos);

		// 矢印を回転させ、パワーを設定している
		setPower ();
	}

	public void Miss() {
		is_miss = true;
		iTween.Stop (gameObject);

		gameObject.transform.localScale = Vector2.zero;

		effect_aura.SetActive (false);

		SingletonMonoBehaviour<CommonManager>.Instance.GetPrefab( "Prefab/effect_dead", transform.position, 1.5f);

		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE (SoundManager.TYPE_SE_MISS);
	}

	public void MissOnly() {
		is_miss = true;
		iTween.Stop (gameObject);
	}

	/// <summary>
	/// リリース判定、パワー調整開始判定 が出た時点でのショット関数
	/// </summary>
	public bool Shot() {
		Debug.Log ("shot");
		bool rtn = false;

		// shot!!
		if (dif_pos.magnitude >= LOWER_POWER) {
			// Force grows linearly with drag length: a dif_pos of length 2 gives a force of length
			// 600, and the 5-unit limit gives 1500. It points from the current point back toward
			// the start.
			GetComponent<Rigidbody2D> ().AddForce (dif_pos * SPEED_SCALE);

			is_miss = false;

			// pre
			arrow_pre.transform.localPosition = new Vector2 (arrow.transform.localPosition.x, arrow.transform.localPosition.y);
			arrow_pre.transform.rotation = arrow.transform.rotation;
			arrow_pre.transform.localScale = new Vector2 (arrow.transform.localScale.x, arrow.transform.localScale.y);
			arrow_pre.SetActive (false);

			arrow.SetActive (false);
			rtn = true;

			SingletonMonoBehaviour<SoundManager>.Instance.PlaySE (SoundManager.TYPE_SE_SHOT);
		} else {			// shot stop
			// is_slide is cleared only for a cancelled drag so the slide sound can play again;
			// after a shot it stays set until Init.
			is_slide = false;
		}

		begin_pos = Vector2.zero;
		end_pos = Vector2.zero;
		dif_pos = Vector2.zero;

		// パワーゲージのリセット
		effect_power.SetActive (false);

		return rtn;
	}

	private void setPower() {
		// 角度の設定
		float x = end_pos.x - begin_pos.x;
		float y = end_pos.y - begin_pos.y;

		float radian   = Mathf.Atan2 (y, x);
		// Degrees of the drag direction from the start to the current point; the arrow is rotated
		// to this plus 90.
		float angle = radian * 180 / Mathf.PI;

		// 角度の調整
		var quat   = new Quaternion ();
		quat.eulerAngles = new Vector3 (0, 0, angle + 90);
		arrow.transform.rotation = quat;

		// パワーの大きさの調整
		if ((begin_pos - end_pos).magnitude <= MAX_POWER) {
			// Drags longer than MAX_POWER leave dif_pos at its last in-range value instead of
			// clamping. Dragging 4.8 and then 6 units keeps length 4.8 and the old direction,
			// while the arrow still rotates.
			dif_pos = begin_pos - end_pos;
		}

		// 小さいと何もしないようにする
		if (dif_pos.magnitude >= LOWER_POWER) {

			// パワーゲージの調整
			arrow.transform.localScale = new Vector2 (0.5f, dif_pos.magnitude / 2);

			// 赤い部分の大きさ調整
			float red = dif_pos.magnitude / 7;	// 5では見え方が違う
			// Green and blue fall as the drag grows, so the gauge turns redder: length 0.3 gives
			// about 0.66, 3.5 gives 0.2, and 5 gives just below zero.
			arrow_render.color = new Color (1f, 0.7f - red, 0.7f - red);	// 左記が基本設定

			effect_power.SetActive (true);
		} else {			// なんもないときは白
			arrow.transform.localScale = Vector2.zero;
			arrow_render.color = Color.white;	// 白が基本設定
		}
	}

	public void Scale() {
		// is_scale blocks a new pulse until ReScale clears it 0.3 seconds later, the sum of the
		// 0.2 and 0.1 time arguments of the two ScaleFromTo calls.
		if (is_scale) {
			return;
		}

		if (SingletonMonoBehaviour<CommonManager>.Instance.IsButton (0)) {
			return;
		}

		is_scale = true;

		SingletonMonoBehaviour<CommonManager>.Instance.ScaleFromTo (gameObject, 1f, 1.4f, 0.2f, 0f, false);
		SingletonMonoBehaviour<CommonManager>.Instance.ScaleFromTo (gameObject, 1.4f, 1f, 0.1f, 0.2f, false);

		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE (SoundManager.TYPE_SE_SCALE);

		StartCoroutine (ReScale ());
	}

	IEnumerator ReScale() {
		yield return new WaitForSeconds (0.3f);
		is_scale = false;
	}

	void OnCollisionEnter2D(Collision2D collision) {
		// 敵の衝突時の挙動
		if (collision.gameObject.CompareTag ("Enemy")) {
			// One effect is spawned for each contact point, but the sound plays once per
			// collision.
			foreach (ContactPoint2D point in collision.contacts) {
				SingletonMonoBehaviour<CommonManager>.Instance.GetPrefab( "Prefab/effect_enemy", point.point, 1.5f);
			}

			SingletonMonoBehaviour<SoundManager>.Instance.PlaySE (SoundManager.TYPE_SE_ENEMY);
		}
		// 壁の衝突時の挙動
		else if (collision.gameObject.CompareTag ("Wall")) {
			foreach (ContactPoint2D point in collision.contacts) {
				SingletonMonoBehaviour<CommonManager>.Instance.GetPrefab( "Prefab/effect_wall", point.point, 1.5f);
			}

			SingletonMonoBehaviour<SoundManager>.Instance.PlaySE (SoundManager.TYPE_SE_WALL);
		}
		// warpに衝突した時
		else if (collision.gameObject.CompareTag ("Warp")) {
			Debug.Log ("warp");
			// Any Warp-tagged object other than warp1 sends the body to warp1. Because
			// localPosition is copied, the body lands on the warp only when both share the same
			// parent space.
			if (collision.gameObject == warp1) {
				transform.localPosition = warp2.transform.localPosition;
			} else {
				transform.localPosition = warp1.transform.localPosition;
			}
		}
	}

	void OnTriggerEnter2D(Collider2D collision) {
		if (!is_miss) {
			// warp
			if (collision.gameObject.CompareTag ("Warp")) {
				Debug.Log ("trriger_warp");
				if (collision.gameObject == warp1 && !is_warp1) {
					Debug.Log ("trriger_warp1");
					// Flagging the destination warp makes it ignore the trigger entry the teleport
					// itself causes. OnTriggerExit2D clears the flag when the body leaves that
					// warp, so the pair works again.
					is_warp2 = true;

					SingletonMonoBehaviour<SoundManager>.Instance.PlaySE (SoundManager.TYPE_SE_WARP);
					SingletonMonoBehaviour<CommonManager>.Instance.GetPrefab ("Prefab/effect_warp", warp1.transform.localPosition, 2.0f);
					SingletonMonoBehaviour<CommonManager>.Instance.GetPrefab ("Prefab/effect_warp", warp2.transform.localPosition, 2.0f);
					transform.localPosition = warp2.transform.localPosition;
				} else if (collision.gameObject == warp2 && !is_warp2) {
					Debug.Log ("trriger_warp2");
					is_warp1 = true;

					SingletonMonoBehaviour<SoundManager>.Instance.PlaySE (SoundManager.TYPE_SE_WARP);
					SingletonMonoBehaviour<CommonManager>.Instance.GetPrefab ("Prefab/effect_warp", warp1.transform.localPosition, 2.0f);
					SingletonMonoBehaviour<CommonManager>.Instance.GetPrefab ("Prefab/effect_warp", warp2.transform.localPosition, 2.0f);
					transform.localPosition = warp1.transform.localPosition;
				}
			}
		}
	}

	void OnTriggerExit2D(Collider2D collision) {
		if (!is_miss) {
			// warp
			if (collision.gameObject.CompareTag ("Warp")) {
				Debug.Log ("trriger_out_warp");
				if (collision.gameObject == warp1 && is_warp1) {
					Debug.Log ("trriger_out_warp1");
					is_warp1 = false;
				} else if (collision.gameObject == warp2 && is_warp2) {
					Debug.Log ("trriger_out_warp2");
					is_warp2 = false;
				}
			}
		}
	}

}
