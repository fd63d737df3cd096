/*
 * Runs one play scene of a stage-based game where a single player piece is aimed and shot at
 * enemies. Init looks up the player, prefabs and UI objects by name, reads the saved stage, gold
 * and lock flag, and hands off to SetStage, which builds the layout for `level` and sets the state
 * to TYPE_PLAY. Update then drives a small state machine: dragging aims and releasing shoots, and
 * while the shot moves, enemies that leave are paid out and a once-per-second check starts the
 * Miss or Clear coroutine. Those coroutines show the result screens, offer optional gold bonuses
 * and advance the interstitial schedule through `play_count`, and the Retry or Next buttons
 * animate out and call SetStage again. Gold lives in the `gold` field, is stored under the "Gold"
 * key, and is only added to or subtracted from through AddGold; lock, miss and play counters are
 * kept on the CommonManager singleton.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class PlayGUI : MonoBehaviour {

	/// <summary>
	/// Base price of the lock, which builds four walls around the field. The price grows by
	/// LOCK_COIN for each level: level 15 costs 200 + 15 × 10 = 350G, and level 100 costs 1200G.
	/// OnLock shows this price and OnLockOk deducts it, except on the first use, which is free.
	/// </summary>
	private const int LOCK_BASE = 200;	// ロック解除の基本金額
	/// <summary>
	/// This value is also the divisor in the stage-bonus formula.
	/// </summary>
	private const int LOCK_COIN = 10;	// ロック解除のコイン加算数

	/// <summary>
	/// The half-cycle offset of the interstitial schedule. With 24: AdMob shows at play_count 24,
	/// 48, ... and i-mobile at 12, 36, ...
	/// </summary>
	private const int AD_TIMING = 12;	// 広告表示のタイミング

	/// <summary>
	/// Fixed part of the bonus paid on every tenth newly cleared stage. Together with BONUS_COIN
	/// and LOCK_COIN the formula is 200 + count × 100 / 10, so the 10th distinct cleared stage pays
	/// 300G and the 50th pays 700G. Clear shows the amount and OnStageBonus computes and pays it
	/// again.
	/// </summary>
	private const int BONUS_BASE = 200;	// ボーナス基本金額
	/// <summary>
	/// This is also the first-clear reward (100G) paid by FirstClear.
	/// </summary>
	private const int BONUS_COIN = 100;	// ボーナスでコイン増加数

	/// <summary>
	/// Gold for the share button that Bonus may show. The _LEVEL value of 120G replaces it when
	/// CommonManager.getSelLevel() returns 2. Bonus and OnTwitterPlus each make this choice, so the
	/// label and the payout agree as long as both keep the same test.
	/// </summary>
	private const int TWITTER_COIN = 90;
	private const int TWITTER_COIN_LEVEL = 120;

	/// <summary>
	/// The same pairing for the rewarded video: 200G normally and 250G when getSelLevel() is 2.
	/// Bonus uses it for the button label, and MovieRewardCallback uses it for the payment once the
	/// video has closed.
	/// </summary>
	private const int MOVIE_COIN = 200;
	private const int MOVIE_COIN_LEVEL = 250;

	/// <summary>
	/// Update reads this state every frame. SetStage sets TYPE_PLAY, a successful Shot switches to
	/// TYPE_MOVE, and Miss and Clear set TYPE_MISS or TYPE_CLEAR as their first step. Update has
	/// branches only for PLAY and MOVE, so on the result screens input reaches only the UI buttons.
	/// </summary>
	private enum eGameType
	{
		TYPE_NONE,
		TYPE_PLAY,	// プレイ中
		TYPE_MOVE,	// プレイヤー動作中
		TYPE_MISS,	// ミス
		TYPE_CLEAR	// クリア
	}

	/// <summary>
	/// Holds TYPE_NONE, the enum's zero value, until Init's SetStage sets TYPE_PLAY. Bonus and
	/// OnTwitter also read it to tell a clear from a miss.
	/// </summary>
	private eGameType type;

	/// <summary>
	/// Number of the current stage. The 1 set in Awake is replaced at once by the saved "Stage"
	/// value in Init. MoveNext increments it and the debug tap decrements it, and SetStage writes
	/// it back so that a relaunch resumes on this stage. It selects the layout case in SetStage and
	/// sets the lock price.
	/// </summary>
	private int level;

	private GameObject player_prefab;	// プレイヤーのプレハブ
	/// <summary>
	/// There is only one player instance, and it is reused across stages. Clear deactivates it for
	/// the celebration and SetStage reactivates it, so any new code that hides the player must
	/// leave reactivation to SetStage.
	/// </summary>
	private GameObject player_object;	// プレイヤーのゲームオブジェクト
	private Player player_script;

	private GameObject wall_prefab;		// プレハブ
	/// <summary>
	/// Only CreateWallPlayerCoroutine uses this prefab, for the four lock walls. Walls in the stage
	/// layouts use wall_prefab.
	/// </summary>
	private GameObject wall_player_prefab;

	/// <summary>
	/// Seconds counted while in TYPE_MOVE. Update sets it back to 0 each time it reaches
	/// stop_limit_time, so the stop, clear and miss check runs about once per second instead of
	/// every frame.
	/// </summary>
	private float stop_time;	// プレイヤーの経過中間
	private float stop_limit_time = 1f;	// プレイヤーが停止していると判断するまでの時間

	private Text text_stage;
	private GameObject button_retry;
	private GameObject button_next;
	private GameObject button_title;
	private GameObject button_review;
	private GameObject button_twitter;
	private GameObject button_gacha;
	/// <summary>
	/// Hidden in Init and shown only by Bonus after a miss. OnLock hides it again while the dialog
	/// is open, which keeps the dialog from being opened twice.
	/// </summary>
	private GameObject button_lock;
	private GameObject button_lock_ok;
	private GameObject button_lock_cancel;
	private GameObject button_stage_bonus_ok;
	private GameObject image_review;

	private GameObject image_lock;
	private GameObject image_result;
	private GameObject image_miss;
	private GameObject image_stage_bonus;

	private GameObject button_movie;
	private GameObject button_twitter_plus;

	/// <summary>
	/// The rewarded-video utility found in the scene. Init hands it this GameObject, and the
	/// playback results come back through MovieRewardCallback.
	/// </summary>
	private AdfurikunMovieRewardUtility adfuri;

	/// <summary>
	/// Copy of the saved "LOCK" flag. It is 0 while the first lock is still free and 1 once
	/// OnLockOk has used the free one. OnLock checks the gold balance against the price only when
	/// it is 1.
	/// </summary>
	private int is_lock;

	private Text text_cutin;

	private GameObject image_gold;
	private Text	text_gold;
	private Text	text_lock_coin;
	private Text	text_stage_bonus;
	private Text	text_stage_bonus_gold;

	private Text	text_twitter_plus;
	private Text	text_movie;

	private GameObject image_result_bonus;
	private Text text_result_bonus;

	private GameObject text_clear;
	private GameObject image_clear;
	private GameObject image_clear_chara;

	private Image image_stage;

	private GameObject canvas;

	/// <summary>
	/// The enemies of the current stage. CreateEnemyList fills it one frame after SetStage,
	/// EnemyOut removes entries as enemies leave, and CheckEnemy and ClearObject walk it. Whether
	/// the stage is cleared is decided by a tag search in CheckClear, not by this list.
	/// </summary>
	private List<GameObject>	enemy_list = new List<GameObject>();

	/// <summary>
	/// The balance kept in memory and shown in text_gold. Init and SetStage reload it from "Gold",
	/// and so does AddGoldCoroutine when asked to. Otherwise it changes only locally and is written
	/// back by undelayed AddGold calls, Miss and Clear.
	/// </summary>
	private int		gold;

	void Awake()
	{
		// Unity calls Awake once, before any Start. The value set here does not last, because Init
		// overwrites `level` from the store.
		level = 1;
		Init();
	}

	/// <summary>
	/// Sets up the whole scene in order. It initialises the text manager, creates the player with
	/// the sprite chosen by CommonManager.getNo(), loads the wall prefabs and binds every UI
	/// reference. It then reads the saved gold, stage and lock flag, starts the play BGM, and calls
	/// SetStage last, because SetStage uses nearly every reference set here.
	/// </summary>
	public void Init()
	{
		Debug.Log("PlayManager_init");

		SingletonMonoBehaviour<TextManager>.Instance.Init();

		player_prefab = Resources.Load<GameObject>( "Prefab/Player" );

		// プレイヤーの作成
		player_object = Instantiate( player_prefab );

		player_object.GetComponent<SpriteRenderer>().sprite = SingletonMonoBehaviour<CommonManager>.Instance.GetSprite( SingletonMonoBehaviour<CommonManager>.Instance.getNo() );
		player_script = player_object.GetComponent<Player>();

		wall_prefab = Resources.Load<GameObject>( "Prefab/Wall" );
		wall_player_prefab = Resources.Load<GameObject>( "Prefab/WallPlayer" );

		// GameObject.Find returns only active objects. Each panel and button must therefore be
		// active in the scene when this runs, which is why every one is looked up first and only
		// then hidden with SetActive(false).
		text_stage = GameObject.Find( "TextStage" ).GetComponent<Text>();
		button_retry = GameObject.Find( "ButtonRetry" );
		button_next = GameObject.Find( "ButtonNext" );
		button_title = GameObject.Find( "ButtonTitle" );
		button_review = GameObject.Find( "ButtonReview" );
		button_twitter = GameObject.Find( "ButtonTwitter" );
		button_gacha = GameObject.Find( "ButtonGacha" );
		button_lock = GameObject.Find( "ButtonLock" );
		button_lock.SetActive( false );
		button_lock_ok = GameObject.Find( "ButtonLockOK" );
		button_lock_cancel = GameObject.Find( "ButtonLockCancel" );
		button_stage_bonus_ok = GameObject.Find( "ButtonStageBonusOK" );
		// The bonus OK button starts its pulsing loop here, once, while its panel is still hidden.
		// Clear only shows the panel and does not restart the loop.
		SingletonMonoBehaviour<CommonManager>.Instance.ScaleLoop( button_stage_bonus_ok, 1.1f );

		text_cutin = GameObject.Find( "TextCutIn" ).GetComponent<Text>();

		image_gold = GameObject.Find( "ImageGold" );
		text_gold = GameObject.Find( "TextGold" ).GetComponent<Text>();
		// First read of the stored balance. SetStage reads it again right away, so this value
		// matters only for the text shown before SetStage runs.
		gold = SingletonMonoBehaviour<DataBaseManager>.Instance.getDB( "Gold", "Etc" );
		text_gold.text = gold.ToString() + "G";

		text_lock_coin = GameObject.Find( "TextLockCoin" ).GetComponent<Text>();
		image_review = GameObject.Find( "ImageReview" );
		image_review.SetActive( false );

		image_lock = GameObject.Find( "ImageLock" );

		text_stage_bonus = GameObject.Find( "TextStageBonus" ).GetComponent<Text>();
		text_stage_bonus_gold = GameObject.Find( "TextStageBonusGold" ).GetComponent<Text>();
		image_stage_bonus = GameObject.Find( "ImageStageBonus" );
		image_stage_bonus.SetActive( false );

		text_twitter_plus = GameObject.Find( "TextTwitterPlus" ).GetComponent<Text>();
		text_movie = GameObject.Find( "TextMovie" ).GetComponent<Text>();

		image_stage = GameObject.Find( "ImageStage" ).GetComponent<Image>();

		button_movie = GameObject.Find( "ButtonMovie" );
		button_movie.SetActive( false );

		button_twitter_plus = GameObject.Find( "ButtonTwitterPlus" );
		button_twitter_plus.SetActive( false );

		image_result_bonus = GameObject.Find( "ImageResultBonus" );
		text_result_bonus = GameObject.Find( "TextResultBonus" ).GetComponent<Text>();
		text_result_bonus.gameObject.SetActive( false );

		text_clear = GameObject.Find( "TextClear" );
		text_clear.SetActive( false );
		image_clear = GameObject.Find( "ImageClear" );
		image_clear_chara = GameObject.Find( "ImageClearChara" );
		// The rotation loop on image_clear starts while the object is still active, and the object
		// is hidden on the next line. Clear only reactivates it, so the loop is never started
		// again per stage.
		SingletonMonoBehaviour<CommonManager>.Instance.RotateLoop( image_clear, false );
		image_clear.SetActive( false );

		image_result = GameObject.Find( "ImageResult" );
		image_result.SetActive( false );
		image_miss = GameObject.Find( "ImageMiss" );
		image_miss.SetActive( false );

		canvas = GameObject.Find( "Canvas" );

		// Passing this GameObject to the utility is how the rewarded-video status reaches
		// MovieRewardCallback on this component.
		adfuri = GameObject.Find( "AdfurikunMovieRewardUtility" ).GetComponent<AdfurikunMovieRewardUtility>();
		adfuri.setMovieRewardSrcObject( gameObject );

		level = SingletonMonoBehaviour<DataBaseManager>.Instance.getDB( "Stage", "Etc" );
		is_lock = SingletonMonoBehaviour<DataBaseManager>.Instance.getDB( "LOCK", "Etc" );

		// The BGM starts before the first stage is built. Later calls to SetStage, from retries
		// and next stages, do not restart it.
		SingletonMonoBehaviour<SoundManager>.Instance.PlayBGM( SoundManager.TYPE_BGM_PLAY );
		SetStage();
	}

	IEnumerator CutInStage()
	{
		iTween.Stop( text_cutin.gameObject );
		// The banner text is the stage label followed by `level`. iTween.Stop first cancels any
		// slide still running from a quick earlier retry, so the new slide starts from the reset
		// position.
		text_cutin.text = "关卡" + level.ToString();
		// The banner starts at x 1200, slides to 0 in 0.5s, holds until 1s after the start, then
		// leaves to -1200 in 0.4s, about 1.4s in all.
		text_cutin.transform.localPosition = new Vector2( 1200, 0 );
		SingletonMonoBehaviour<CommonManager>.Instance.MoveToX( text_cutin.gameObject, 0, 0.5f );
		yield return new WaitForSeconds( 1f );
		SingletonMonoBehaviour<CommonManager>.Instance.MoveToX( text_cutin.gameObject, -1200, 0.4f );
	}

	public void SetStage()
	{
		// Resets the scene to the start of `level`. Init, MoveRetry, MoveNext and the debug tap
		// all call it. The order is: hide ads and overlays, save the level, refresh gold and the
		// stage marker, hide the buttons, reset the player, destroy the old objects, build the
		// layout, rebuild the lock walls if this level is locked, schedule the enemy listing, and
		// set TYPE_PLAY last.
		SingletonMonoBehaviour<ImobileManager>.Instance.HideBannerAd();
		SingletonMonoBehaviour<AdmobManager>.Instance.HideBannerAd();

		image_result.SetActive( false );
		image_miss.SetActive( false );
		button_movie.SetActive( false );
		button_twitter_plus.SetActive( false );
		text_clear.SetActive( false );
		image_result_bonus.SetActive( false );

		// Saving "Stage" here means a retry, a Next press or a debug jump all persist the stage
		// that is now on screen.
		SingletonMonoBehaviour<DataBaseManager>.Instance.setDB( "Stage", level, "Etc" );
		text_stage.text = level.ToString();
		StartCoroutine( CutInStage() );

		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE( SoundManager.TYPE_SE_STAGE );

		// The in-memory balance is replaced by the stored one at each stage start. Delayed gains
		// from EnemyOut do not persist themselves; Miss and Clear store `gold` near their end, and
		// that is how those gains reach this reload.
		gold = SingletonMonoBehaviour<DataBaseManager>.Instance.getDB( "Gold", "Etc" );
		text_gold.text = gold.ToString() + "G";
		// The sprite used for a cleared stage here is the same one Clear assigns, so the marker
		// follows getStageClear for this level.
		if( SingletonMonoBehaviour<DataBaseManager>.Instance.getStageClear( level ) ){
			image_stage.sprite = Resources.Load<Sprite>( "Image/takakukei01_33" );
		}else{
			image_stage.sprite = Resources.Load<Sprite>( "Image/takakukei01_38" );
		}

		// Running tweens are stopped before the scales are zeroed, so a scale animation left over
		// from the previous result screen cannot overwrite the zero. Miss and Clear scale these
		// buttons back to 1 when the result screen appears.
		iTween.Stop( button_retry );
		iTween.Stop( button_next );
		iTween.Stop( button_title );
		iTween.Stop( button_review );
		iTween.Stop( button_twitter );
		iTween.Stop( button_gacha );

		button_retry.transform.localScale = Vector2.zero;
		button_next.transform.localScale = Vector2.zero;
		button_title.transform.localScale = Vector2.zero;
		button_review.transform.localScale = Vector2.zero;
		button_twitter.transform.localScale = Vector2.zero;
		button_gacha.transform.localScale = Vector2.zero;

		// The player is reset before the old objects are removed and before the new layout places
		// it. It is reactivated because Clear deactivated it.
		player_script.Init();
		image_clear.SetActive( false );
		// Destroy takes effect only at the end of the frame. The old enemies still exist for the
		// rest of this frame, which is why CreateEnemyList waits a frame before searching.
		ClearObject();
		player_object.SetActive( true );
		// Each case places the player with SetXY and then creates enemies of the NORMAL, LARGE or
		// SMALL kind, warps and walls through CommonManager. Levels outside 1–100 match the
		// default case: SetXY is not called and nothing is created, so CheckClear would find no
		// enemies.
		switch( level ){
			case 1:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, 0f, -2f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, 0f, 2f );
				break;
			case 2:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, 0f, -2f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, 2f, 2f );
				break;
			case 3:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, 0f, -2f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, -2f, 2f );
				break;
			case 4:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, 0f, -2f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, 0.5f, 2f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, -0.5f, 2f );
				break;
			case 5:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, 0f, -2f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, 1.2f, 2f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, 2f, 1.4f );
				break;
			case 6:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, 0f, -2f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, -1.2f, 2f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, -2f, 1.4f );
				break;
			case 7:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, -1.9f, -3.8f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, 1.9f, 3.8f );
				break;
			case 8:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, 0f, -3f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, 0f, 0f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, 0f, 3f );
				break;
			case 9:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, 0f, -2f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, -1f, 2f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, 1f, 2f );
				break;
			case 10:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, 0f, -3f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, 0f, 3f );
				// Stage 10 is the first to use walls. The two bars are the same size and sit at x
				// −1.45 and x 1.45, mirrored about the centre, leaving a gap in the middle.
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWH( wall_prefab, -1.45f, 1f, 2.15f, 0.2f, 0f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWH( wall_prefab, 1.45f, 1f, 2.15f, 0.2f, 0f );
				break;
			case 11:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, -1.8f, -3f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, -1.8f, 3f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWH( wall_prefab, -1.8f, 0f, 0.2f, 2f, 0f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWH( wall_prefab, 1.8f, 0f, 0.2f, 2f, 0f );
				break;
			case 12:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, 1.8f, -3f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, -1.8f, 3f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWH( wall_prefab, 1f, 1f, 2.5f, 0.2f, 0f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWH( wall_prefab, -1f, -1f, 2.5f, 0.2f, 0f );
				break;
			case 13:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, -1.2f, -3.2f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, -1.2f, 3.2f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWH( wall_prefab, -1.6f, 0f, 2f, 0.2f, 45f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWH( wall_prefab, 1.6f, 0f, 2f, 0.2f, 45f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWH( wall_prefab, 1.6f, 3f, 2f, 0.2f, -45f );
				break;
			case 14:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, -1.5f, -3.5f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, 1.5f, 3.5f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWH( wall_prefab, -1f, 0f, 4f, 0.2f, 45f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWH( wall_prefab, 1f, 0f, 4f, 0.2f, 45f );
				break;
			case 15:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, 0f, -2f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, 1f, 0f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, -1f, 2f );
				break;
			case 16:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, 0f, -2f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_LARGE, 0f, 3f );
				break;
			case 17:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, 0f, -2f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_LARGE, 0f, 3f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, 0f, 1f );
				break;
			case 18:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, 0f, 0f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_LARGE, 0f, 3f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_LARGE, 0f, -3f );
				break;
			case 19:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, 0f, -2f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_SMALL, 0f, 3f );
				break;
			case 20:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, 0f, -2f );
				// Stage 20 is the first to call CreateObjectMove, which takes a second coordinate
				// pair after the first. Here the two pairs differ only in the sign of x: (−2, 2)
				// and (2, 2).
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectMove( CommonManager.ENEMY_NORMAL, -2f, 2f, 2f, 2f, 2f );
				break;
			case 21:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, 0f, -2f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectMove( CommonManager.ENEMY_NORMAL, -2f, 3f, 2f, 3f, 2f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectMove( CommonManager.ENEMY_NORMAL, 2f, 1f, -2f, 1f, 2f );
				break;
			case 22:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, 0f, -2f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectMove( CommonManager.ENEMY_NORMAL, -2f, 3f, 2f, 3f, 2f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, 0f, 2f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectMove( CommonManager.ENEMY_NORMAL, 2f, 1f, -2f, 1f, 2f );
				break;
			case 23:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, 0f, -3f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectMove( CommonManager.ENEMY_NORMAL, 0.5f, 0f, 0.5f, 2f, 1.5f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectMove( CommonManager.ENEMY_NORMAL, -0.5f, 0f, -0.5f, 2f, 1.5f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, 2f, 3f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, -2f, 3f );
				break;
			case 24:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, 0f, -3f );
				// Four small enemies in a column at y 3, 2, 1 and 0. Stage 25 repeats the same
				// positions with normal enemies.
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_SMALL, 0f, 3f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_SMALL, 0f, 2f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_SMALL, 0f, 1f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_SMALL, 0f, 0f );
				break;
			case 25:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, 0f, -3f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, 0f, 3f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, 0f, 2f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, 0f, 1f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, 0f, 0f );
				break;
			case 26:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, 0f, -3f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_SMALL, 0.5f, 1f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_SMALL, -0.5f, 1f );
				break;
			case 27:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, 0f, -3f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, 0f, 3f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, 0.7f, 1f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, -0.7f, 1f );
				break;
			case 28:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, 0f, -3f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectMove( CommonManager.ENEMY_SMALL, -2f, 2f, 2f, 2f, 1f );
				break;
			case 29:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, 0f, -2f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectMove( CommonManager.ENEMY_NORMAL, -1f, -2f, -1f, 2f, 2f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectMove( CommonManager.ENEMY_NORMAL, 1f, -2f, 1f, 2f, 2f );
				break;
			case 30:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, 0f, -3f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, 0f, 3f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWHMove( wall_prefab, -2.9f, 1f, 2.15f, 0.2f, 0f,1f,2f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWHMove( wall_prefab, 0f, 1f, 2.15f, 0.2f, 2.9f,1f,2f );
				break;
			case 31:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, 0f, -3f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, 0f, 3f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWHMove( wall_prefab, -2f,  2f,1f,0.2f,  2f,  2f,2f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWHMove( wall_prefab, -2f,  1f,1f,0.2f,  2f,  1f, 3f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWHMove( wall_prefab, -2f,  0f,1f,0.2f,  2f,  0f, 4f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWHMove( wall_prefab, -2f, -1f,1f,0.2f,  2f, -1f, 5f );
				break;
			case 32:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, 0f, -3f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, 0f, 3f );
				// Stage 32 is the first to use CreateObjectWHRotate. Its final bool is set
				// opposite on the two mirrored walls: false at x −0.8 and true at x 0.8. Stages 49
				// and 89 pair their mirrored walls the same way.
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWHRotate( wall_prefab, -0.8f,  0f, 4f,0.2f,2.5f,false );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWHRotate( wall_prefab,  0.8f,  0f, 4f,0.2f,2.5f,true  );
				break;
			case 33:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, -0f, -3f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectMove( CommonManager.ENEMY_NORMAL, -2f, 3f, 2f, 3f, 2.5f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWHMove( wall_prefab, -2f, 4.1f, 2.2f, 0.2f,  2f, 4.1f, 2.5f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWHMove( wall_prefab, -1f,   3f, 0.2f,   2f, 3f,   3f, 2.5f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWHMove( wall_prefab, -3f,  3f, 0.2f,   2f, 1f,   3f, 2.5f );
				break;
			case 34:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, -1.5f, -3.8f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, 1.5f, -3.8f );
				// The top wall at y 4.33 sits on the same line as the top lock wall that
				// CreateWallPlayerCoroutine builds.
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWH( wall_prefab, 0f, 4.33f, 4f, 0.2f, 0f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWHMove( wall_prefab, 0f, -0.5f, 0.2f, 6.8f, 0f, -2f,2f );
				break;
			case 35:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, 0f, -3f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, 0f, 3f );
				// The four walls here lie on the lines x ±2.4 and y ±4.33, where the lock walls
				// go. They are shorter (heights 7.4 against 8.86, widths 3.5 against 4.6), so gaps
				// remain at the corners. Stage 98 repeats these four walls.
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWH( wall_prefab, -2.4f, 0f, 0.2f, 7.4f, 0f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWH( wall_prefab, 0f, -4.33f, 3.5f, 0.2f, 0f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWH( wall_prefab,  2.4f, 0f, 0.2f, 7.4f, 0f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWH( wall_prefab, -0f, 4.33f, 3.5f, 0.2f, 0f );
				break;
			case 36:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, 0f, -3f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_SMALL, 0f, -1f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, 0f,  1f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_LARGE, 0f,  3f );
				break;
			case 37:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, 0f, -3f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, -1f,  1f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, 0f,  2f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, 1f,  1f );
				break;
			case 38:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, 0f, -3f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectMove( CommonManager.ENEMY_NORMAL, -0.4f, 3f, -1.8f, 3f, 1.2f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectMove( CommonManager.ENEMY_NORMAL,  0.4f, 3f,  1.8f, 3f, 1.2f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectMove( CommonManager.ENEMY_NORMAL, -1.8f, 1f, -0.4f, 1f, 1.2f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectMove( CommonManager.ENEMY_NORMAL,  1.8f, 1f,  0.4f, 1f, 1.2f );
				break;
			case 39:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, 0f, -2f);
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectMove( CommonManager.ENEMY_NORMAL, -2f, -2f, 0f, 2f, 2f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectMove( CommonManager.ENEMY_NORMAL, 0f, 2f, 2f, -2f, 2f );
				break;
			case 40:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, 0f, -3f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, 0f, 3f );
				// CreateObject returns the warp it made, and that object is handed to the player
				// as warp 1 or warp 2. Every warp stage makes exactly two warps, one for each
				// setter.
				player_script.SetWarp1( SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.WARP, 0f, 1f ) );
				player_script.SetWarp2( SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.WARP, 0f, -1f ) );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWH( wall_prefab, 0f, 0f, 3f, 0.2f, 0f );
				break;
			case 41:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, 0f, -3f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, 0f, 3f );
				player_script.SetWarp1( SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.WARP, -1.5f, 0f ) );
				player_script.SetWarp2( SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.WARP, 1.5f, 0f ) );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWH( wall_prefab, 0f, 0f, 0.2f, 3f, 0f );
				break;
			case 42:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, 0f, 0f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectMove( CommonManager.ENEMY_NORMAL, -2f, 1.5f, 2f, 1.5f, 2.5f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectMove( CommonManager.ENEMY_NORMAL,  2f, -1.5f, -2f, -1.5f, 2.5f );
				player_script.SetWarp1( SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.WARP, 0f, 3f ) );
				player_script.SetWarp2( SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.WARP, 0f, -3f ) );
				break;
			case 43:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, 0f, 0f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, -1f, 3f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, 1f, -3f );
				player_script.SetWarp1( SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectMove( CommonManager.WARP, -2f, -3f, -2f, 2f, 2.5f  ) );
				player_script.SetWarp2( SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectMove( CommonManager.WARP,  2f, 2f, 2f, -3f, 2.5f ) );
				break;
			case 44:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, 0f, -2f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectMove( CommonManager.ENEMY_SMALL, -2.5f, 2f,  1f, 2f, 2.5f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectMove( CommonManager.ENEMY_SMALL, -1f,  2f,  2.5f,2f, 2.5f );
				player_script.SetWarp1( SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.WARP, 0f, 4f ) );
				player_script.SetWarp2( SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.WARP, 0f, -4f ) );
				break;
			case 45:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, 0f, -3f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, 0f, 3f );
				player_script.SetWarp1( SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectMove( CommonManager.WARP, -0.5f, 0f, 0.5f, 0f, 1f ) );
				player_script.SetWarp2( SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.WARP, 2f, 4f ) );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWH( wall_prefab, 1.4f, 3.85f, 0.2f, 1.15f, 0f ) ;
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWH( wall_prefab, 2f,   3.38f, 1f,    0.2f, 0f   ) ;
				break;
			case 46:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, 0f, -3.8f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, -2f, 4f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, 2f, 4f);
				break;
			case 47:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, -1.5f, 0f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_LARGE, 1.5f, 3f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_LARGE, -1.5f, -3f );
				player_script.SetWarp1( SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.WARP, -1.5f, 3f ) );
				player_script.SetWarp2( SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.WARP, 1.5f, -3f ) );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWH( wall_prefab, 0f, 0f, 0.2f, 8f, 0f );
				break;
			case 48:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, 0f, -3f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, -2f, 0f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, 2f, 0f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWHMove( wall_prefab, -1.5f, 3f,2f,0.2f, 1.5f,3f,2.5f );
				break;
			case 49:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, 0f, -3.8f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_SMALL, 0f, 4.2f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWHRotate( wall_prefab, -1f, 2f, 4f,0.2f,1f, true );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWHRotate( wall_prefab, 1f, 2f, 4f,0.2f,1f, false );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWHRotate( wall_prefab, -1f, -1f, 4f,0.2f,1f, true );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWHRotate( wall_prefab, 1f, -1f, 4f,0.2f,1f, false );
				break;
			case 50:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, 0f, -3f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, 0f, 3f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWHRotate( wall_prefab, -2f, 0f, 2f,0.2f,3f, false );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWHRotate( wall_prefab,  0f, 0f, 2f,0.2f,3f, false );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWHRotate( wall_prefab,  2f, 0f, 2f,0.2f,3f, false );
				break;
			case 51:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, 0f, 0f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_SMALL, 0.5f, 2.6f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_SMALL, -0.5f, 2.6f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_SMALL, 0.5f, 1.3f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_SMALL, -0.5f, 1.3f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_SMALL, 0.5f, -1.3f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_SMALL, -0.5f, -1.3f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_SMALL, 0.5f, -2.6f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_SMALL, -0.5f, -2.6f );
				player_script.SetWarp1( SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.WARP, 0f, 3.9f ) );
				player_script.SetWarp2( SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.WARP, 0f, -3.9f ) );
				break;
			case 52:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, 0f, -3f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWHMove( wall_prefab, -2.44f, 3.83f, 0.2f, 0.8f,   2.44f, 3.83f, 1.5f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, 0f, -2f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWH( wall_prefab, -2.4f, -0.4f, 0.2f, 7.66f, 0f );
				// As in stage 35, the border walls sit on the lock-wall lines. Here the sides are
				// 7.66 tall with their centre lowered to −0.4, and a small moving piece runs along
				// the top.
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWH( wall_prefab, 0f, -4.33f, 5f, 0.2f, 0f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWH( wall_prefab,  2.4f, -0.4f, 0.2f, 7.66f, 0f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWH( wall_prefab, -0f, 4.33f, 5f, 0.2f, 0f );
				break;
			case 53:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, 0f, -3f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_LARGE, 1.5f, -1.5f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_LARGE, -1.5f, -1.5f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectMove( CommonManager.ENEMY_NORMAL, 0f, 3.5f, 0f, 0f, 3f );
				break;
			case 54:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, 0f, -3f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, 0f, 3f );
				player_script.SetWarp1( SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectMove( CommonManager.WARP, -2f, -2f, -2f, 2f, 2.5f ) );
				player_script.SetWarp2( SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectMove( CommonManager.WARP,  2f,  2f,  2f,-2f, 2.5f ) );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWH( wall_prefab, 0f, 0f, 0.2f, 1.5f, -45f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWH( wall_prefab, -0.5f, 3f, 0.2f, 1f,  0f  );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWH( wall_prefab,  0.5f, 3f, 0.2f, 1f,  0f  );
				break;
			case 55:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, 0f, 0f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_SMALL, 0f,    3.8f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, 0f,      3f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_LARGE, 0f,    1.5f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_LARGE, 0f,   -1.5f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, 0f,     -3f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_SMALL, 0f,   -3.8f );
				break;
			case 56:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, 0f, -3f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, 0f, 3f );
				player_script.SetWarp1( SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectMove( CommonManager.WARP, -1.3f, 0f, 0.4f, 0f, 1.5f ) );
				player_script.SetWarp2( SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectMove( CommonManager.WARP,  -0.4f, 0f, 1.3f, 0f, 1.5f ) );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWH( wall_prefab, -0.5f, 3f, 0.2f, 1.2f,  0f  );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWH( wall_prefab,  0.5f, 3f, 0.2f, 1.2f,  0f  );
				break;
			case 57:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, -1.5f, -3.8f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, 1.5f, 4f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWHMove( wall_prefab, -1.3f, -1.7f, 2.4f, 0.2f, -1.3f, 3f, 2f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWHMove( wall_prefab,  1.3f, -3f,   2.4f, 0.2f,  1.3f, 1.7f, 2f );
				break;
			case 58:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, 0f, -3.8f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, -1.5f, -1.5f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, 1.5f, 3.5f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWHRotate( wall_prefab, -1.5f, 1f, 3f, 0.2f, 2f, false );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWHRotate( wall_prefab,  1.5f, 1f, 3f, 0.2f, 2f, false );
				break;
			case 59:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, 0f, -3f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectMove( CommonManager.ENEMY_NORMAL, -2f,  3.5f, -0.5f,  0.5f, 1.5f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectMove( CommonManager.ENEMY_NORMAL, -2f, -3.5f, -0.5f, -0.5f, 1.5f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectMove( CommonManager.ENEMY_NORMAL,   2f, -3.5f,  0.5f, -0.5f, 1.5f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectMove( CommonManager.ENEMY_NORMAL,   2f,  3.5f,  0.5f,  0.5f, 1.5f );
				break;
			case 60:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, 0f, -3f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectMove( CommonManager.ENEMY_NORMAL, -0.5f, 3.5f, -0.5f, -0.5f, 2f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectMove( CommonManager.ENEMY_NORMAL, -1.5f, 3.5f, -1.5f, -0.5f, 2f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectMove( CommonManager.ENEMY_NORMAL,  0.5f, -0.5f, 0.5f,  3.5f, 2f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectMove( CommonManager.ENEMY_NORMAL,  1.5f, -0.5f, 1.5f,  3.5f, 2f );
				break;
			case 61:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, -0f, -3f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWHMove( wall_prefab,  1.5f, 4.33f, 2f,   0.2f,  -1.5f, 4.33f, 2.5f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectMove( CommonManager.ENEMY_NORMAL, -1.5f, 1f, 1.5f, 1f, 2.5f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWHMove( wall_prefab, -1.5f, 0f, 2f, 0.2f,   1.5f, 0f, 2.5f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWHMove( wall_prefab, -2.4f, 3f, 0.2f, 2f,  -2.4f, -3f, 2.5f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWHMove( wall_prefab, 2.4f, -3f, 0.2f, 2f,   2.4f, 3f, 2.5f );
				break;
			case 62:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, -0f, -3f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectMove( CommonManager.ENEMY_NORMAL, -2f, 3f, 2f,   3f, 2.5f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWHMove( wall_prefab, -2f, 3.9f, 1f, 0.2f,  2f, 3.9f, 2.5f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWHMove( wall_prefab, -2f, 2.1f, 1f, 0.2f,  2f, 2.1f, 2.5f );
				break;
			case 63:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, 1.9f, -3.8f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, -1.9f, 3.8f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWHMove( wall_prefab,0f, 4.33f, 2.95f, 0.2f,   0f, -4.33f, 1f );
				break;
			case 64:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, 0f, -3.8f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, 0f, 3.8f );
				// The field is filled with 0.2 × 0.2 squares in staggered rows, pegs the shot can
				// hit, with tall walls at x ±2.4 and a floor at y −4.33. Stage 88 uses a similar
				// staggered grid without the outer walls.
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWH( wall_prefab, -1f,  1.5f, 0.2f, 0.2f, 0f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWH( wall_prefab,  1f,  1.5f, 0.2f, 0.2f, 0f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWH( wall_prefab, -2f,  0.5f, 0.2f, 0.2f, 0f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWH( wall_prefab,  0f,  0.5f, 0.2f, 0.2f, 0f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWH( wall_prefab,  2f,  0.5f, 0.2f, 0.2f, 0f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWH( wall_prefab, -1f, -0.5f, 0.2f, 0.2f, 0f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWH( wall_prefab,  1f, -0.5f, 0.2f, 0.2f, 0f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWH( wall_prefab,  0f, -1.5f, 0.2f, 0.2f, 0f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWH( wall_prefab, -2.4f,  0.1f, 0.2f, 8.66f, 0f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWH( wall_prefab,  0f,  -4.33f, 5f, 0.2f, 0f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWH( wall_prefab,  2.4f,  0.1f, 0.2f, 8.66f, 0f );
				break;
			case 65:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, 0f, -3.8f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_SMALL, 0f,  3.5f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_SMALL, 0.5f,  2f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_SMALL, -0.5f, 2f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_SMALL, 0.5f,  1f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_SMALL, -0.5f, 1f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_SMALL, 0.5f,  0f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_SMALL, -0.5f, 0f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_SMALL, 0.5f,  -1f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_SMALL, -0.5f,-1f );
				break;
			case 66:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, 1.2f, -3f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, -1.2f, -3f );
				player_script.SetWarp1( SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectMove( CommonManager.WARP,2f, 2f, -2f, 2f, 2f ) );
				player_script.SetWarp2( SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectMove( CommonManager.WARP,2f, -0.5f, -2f, -0.5f, 2f ) );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWH( wall_prefab, 0f, 4f, 4f, 0.2f, 0f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWH( wall_prefab, 0f, 0f, 4f, 0.2f, 0f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWH( wall_prefab, 0f, -2.5f, 0.2f, 3.2f, 0f );
				break;
			case 67:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, 0f, -3f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, -0.5f, 2f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, 0.5f, 2f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWH( wall_prefab, -2.4f,  2.5f,0.2f,3.46f,0f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWH( wall_prefab,  2.4f,  2.5f,0.2f,3.46f,0f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWH( wall_prefab, 0f,  4.33f,5f,0.2f,0f );
				break;
			case 68:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, -0f, -3.8f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectMove( CommonManager.ENEMY_NORMAL, -1.5f, 3.8f, 1.5f, 3.8f, 2f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, 0f, 0f );
				// The eight small squares form the ring around (0, 0). Each second pair is the
				// next square's first position going clockwise: (−1, 1) moves to (0, 1), (0, 1) to
				// (1, 1), and so on, so the ring shifts by one place.
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWHMove( wall_prefab, -1f,  1f, 0.2f, 0.2f,   0f,  1f, 1f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWHMove( wall_prefab,  0f,  1f, 0.2f, 0.2f,   1f,  1f, 1f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWHMove( wall_prefab,  1f,  1f, 0.2f, 0.2f,   1f,  0f, 1f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWHMove( wall_prefab, -1f,  0f, 0.2f, 0.2f,  -1f,  1f, 1f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWHMove( wall_prefab,  1f,  0f, 0.2f, 0.2f,   1f, -1f, 1f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWHMove( wall_prefab, -1f, -1f, 0.2f, 0.2f,  -1f,  0f, 1f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWHMove( wall_prefab,  0f, -1f, 0.2f, 0.2f,  -1f, -1f, 1f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWHMove( wall_prefab,  1f, -1f, 0.2f, 0.2f,   0f, -1f, 1f );
				break;
			case 69:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, 0f, -3f );
				// Six small enemies in a downward triangle. Stage 86 adds three more above it, at
				// (±0.4, 2.8) and (0, 3.4), and stage 92 adds a row of four at y 2.8.
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_SMALL, -0.8f, 2.2f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_SMALL, 0f, 2.2f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_SMALL, 0.8f, 2.2f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_SMALL, -0.4f, 1.6f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_SMALL, 0.4f, 1.6f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_SMALL, 0f,  1f );
				break;
			case 70:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, 0f, -3.8f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, 0f, 4.2f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWHRotate( wall_prefab, 0f, 0.2f, 0.2f, 7.2f, 1f, false );
				break;
			case 71:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, 0f, -2f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectMove( CommonManager.ENEMY_LARGE, -1.8f, 2f, -1f, 2f, 3f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectMove( CommonManager.ENEMY_LARGE, 1.8f, 2f, 1f, 2f, 3f );
				break;
			case 72:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, 0f, 0f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectMove( CommonManager.ENEMY_NORMAL, 2f, 3f, 2f, -3f, 2f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectMove( CommonManager.ENEMY_NORMAL, -2f, -3f, -2f, 3f, 2f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWH( wall_prefab, 0f, -4.33f, 3.5f, 0.2f, 0f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWH( wall_prefab, -0f, 4.33f, 3.5f, 0.2f, 0f );
				break;
			case 73:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, 0f, -3f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, -2f, 3f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, 2f, 3f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectMove( CommonManager.ENEMY_NORMAL, -2f, 1.5f, 2f, 1.5f, 2.5f );
				break;
			case 74:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, -1f, -3f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, 1f, 3f );
				player_script.SetWarp1( SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.WARP, -1f, 3f ) );
				player_script.SetWarp2( SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.WARP, 1f, -3f ) );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWH( wall_prefab, 0f, 3f, 0.2f, 2f, 0f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWH( wall_prefab, 0f, -3f, 0.2f, 2f, 0f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWHMove( wall_prefab, -1.5f, 0f,3f,0.2f, 1.5f, 0f,2f );
				break;
			case 75:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, 0f, -3f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, -1f, 0f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, 1f, 1.5f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, -1f, 3f );
				break;
			case 76:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, 0f, -3.5f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_SMALL, 0.4f, 3f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_SMALL, -0.4f, 3f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_SMALL, 0.4f, 2f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_SMALL, -0.4f, 2f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_SMALL, 0.4f, 1f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_SMALL, -0.4f, 1f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_SMALL, 0.4f, 0f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_SMALL, -0.4f, 0f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWH( wall_prefab, -2.4f, 0f, 0.2f, 8.86f, 0f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWH( wall_prefab, 2.4f, 0f, 0.2f,   8.86f, 0f );
				break;
			case 77:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, 0f, -3f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_LARGE, -1.9f, 2f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL,   0f, 2f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_SMALL,   1.9f, 2f );
				break;
			case 78:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, 0f, -2.5f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_SMALL, 0f,   2.5f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_SMALL, -1.5f,2.5f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_SMALL, 1.5f, 2.5f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWHMove( wall_prefab, -2.4f, -3.5f,0.2f,2f, -2.4f, 2.5f, 2f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWHMove( wall_prefab, 2.4f, -3.5f,0.2f,2f,2.4f, 2.5f, 2f );
				break;
			case 79:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, 0f, -3f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, -1f, 2f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, 1f,  2f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWH( wall_prefab, -2.4f, 2f,  0.2f,2.5f, 0f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWH( wall_prefab, -2.4f, -2f, 0.2f,2.5f, 0f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWH( wall_prefab, -1f,  -4.33f,1f,0.2f, 0f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWH( wall_prefab, 1f,   -4.33f,1f,0.2f, 0f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWH( wall_prefab, 2.4f,  2f,   0.2f,2.5f, 0f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWH( wall_prefab, 2.4f, -2f,   0.2f,2.5f, 0f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWH( wall_prefab, -1f,  4.33f, 1f, 0.2f, 0f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWH( wall_prefab, 1f,    4.33f, 1f, 0.2f, 0f );
				break;
			case 80:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, 0f, -3.5f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_SMALL, 0.4f, 3f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_SMALL, -0.4f, 3f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_SMALL, 1f, 2f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, 0f, 2f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_SMALL, -1f, 2f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_SMALL, 0.4f, 1f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_SMALL, -0.4f, 1f );
				break;
			case 81:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, 0f, -3f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, 0f, 3f );
				player_script.SetWarp1( SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.WARP, -2f,  0f ) );
				player_script.SetWarp2( SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.WARP,  2f,  0f ) );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWHRotate( wall_prefab, -1f,  1.5f, 0.2f, 1f, 1.5f, false );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWHRotate( wall_prefab, 1f,  -1.5f, 0.2f, 1f, 1.5f, false );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWHRotate( wall_prefab, 0f,   0f, 0.2f, 1f, 1.5f, false );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWHRotate( wall_prefab, -1f, -1.5f, 0.2f, 1f, 1.5f, false );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWHRotate( wall_prefab, 1f,  1.5f, 0.2f, 1f, 1.5f, false );
				break;
			case 82:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, 0f, 0f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectMove( CommonManager.ENEMY_NORMAL, -1.8f, 2.5f, -1.8f, -2.5f, 2.5f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectMove( CommonManager.ENEMY_NORMAL, 1.8f, -2.5f, 1.8f, 2.5f, 2.5f );
				player_script.SetWarp1( SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectMove( CommonManager.WARP, 1.8f,2.5f, -1.8f, 2.5f ,2.5f) );
				player_script.SetWarp2( SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectMove( CommonManager.WARP,-1.8f,-2.5f, 1.8f, -2.5f,2.5f) );
				break;
			case 83:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, -0f, -3.8f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWHMove( wall_prefab, -2.5f, -0.1f, 0.2f, 6.5f,   2.5f, -0.25f, 2.5f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_LARGE, 0f,  3.8f );
				break;
			case 84:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, 0f, -2f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, 0f, 2f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, -2f, 0f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, 2f, 0f );
				break;
			case 85:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, 0f, -1.5f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_SMALL, -1f, 1.5f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_SMALL, -0f, 1.5f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_SMALL,  1f, 1.5f );
				player_script.SetWarp1( SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectMove( CommonManager.WARP, -2f, -3f, -2f, 3f,3f ) );
				player_script.SetWarp2( SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectMove( CommonManager.WARP,  2f, -3f,  2f, 3f,3f ) );
				break;
			case 86:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, 0f, -3f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_SMALL, -0.8f, 2.2f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_SMALL, 0f,    2.2f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_SMALL, 0.8f,  2.2f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_SMALL, -0.4f, 1.6f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_SMALL, 0.4f,  1.6f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_SMALL, 0f,    1f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_SMALL, -0.4f, 2.8f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_SMALL, 0.4f,  2.8f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_SMALL, 0f,    3.4f );
				break;
			case 87:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, 0f, -3.8f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, -1.8f,0.5f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL,  0f  ,0.5f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL,  1.8f,0.5f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWHRotate( wall_prefab,  0f, 2.5f, 3f,0.2f,2f, false );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWHRotate( wall_prefab,  0f,-1.5f, 3f,0.2f,2f, false );
				break;
			case 88:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, 0f, -3.8f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, 0f, 3.8f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWH( wall_prefab, -1f,2f, 0.2f, 0.2f, 0f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWH( wall_prefab, 1f, 2f, 0.2f, 0.2f, 0f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWH( wall_prefab, -2f,1f, 0.2f, 0.2f, 0f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWH( wall_prefab, 0f,1f,  0.2f, 0.2f, 0f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWH( wall_prefab, 2f, 1f, 0.2f, 0.2f, 0f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWH( wall_prefab, -1f,0f, 0.2f, 0.2f, 0f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWH( wall_prefab, 1f, 0f, 0.2f, 0.2f, 0f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWH( wall_prefab,-2f,-1f, 0.2f, 0.2f, 0f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWH( wall_prefab, 0f,-1f, 0.2f, 0.2f, 0f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWH( wall_prefab, 2f,-1f, 0.2f, 0.2f, 0f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWH( wall_prefab, -1f,-2f, 0.2f, 0.2f, 0f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWH( wall_prefab, 1f, -2f, 0.2f, 0.2f, 0f );
				break;
			case 89:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, 0f, -3.8f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, -1.2f, 3.8f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL,  1.2f, 3.8f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_LARGE,  0f, 0f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWHRotate( wall_prefab, -1.8f,1.5f, 0.2f, 2f, 2f, false);
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWHRotate( wall_prefab,  1.8f,1.5f, 0.2f, 2f, 2f, true );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWHRotate( wall_prefab, -1.8f,-1.5f, 0.2f, 2f, 2f, false);
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWHRotate( wall_prefab, 1.8f,-1.5f, 0.2f, 2f, 2f, true );
				break;
			case 90:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, 0f, -3f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWHMove( wall_prefab, -1.9f, 4.33f, 0.8f, 0.2f, -1.9f,  2.7f, 2f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWHMove( wall_prefab, 1.9f,  4.33f, 0.8f, 0.2f,  1.9f,  2.7f, 2f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, 0f, -2f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWH( wall_prefab, -2.4f, 0.1f, 0.2f, 8.66f, 0f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWH( wall_prefab,  0f, -4.33f, 5f, 0.2f, 0f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWH( wall_prefab,  2.4f, 0.1f, 0.2f, 8.66f, 0f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWH( wall_prefab,  0f,  4.33f, 3f, 0.2f, 0f );
				break;
			case 91:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, 0f, -3.5f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, 0f, 3.5f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWHRotate( wall_prefab, 0f,  1.5f, 3f,0.2f,3f,false );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWHRotate( wall_prefab,  2f,-0.5f, 3f,0.2f,3f,false );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWHRotate( wall_prefab, -2f,-2.4f, 3f,0.2f,3f,false );
				break;
			case 92:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, 0f, -3f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_SMALL, -0.8f, 2.2f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_SMALL, 0f,    2.2f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_SMALL, 0.8f,  2.2f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_SMALL, -0.4f, 1.6f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_SMALL, 0.4f,  1.6f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_SMALL, 0f,    1f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_SMALL, -1.2f, 2.8f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_SMALL, -0.4f, 2.8f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_SMALL, 0.4f,  2.8f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_SMALL, 1.2f,  2.8f );
				break;
			case 93:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, 0f, -3f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectMove( CommonManager.ENEMY_NORMAL, -2f, 2f, -2f, -2f, 2.5f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectMove( CommonManager.ENEMY_NORMAL, 0f, -1.5f, 0f, 2.5f, 2.5f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectMove( CommonManager.ENEMY_NORMAL, 2f, 2f, 2f, -2f, 2.5f );
				break;
			case 94:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, 0f, -3f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, 1f, -1.5f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, -1f, 0f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, 1f, 1.5f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, -1f, 3f );
				break;
			case 95:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, 0f, -3f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, -1.5f, 2f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, -0.5f, 2f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, 0.5f, 2f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, 1.5f, 2f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWH( wall_prefab, -2.4f, 2.5f, 0.2f, 3.46f, 0f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWH( wall_prefab, 2.4f, 2.5f,  0.2f, 3.46f, 0f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWH( wall_prefab, 0f, 4.33f, 5f, 0.2f, 0f );
				break;
			case 96:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, -1.5f, -2f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_SMALL, -1.5f, 1f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_SMALL, -0.5f, 1f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_SMALL, 0.5f, 1f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_SMALL, 1.5f, 1f );
				player_script.SetWarp1( SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectMove( CommonManager.WARP, -2f, 3f, 2f, 3f, 3f ) );
				player_script.SetWarp2( SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectMove( CommonManager.WARP,  -2f, -3f, 2f, -3f, 3f ) );
				break;
			case 97:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, 0f, -3f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, 1f, 3f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, -1f, 3f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, 1f, 1f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, -1f, 1f );
				break;
			case 98:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, 0f, -3f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectMove( CommonManager.ENEMY_NORMAL, -1.8f, 3f, 1.8f, 3f, 3f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectMove( CommonManager.ENEMY_NORMAL, 1.8f,2f, -1.8f, 2f, 3f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWH( wall_prefab, -2.4f, 0f, 0.2f, 7.4f, 0f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWH( wall_prefab, 0f, -4.33f, 3.5f, 0.2f, 0f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWH( wall_prefab,  2.4f, 0f, 0.2f, 7.4f, 0f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWH( wall_prefab, -0f, 4.33f, 3.5f, 0.2f, 0f );
				break;
			case 99:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, 0f, 0f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_LARGE, 0f, 1.5f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_LARGE, 1.5f, 0f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_LARGE, 0f, -1.5f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_LARGE, -1.5f, 0f );
				break;
			// The highest numbered layout. It combines three enemy sizes, two wall bars sliding up
			// the sides and two moving warps along the top and bottom.
			case 100:
				SingletonMonoBehaviour<CommonManager>.Instance.SetXY( player_object, 0f, -3f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_SMALL, -1.5f, 3f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_SMALL, 0f, 3f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_SMALL, 1.5f, 3f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_LARGE, -1f, -0.5f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_LARGE, 1f, -0.5f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, -1.5f, 1.5f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, 0f, 1.5f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObject( CommonManager.ENEMY_NORMAL, 1.5f, 1.5f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWHMove( wall_prefab, -2.4f, -3f, 0.2f, 1f, -2.4f, 3f, 2f );
				SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWHMove( wall_prefab,  2.4f, -3f, 0.2f, 1f ,2.4f, 3f, 2f );
				player_script.SetWarp1( SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectMove( CommonManager.WARP, -2f, 3.8f, 2f, 3.8f, 2f ) );
				player_script.SetWarp2( SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectMove( CommonManager.WARP,  2f, -3.8f, -2f, -3.8f, 2f ) );
				break;
			default:
				break;
		}

		// When CommonManager's lock number equals this level, the lock walls are rebuilt without
		// effects. A retry after OnLockOk therefore keeps the walls, until Clear sets the lock
		// number back to 0.
		if( SingletonMonoBehaviour<CommonManager>.Instance.getLockNo() == level ){
			CreateWallPlayer( false );
		}

		// StartCoroutine runs CreateEnemyList up to its first yield and returns, so the list is
		// filled next frame. TYPE_PLAY is set afterwards, making the stage playable from the next
		// Update.
		StartCoroutine( CreateEnemyList() );
		type = eGameType.TYPE_PLAY;
	}

	public void CreateWallPlayer( bool effect = false )
	{
		// A thin wrapper so callers can leave out `effect`. OnLockOk passes true, for thunder
		// sounds and spacing, and SetStage passes false.
		StartCoroutine( CreateWallPlayerCoroutine( effect ) );
	}

	IEnumerator CreateWallPlayerCoroutine( bool effect )
	{
		// Builds the four lock walls in this order: left (x −2.4, height 8.86), top (y 4.33, width
		// 4.6), right (x 2.4) and bottom (y −4.33). Each gets a thunder effect at its position.
		// With `effect`, a sound and a 0.4s pause follow each of the first three, about 1.2s in
		// all. Without it, all four appear in one frame and only the final sound plays.
		GameObject ins = SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWH( wall_player_prefab, -2.4f, 0f, 0.2f, 8.86f, 0f );
		SingletonMonoBehaviour<CommonManager>.Instance.GetPrefab( "Prefab/effect_thunder", ins.transform.localPosition, 2f );
		if( effect ){
			SingletonMonoBehaviour<SoundManager>.Instance.PlaySE( SoundManager.TYPE_SE_THUNDER );
			yield return new WaitForSeconds( 0.4f );
		}
		ins = SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWH( wall_player_prefab, 0f, 4.33f, 4.6f, 0.2f, 0f );
		SingletonMonoBehaviour<CommonManager>.Instance.GetPrefab( "Prefab/effect_thunder", ins.transform.localPosition, 2f );
		if( effect ){
			SingletonMonoBehaviour<SoundManager>.Instance.PlaySE( SoundManager.TYPE_SE_THUNDER );
			yield return new WaitForSeconds( 0.4f );
		}
		ins = SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWH( wall_player_prefab, 2.4f, 0f, 0.2f, 8.86f, 0f );
		SingletonMonoBehaviour<CommonManager>.Instance.GetPrefab( "Prefab/effect_thunder", ins.transform.localPosition, 2f );
		if( effect ){
			SingletonMonoBehaviour<SoundManager>.Instance.PlaySE( SoundManager.TYPE_SE_THUNDER );
			yield return new WaitForSeconds( 0.4f );
		}
		ins = SingletonMonoBehaviour<CommonManager>.Instance.CreateObjectWH( wall_player_prefab, 0f, -4.33f, 4.6f, 0.2f, 0f );
		SingletonMonoBehaviour<CommonManager>.Instance.GetPrefab( "Prefab/effect_thunder", ins.transform.localPosition, 2f );
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE( SoundManager.TYPE_SE_THUNDER );
	}

	IEnumerator CreateEnemyList()
	{
		// Waits one frame so the Destroy calls made in ClearObject have taken effect. A tag search
		// at once would also return the previous stage's enemies.
		yield return null;
		GameObject[]	list = GameObject.FindGameObjectsWithTag("Enemy");
		enemy_list.Clear();
		// The array is copied into the list because EnemyOut later removes entries one by one with
		// RemoveAt.
		for( int a = 0; a < list.Length; a++ ){
			enemy_list.Add( list[a] );
		}
		Debug.Log( "enemy_count=" + enemy_list.Count );
		// If any enemy has a score of 5 or more, the rare sound plays once. The break stops it
		// from repeating for each such enemy.
		for( int a = 0; a < enemy_list.Count; a++ ){
			if( enemy_list[a].GetComponent<Enemy>().getScore() >= 5 ){
				Debug.Log("i=" + a);
				SingletonMonoBehaviour<SoundManager>.Instance.PlaySE( SoundManager.TYPE_SE_RARE );
				break;
			}
		}
	}

	// リトライボタンが押されたとき
	public void OnRetry()
	{
		// Retries the same stage. Taps are ignored while IsButton(0.5f) reports true or a gacha is
		// running. Every button except Retry shrinks here, because MoveRetry animates Retry
		// itself. The overlays slide off to the left, walls and stars shrink, and the dialogs are
		// pushed up, before SetStage runs 0.4s later.
		if( SingletonMonoBehaviour<CommonManager>.Instance.IsButton( 0.5f ) ){
			return;
		}
		if( SingletonMonoBehaviour<CommonManager>.Instance.IsGacha() ){
			return;
		}

		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE( SoundManager.TYPE_SE_RETRY );
		
		SingletonMonoBehaviour<CommonManager>.Instance.ScaleDown( button_title, 0.2f , 0 );
		SingletonMonoBehaviour<CommonManager>.Instance.ScaleDown( button_review, 0.2f , 0 );
		SingletonMonoBehaviour<CommonManager>.Instance.ScaleDown( button_twitter, 0.2f , 0 );
		SingletonMonoBehaviour<CommonManager>.Instance.ScaleDown( button_gacha, 0.2f , 0 );
		SingletonMonoBehaviour<CommonManager>.Instance.ScaleDown( button_twitter_plus, 0.2f , 0 );
		SingletonMonoBehaviour<CommonManager>.Instance.ScaleDown( button_movie, 0.2f , 0 );
		SingletonMonoBehaviour<CommonManager>.Instance.ScaleDown( button_lock, 0.2f , 0 );
		SingletonMonoBehaviour<CommonManager>.Instance.ScaleDown( button_next, 0.2f , 0 );
		// The miss, result and clear overlays slide out to x −1920. Miss and Clear bring them in
		// from +1920, so they always leave on the side opposite to where they came in.
		SingletonMonoBehaviour<CommonManager>.Instance.MoveToX( image_miss, -1920, 0.5f );
		SingletonMonoBehaviour<CommonManager>.Instance.MoveToX( image_result, -1920, 0.5f  );
		SingletonMonoBehaviour<CommonManager>.Instance.MoveToX( text_clear, -1920, 0.5f );
		SingletonMonoBehaviour<CommonManager>.Instance.MoveToX( image_clear, -1920, 0.5f  );
		// Walls and stars shrink now, during the 0.4s wait in MoveRetry. ClearObject destroys them
		// when SetStage runs.
		ScaleDownObject();
		StartCoroutine( MoveRetry() );
		// The lock, stage-bonus and review panels move up off screen, so one left open is cleared
		// away as the stage restarts.
		SingletonMonoBehaviour<CommonManager>.Instance.MoveToY( image_lock, 1920, 0.3f ) ;
		SingletonMonoBehaviour<CommonManager>.Instance.MoveToY( image_stage_bonus, 1920, 0.3f ) ;
		SingletonMonoBehaviour<CommonManager>.Instance.MoveToY( image_review, 1920, 0.3f );
	}

	// ネクストボタンが押されたとき
	public void OnNext()
	{
		// Works like OnRetry, but goes to the next stage. Here Retry shrinks and Next is animated
		// by MoveNext. The miss overlay and lock panel are left alone, because only Clear shows
		// the Next button.
		if( SingletonMonoBehaviour<CommonManager>.Instance.IsButton( 0.5f ) ){
			return;
		}
		if( SingletonMonoBehaviour<CommonManager>.Instance.IsGacha() ){
			return;
		}

		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE( SoundManager.TYPE_SE_RETRY );
		
		SingletonMonoBehaviour<CommonManager>.Instance.ScaleDown( button_title, 0.2f , 0 );
		SingletonMonoBehaviour<CommonManager>.Instance.ScaleDown( button_review, 0.2f , 0 );
		SingletonMonoBehaviour<CommonManager>.Instance.ScaleDown( button_twitter, 0.2f , 0 );
		SingletonMonoBehaviour<CommonManager>.Instance.ScaleDown( button_gacha, 0.2f , 0 );
		SingletonMonoBehaviour<CommonManager>.Instance.ScaleDown( button_twitter_plus, 0.2f , 0 );
		SingletonMonoBehaviour<CommonManager>.Instance.ScaleDown( button_movie, 0.2f , 0 );
		SingletonMonoBehaviour<CommonManager>.Instance.ScaleDown( button_lock, 0.2f , 0 );
		SingletonMonoBehaviour<CommonManager>.Instance.ScaleDown( button_retry, 0.2f , 0 );
		SingletonMonoBehaviour<CommonManager>.Instance.MoveToX( image_result, -1920, 0.5f  );
		SingletonMonoBehaviour<CommonManager>.Instance.MoveToX( text_clear, -1920, 0.5f );
		SingletonMonoBehaviour<CommonManager>.Instance.MoveToX( image_clear, -1920, 0.5f  );
		ScaleDownObject();
		StartCoroutine( MoveNext() );
		SingletonMonoBehaviour<CommonManager>.Instance.MoveToY( image_stage_bonus, 1920, 0.3f ) ;
		SingletonMonoBehaviour<CommonManager>.Instance.MoveToY( image_review, 1920, 0.3f );
	}


	public void OnRetry2()
	{
		// Unlike OnRetry, this reloads the whole "play" scene through FadeManager, so Awake and
		// Init run again. It has a longer 1s IsButton guard.
		if( SingletonMonoBehaviour<CommonManager>.Instance.IsButton( 1f ) ){
			return;
		}

		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE( SoundManager.TYPE_SE_BACK );
		SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel( "play", 0.1f );
	}


	public void OnStage()
	{
		// Leaves for the "stage" scene after a short fade. There is no gacha check, unlike Retry
		// and Next.
		if( SingletonMonoBehaviour<CommonManager>.Instance.IsButton( 0.2f ) ){
			return;
		}

		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE( SoundManager.TYPE_SE_BACK );
		SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel( "stage", 0.2f );
	}

	public void OnLock()
	{
		// Fills in and opens the lock dialog. The first lock is shown as free. After that the
		// price is LOCK_BASE + level × LOCK_COIN, for example 200 + 30 × 10 = 500G at level 30.
		if( SingletonMonoBehaviour<CommonManager>.Instance.IsButton( 0.2f ) ){
			return;
		}

		if( is_lock == 0 ){
			text_lock_coin.text = "コイン：初回無料！";
		}else{
			text_lock_coin.text = "コイン：" + ( LOCK_BASE + ( level * LOCK_COIN )).ToString() + "G";
		}
		// With the flag at 1 and too little gold, such as 450G against 500G, the OK button is
		// hidden and Cancel is centred at x 0. Otherwise OK is shown and Cancel moves to x −200
		// beside it. OnLockOk depends on this hiding, since it does not check the balance itself.
		if( is_lock == 1 && gold < ( LOCK_BASE + ( level * LOCK_COIN )) ){
			SingletonMonoBehaviour<CommonManager>.Instance.SetX( button_lock_cancel, 0f );
			button_lock_ok.SetActive( false );
		}else{
			SingletonMonoBehaviour<CommonManager>.Instance.SetX( button_lock_cancel, -200f );
			button_lock_ok.SetActive( true );
		}

		// Any running tween is stopped before the panel drops to y 0. The lock button is hidden so
		// the dialog cannot be opened again while it is up.
		iTween.Stop( image_lock );
		SingletonMonoBehaviour<CommonManager>.Instance.MoveToY( image_lock, 0f, 0.3f ) ;
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE( SoundManager.TYPE_SE_FON );
		button_lock.SetActive( false );
	}

	public void OnLockOk()
	{
		// The free first use only stores LOCK = 1, so every later lock costs gold. A paid lock
		// calls AddGold with a negative amount, no delay and no reload, so the field is reduced
		// and stored at once, and the floating text reads, for example, "-350G".
		if( is_lock == 0 ){
			is_lock = 1;
			SingletonMonoBehaviour<DataBaseManager>.Instance.setDB( "LOCK", 1, "Etc" );
		}else{
			AddGold( -( LOCK_BASE + ( level * LOCK_COIN )), 0f, false );
		}
		SingletonMonoBehaviour<CommonManager>.Instance.MoveToY( image_lock, 1920, 0.5f ) ;
		// The banner is hidden and the walls are built with effects. setLockNo(level) then makes
		// SetStage rebuild them on retries of this level.
		SingletonMonoBehaviour<AdmobManager>.Instance.HideBannerAd();
		CreateWallPlayer( true );
		SingletonMonoBehaviour<CommonManager>.Instance.setLockNo( level );
	}

	public void OnLockCancel()
	{
		// Plays the back sound and slides the dialog up. The lock button stays hidden from OnLock,
		// so the lock cannot be reopened until the next miss, when Bonus shows the button again.
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE( SoundManager.TYPE_SE_BACK );
		SingletonMonoBehaviour<CommonManager>.Instance.MoveToY( image_lock, 1920, 0.5f ) ;
		// The dialog opens over the miss or clear screen without changing the state, so Cancel
		// leaves that screen as it was; Retry or Next start play again.
	}

	public void OnStageBonus()
	{
		// Pays the tenth-stage bonus shown by Clear. It recounts the cleared stages, and since the
		// count has not changed since Clear, the amount matches the one displayed: at 20 cleared
		// stages it pays 200 + 2000 / 10 = 400G.
		if( SingletonMonoBehaviour<CommonManager>.Instance.IsButton( 0.2f ) ){
			return;
		}
		if( SingletonMonoBehaviour<CommonManager>.Instance.IsGacha() ){
			return;
		}

		Vector2		pos = text_stage_bonus_gold.transform.position;
		SingletonMonoBehaviour<CommonManager>.Instance.GetPrefab( "Prefab/effect_gold", pos, 3f );

		int	count = SingletonMonoBehaviour<DataBaseManager>.Instance.getStageClearCount();
		// count × 100 is always a multiple of 10, so the integer division loses nothing with the
		// current constants.
		int	plus = BONUS_BASE + ( ( count * BONUS_COIN ) / LOCK_COIN );
		SingletonMonoBehaviour<TextManager>.Instance.setText( pos, "+" + plus + "G", 80, Color.yellow, 1f, false, TextManager.eTextType.TYPE_UP );

		// Ten coin sounds are queued 0.1s apart, from 0 to 0.9s.
		for( int a = 0; a < 10; a++ ){
			SingletonMonoBehaviour<SoundManager>.Instance.PlaySE( SoundManager.TYPE_SE_GOLD, 0.1f*a );
		}
		// With db set to true, AddGold rereads the stored balance, adds to it and stores it again
		// at once.
		AddGold( plus, 0f, true );
		
		// The panel is hidden by scaling. It pops to 1.1 and then shrinks to 0, and it stays
		// active until SetStage deactivates it.
		SingletonMonoBehaviour<CommonManager>.Instance.ScaleTo( image_stage_bonus, 1.1f, 0.1f, 0f, false );
		SingletonMonoBehaviour<CommonManager>.Instance.ScaleTo( image_stage_bonus, 0f, 0.3f, 0.1f, false );

		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE( SoundManager.TYPE_SE_GET );
	}

	public void OnTitle()
	{
		if( SingletonMonoBehaviour<CommonManager>.Instance.IsButton( 0.2f ) ){
			return;
		}

		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE( SoundManager.TYPE_SE_BACK );
		SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel( "title", 0.2f );
	}

	public void OnReview()
	{
		// Opens the review prompt through CommonManager. The answers come back through the three
		// OnReview handlers below.
		if( SingletonMonoBehaviour<CommonManager>.Instance.IsButton( 0.2f ) ){
			return;
		}
		SingletonMonoBehaviour<CommonManager>.Instance.Review();
	}

	public void OnReviewOk()
	{
		// Each of the three review answers calls InputOk. Clear is paused on WaitInputOk while its
		// review panel is shown. This answer also pays 800G, with a reload from the store and an
		// immediate save.
		SingletonMonoBehaviour<CommonManager>.Instance.InputOk();
		AddGold( 800, 0f, true );
		SingletonMonoBehaviour<CommonManager>.Instance.GetPrefab( "Prefab/effect_gold", Vector2.zero, 3f );
		SingletonMonoBehaviour<TextManager>.Instance.setText( Vector2.zero, "+800G", 80, Color.yellow, 1f, false, TextManager.eTextType.TYPE_UP );
		for( int a = 0; a < 10; a++ ){
			SingletonMonoBehaviour<SoundManager>.Instance.PlaySE( SoundManager.TYPE_SE_GOLD, 0.1f*a );
		}

		SingletonMonoBehaviour<CommonManager>.Instance.Review();
	}

	public void OnReviewNG()
	{
		// Storing Review = 1 makes Clear's "Review" == 0 test fail, so the review panel is never
		// offered again.
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE( SoundManager.TYPE_SE_BACK );
		SingletonMonoBehaviour<CommonManager>.Instance.InputOk();
		SingletonMonoBehaviour<DataBaseManager>.Instance.setDB( "Review", 1, "Etc" );
	}

	public void OnReviewLater()
	{
		// Only resumes Clear. "Review" stays 0, so a later clear may show the panel again.
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE( SoundManager.TYPE_SE_BACK );
		SingletonMonoBehaviour<CommonManager>.Instance.InputOk();
	}

	public void OnTwitter()
	{
		// Shares the stage result. Only TYPE_CLEAR gets the clear message; any other state,
		// including play in progress, sends the miss message with the level.
		if( SingletonMonoBehaviour<CommonManager>.Instance.IsButton( 0.2f ) ){
			return;
		}

		if( type == eGameType.TYPE_CLEAR ){
			SingletonMonoBehaviour<CommonManager>.Instance.Twitter( CommonManager.eTwitterType.TYPE_CLEAR, level );
		}else{
			SingletonMonoBehaviour<CommonManager>.Instance.Twitter( CommonManager.eTwitterType.TYPE_MISS, level );
		}
	}

	public void OnTwitterPlus()
	{
		// Shares the game and pays the share bonus in the same call, right after Twitter()
		// returns. The amount is 90G, or 120G when getSelLevel() is 2.
		if( SingletonMonoBehaviour<CommonManager>.Instance.IsButton( 0.2f ) ){
			return;
		}
		if( SingletonMonoBehaviour<CommonManager>.Instance.IsGacha() ){
			return;
		}

		SingletonMonoBehaviour<CommonManager>.Instance.Twitter( CommonManager.eTwitterType.TYPE_TWITTER, 0 );
		SingletonMonoBehaviour<CommonManager>.Instance.GetPrefab( "Prefab/effect_gold", button_twitter_plus.transform.position, 3f );

		int	add_coin = TWITTER_COIN;
		if( SingletonMonoBehaviour<CommonManager>.Instance.getSelLevel() == 2 ){
			add_coin = TWITTER_COIN_LEVEL;
		}
		SingletonMonoBehaviour<TextManager>.Instance.setText( text_twitter_plus.transform.position, "+" + add_coin.ToString() + "G", 80, Color.yellow, 1f, false, TextManager.eTextType.TYPE_UP );

		// Hiding the button limits the payout to once per time Bonus shows it.
		button_twitter_plus.SetActive( false );
		for( int a = 0; a < 6; a++ ){
			SingletonMonoBehaviour<SoundManager>.Instance.PlaySE( SoundManager.TYPE_SE_GOLD, 0.1f*a );
		}
		AddGold( add_coin, 0f, true );

		return;
	}

	public void OnMovie()
	{
		// Only starts the video. The gold is paid later, in MovieRewardCallback, when the video
		// reports that it has closed.
		if( SingletonMonoBehaviour<CommonManager>.Instance.IsButton( 0.2f ) ){
			return;
		}
		if( SingletonMonoBehaviour<CommonManager>.Instance.IsGacha() ){
			return;
		}

		adfuri.playMovieReward();
		return;
	}

	private void MovieRewardCallback( System.Collections.ArrayList vars )
	{
		// vars[0] holds the status as an int, and vars[1] and vars[2] hold network strings. Only
		// CLOSE_FINISHED changes game state. The other known statuses break and reach the log
		// line, while an unknown status returns before it.
		int status           = (int)vars[0];
		string ad_network    = (string)vars[1];
		string ad_network_id = (string)vars[2];
		switch (status) {
		case (int)AdfurikunMovieRewardUtility.ADF_MovieStatus.PREPARE_SUCCESS://動画の準備が完了
			break;
		case (int)AdfurikunMovieRewardUtility.ADF_MovieStatus.PREPARE_FAILURE://動画の準備が失敗
			break;
		case (int)AdfurikunMovieRewardUtility.ADF_MovieStatus.CLOSE_FINISHED://動画再生が完了
			// The button is hidden before the payment, so a second tap cannot start another reward
			// while the coin effects play.
			button_movie.SetActive(false);
			SingletonMonoBehaviour<CommonManager>.Instance.GetPrefab( "Prefab/effect_gold", button_movie.transform.position, 3f );

			int	add_coin = MOVIE_COIN;
			if( SingletonMonoBehaviour<CommonManager>.Instance.getSelLevel() == 2 ){
				add_coin = MOVIE_COIN_LEVEL;
			}
			SingletonMonoBehaviour<TextManager>.Instance.setText( text_movie.transform.position, "+" + add_coin.ToString() + "G", 80, Color.yellow, 1f, false, TextManager.eTextType.TYPE_UP );
			for( int a = 0; a < 10; a++ ){
				SingletonMonoBehaviour<SoundManager>.Instance.PlaySE( SoundManager.TYPE_SE_GOLD, 0.1f*a );
			}
			AddGold( add_coin, 0f, true );
			break;
		case (int)AdfurikunMovieRewardUtility.ADF_MovieStatus.REWARD_NOTIFICATION://リワード通知
			break;
		case (int)AdfurikunMovieRewardUtility.ADF_MovieStatus.MOVIE_EVENT://動画内でのアクション通知
			break;
		default:
			return;
		}
		
		Debug.Log("MovieRewardCallback");
	}

	public void OnGacha()
	{
		// Starts gacha 0 in CommonManager. While it runs, the IsGacha checks in the other handlers
		// and in the debug tap turn those inputs into no-ops.
		if( SingletonMonoBehaviour<CommonManager>.Instance.IsButton( 0.5f ) ){
			return;
		}
		if( SingletonMonoBehaviour<CommonManager>.Instance.IsGacha() ){
			return;
		}

		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE( SoundManager.TYPE_SE_BUTTON );
		SingletonMonoBehaviour<CommonManager>.Instance.ScaleButton( button_gacha );
		SingletonMonoBehaviour<CommonManager>.Instance.Gacha( 0 );
	}

	IEnumerator MoveRetry()
	{
		// Retry pops, then shrinks, 0.2s each. SetStage then runs at 0.4s and deactivates the
		// overlays whose 0.5s slides started in OnRetry.
		SingletonMonoBehaviour<CommonManager>.Instance.ScaleButton( button_retry );
		yield return new WaitForSeconds( 0.2f );
		SingletonMonoBehaviour<CommonManager>.Instance.ScaleDown( button_retry, 0.2f , 0 );
		yield return new WaitForSeconds( 0.2f );

		SetStage();
	}

	IEnumerator MoveNext()
	{
		// Same timing as MoveRetry. `level` is increased before SetStage, so the saved "Stage"
		// moves forward too. No upper bound is checked here; Clear simply does not show Next on
		// the last stage.
		SingletonMonoBehaviour<CommonManager>.Instance.ScaleButton( button_next );
		yield return new WaitForSeconds( 0.2f );
		SingletonMonoBehaviour<CommonManager>.Instance.ScaleDown( button_next, 0.2f , 0 );
		yield return new WaitForSeconds( 0.2f );
		level++;

		SetStage();
	}

	bool CheckEnemy()
	{
		// Returns false as soon as one enemy is still moving and IsCollision is true. It returns
		// true when every enemy is stopped or not colliding, and also when the list is empty.
		// Update uses it together with the player's IsStop.
		for( int a = 0; a < enemy_list.Count; a++){
			if( !SingletonMonoBehaviour<CommonManager>.Instance.IsStop( enemy_list[a] ) && enemy_list[a].GetComponent<Enemy>().IsCollision() ){
				return false;
			}
		}

		return true;
	}

	private void ClearObject()
	{
		// Enemies are removed through the tracked list. Warps, walls and stars are found by tag,
		// because the layouts do not keep references to them.
		for( int a = 0; a < enemy_list.Count; a++ ){
			Destroy( enemy_list[a] );
		}
		enemy_list.Clear();

		GameObject[]	list = GameObject.FindGameObjectsWithTag("Warp");
		for( int a = 0; a < list.Length; a++ ){
			Destroy( list[a] );
		}

		list = GameObject.FindGameObjectsWithTag("Wall");
		for( int a = 0; a < list.Length; a++ ){
			Destroy( list[a] );
		}

		list = GameObject.FindGameObjectsWithTag("Star");
		for( int a = 0; a < list.Length; a++ ){
			Destroy( list[a] );
		}
	}

	private void ScaleDownObject()
	{
		// Shrinks walls and stars over 0.2s before SetStage destroys them. Enemies are not
		// included, and they are simply destroyed.
		GameObject[]	list = GameObject.FindGameObjectsWithTag("Wall");
		for( int a = 0; a < list.Length; a++ ){
			SingletonMonoBehaviour<CommonManager>.Instance.ScaleDown( list[a], 0.2f , 0 );
		}

		list = GameObject.FindGameObjectsWithTag("Star");
		for( int a = 0; a < list.Length; a++ ){
			SingletonMonoBehaviour<CommonManager>.Instance.ScaleDown( list[a], 0.2f , 0 );
		}
	}

	bool CheckClear()
	{
		// Searches by tag instead of using enemy_list, so it counts every active object tagged
		// Enemy in the scene.
		GameObject[]	list = GameObject.FindGameObjectsWithTag("Enemy");
		if( list.Length == 0 ){
			return true;
		}
		return false;
	}

	private void Bonus()
	{
		// Offers the lock only when this level is not already locked and CommonManager reports a
		// miss. Miss calls setMiss(level) before Bonus so that this check can see it.
		if( SingletonMonoBehaviour<CommonManager>.Instance.getLockNo() != level ){
			// ロック解除ボタン表示
			if( SingletonMonoBehaviour<CommonManager>.Instance.getMiss() ){
				button_lock.SetActive( true );
				iTween.Stop( button_lock );
				button_lock.transform.localScale = Vector2.one;
				SingletonMonoBehaviour<CommonManager>.Instance.ScaleLoop( button_lock, 1.1f );
				SingletonMonoBehaviour<CommonManager>.Instance.MoveFromToX( button_lock, -800, -350, 0.5f , 0 );
			}
		}

		// The value passed to GetRandom is 6 after a miss and 3 after a clear. Both Miss and Clear
		// set `type` before calling Bonus, and that order is what picks the value here.
		int		max = 6;
		if( type == eGameType.TYPE_CLEAR ){
			max = 3;
		}
		if( SingletonMonoBehaviour<CommonManager>.Instance.GetRandom( 1, max ) ){
			// The second draw chooses which of the two paid offers appears, the share button or
			// the video button, so at most one is shown per result.
			if( SingletonMonoBehaviour<CommonManager>.Instance.GetRandom( 1, 3 ) ){
				button_twitter_plus.SetActive( true );
				if( SingletonMonoBehaviour<CommonManager>.Instance.getSelLevel() == 2 ){
					text_twitter_plus.text = "+" + TWITTER_COIN_LEVEL + "G";
				}else{
					text_twitter_plus.text = "+" + TWITTER_COIN + "G";
				}
				// The tween is stopped and the scale reset to 1, because OnRetry and OnNext shrank
				// this button to 0 the last time.
				iTween.Stop( button_twitter_plus );
				button_twitter_plus.transform.localScale = Vector2.one;
				SingletonMonoBehaviour<CommonManager>.Instance.RotateLoop( button_twitter_plus, false );
				SingletonMonoBehaviour<CommonManager>.Instance.MoveFromToX( button_twitter_plus, 800, 350, 0.5f , 0 );
			}else{
				button_movie.SetActive( true );
				if( SingletonMonoBehaviour<CommonManager>.Instance.getSelLevel() == 2 ){
					text_movie.text = "+" + MOVIE_COIN_LEVEL + "G";
				}else{
					text_movie.text = "+" + MOVIE_COIN + "G";
				}
				iTween.Stop( button_movie );
				button_movie.transform.localScale = Vector2.one;
				SingletonMonoBehaviour<CommonManager>.Instance.RotateLoop( button_movie, false );
				SingletonMonoBehaviour<CommonManager>.Instance.MoveFromToX( button_movie, 800, 350, 0.5f , 0 );
			}
			SingletonMonoBehaviour<CommonManager>.Instance.IsButton( 0.5f );
		}
	}

	IEnumerator Miss()
	{
		// Records the miss and sets TYPE_MISS before the first yield. StartCoroutine runs that
		// part at once, so Update leaves the TYPE_MOVE branch and does not start Miss again on the
		// next frame.
		SingletonMonoBehaviour<CommonManager>.Instance.setMiss( level );
		type = eGameType.TYPE_MISS;
		player_script.Miss();

		Bonus();

		image_miss.SetActive( true );
		SingletonMonoBehaviour<CommonManager>.Instance.MoveFromToX( image_miss, 1920, 0, 0.5f , 0 );

		// The title, review, share and gacha buttons scale in one after another, 0.1s apart.
		SingletonMonoBehaviour<CommonManager>.Instance.ScaleTo( button_title, 1, 0.4f , 0.2f );
		SingletonMonoBehaviour<CommonManager>.Instance.ScaleTo( button_review, 1, 0.4f , 0.3f );
		SingletonMonoBehaviour<CommonManager>.Instance.ScaleTo( button_twitter, 1, 0.4f , 0.4f );
		SingletonMonoBehaviour<CommonManager>.Instance.ScaleTo( button_gacha, 1, 0.4f , 0.5f );

		yield return new WaitForSeconds( 0.5f );

		// Retry is put back at x 0, because on a normal clear it slides to x −220. On a miss it is
		// the only way forward.
		SingletonMonoBehaviour<CommonManager>.Instance.SetX( button_retry, 0 );
		SingletonMonoBehaviour<CommonManager>.Instance.ScaleTo( button_retry, 1, 0.4f , 0 );
		// play_count is increased before the schedule is checked. With a cycle of 24, count 24 or
		// 48 shows the AdmobManager interstitial, count 12 or 36 the ImobileManager one, and any
		// other count such as 35 shows none.
		SingletonMonoBehaviour<CommonManager>.Instance.play_count++;
		SingletonMonoBehaviour<DataBaseManager>.Instance.setDB( "Gold", gold, "Etc" );
		if( (SingletonMonoBehaviour<CommonManager>.Instance.play_count%24) == 0 ){
			SingletonMonoBehaviour<AdmobManager>.Instance.ShowInterstitialAd();
		}else if( ((SingletonMonoBehaviour<CommonManager>.Instance.play_count+AD_TIMING)%24) == 0 ){
			SingletonMonoBehaviour<ImobileManager>.Instance.ShowInterstitial();
		}
		SingletonMonoBehaviour<AdmobManager>.Instance.ShowBannerAd();
		SingletonMonoBehaviour<DataBaseManager>.Instance.setDB( "Gold", gold, "Etc" );
	}

	IEnumerator Clear( float time = 0 )
	{
		// TYPE_CLEAR is set before the optional wait, so Update stops checking at once. Update
		// calls Clear with no argument, so `time` is 0 there and there is no wait.
		type = eGameType.TYPE_CLEAR;
		if( time != 0 ){
			yield return new WaitForSeconds( time );
		}

		image_stage.sprite = Resources.Load<Sprite>( "Image/takakukei01_33" );
		StartCoroutine( Star() );

		// Bonus runs while the lock number still holds this level, and only then is the number
		// reset to 0. As a result the next SetStage does not rebuild the lock walls.
		Bonus();
		SingletonMonoBehaviour<CommonManager>.Instance.setLockNo( 0 );

		image_result.SetActive( true );
		SingletonMonoBehaviour<CommonManager>.Instance.MoveFromToX( image_result, 1920, 0, 0.5f , 0 );

		bool	is_bonus = false;
		// The first-clear test is read before FirstClear marks the stage. FirstClear runs up to
		// its first yield at once, so setStageClear has already happened when getStageClearCount
		// is read, and the count includes this stage: the 10th new stage gives count 10, a bonus
		// of 300G.
		if( !SingletonMonoBehaviour<DataBaseManager>.Instance.getStageClear( level ) ){
			image_result_bonus.GetComponent<Image>().sprite = Resources.Load<Sprite>( "Image/item_shop_coin5" );
			text_result_bonus.text = "初回\n　クリア！";
			StartCoroutine( FirstClear( true ) );
			int	count = SingletonMonoBehaviour<DataBaseManager>.Instance.getStageClearCount();
			if( (count % 10) == 0 ){
				is_bonus = true;
				image_stage_bonus.SetActive( true );
				text_stage_bonus_gold.text = "+" + ( BONUS_BASE + ( ( count * BONUS_COIN ) / LOCK_COIN ) ).ToString() + "G";
				// The final-count label is used when the count equals STAGE_MAX. Other multiples
				// of 10 get the plain label.
				if( count == CommonManager.STAGE_MAX ){
					text_stage_bonus.text = "☆全" + count.ToString() + "ステージ☆";
				}else{
					text_stage_bonus.text = "☆" + count.ToString() + "ステージ☆";
				}
				iTween.Stop( image_stage_bonus );
				// The panel is placed at y 0 and grows in from scale 3 to 1. The gold itself is
				// paid only when OnStageBonus is pressed.
				SingletonMonoBehaviour<CommonManager>.Instance.SetY( image_stage_bonus, 0 );
				SingletonMonoBehaviour<CommonManager>.Instance.ScaleFromTo( image_stage_bonus, 3f, 1f, 0.3f, 0f, false );
				SingletonMonoBehaviour<SoundManager>.Instance.PlaySE( SoundManager.TYPE_SE_FON );
			}
		}else{
			image_result_bonus.GetComponent<Image>().sprite = Resources.Load<Sprite>( "Image/item_shop_coin3" );
			text_result_bonus.text = "クリア！";
			StartCoroutine( FirstClear( false ) );
		}

		image_clear.SetActive( true );
		image_clear_chara.GetComponent<Image>().sprite = SingletonMonoBehaviour<CommonManager>.Instance.GetSprite( SingletonMonoBehaviour<CommonManager>.Instance.getNo() );

		// The clear badge appears where the player stopped, moves to (0, 170) in 0.4s, and the
		// player piece is hidden.
		SingletonMonoBehaviour<CommonManager>.Instance.ScaleFromTo( image_clear, 0.3f, 1f, 0.4f, 0.0f , false );
		image_clear.transform.position = player_object.transform.position;
		SingletonMonoBehaviour<CommonManager>.Instance.MoveToXY( image_clear, 0, 170, 0.4f  );

		player_object.SetActive( false );

		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE( SoundManager.TYPE_SE_CLEAR );

		SingletonMonoBehaviour<CommonManager>.Instance.ScaleTo( button_title, 1, 0.4f , 0.2f );
		SingletonMonoBehaviour<CommonManager>.Instance.ScaleTo( button_review, 1, 0.4f , 0.3f );
		SingletonMonoBehaviour<CommonManager>.Instance.ScaleTo( button_twitter, 1, 0.4f , 0.4f );
		SingletonMonoBehaviour<CommonManager>.Instance.ScaleTo( button_gacha, 1, 0.4f , 0.5f );

		text_clear.SetActive( true );
		iTween.Stop( text_clear );
		SingletonMonoBehaviour<CommonManager>.Instance.SetX( text_clear, 0 );
		// The clear text spins to −720° while shrinking from scale 7 to 1, both in 0.5s with
		// easeOutExpo.
		iTween.RotateTo( text_clear, iTween.Hash( "z", -720, "time", 0.5f, "isLocal", true, "EaseType", iTween.EaseType.easeOutExpo ) );
		text_clear.transform.localScale = new Vector2( 7f, 7f );
		iTween.ScaleTo( text_clear, iTween.Hash( "x", 1.0f, "y", 1.0f, "time", 0.5f, "isLocal", true, "EaseType", iTween.EaseType.easeOutExpo ) );

		yield return new WaitForSeconds( 0.5f );

		// On the last stage only Retry appears, centred. Otherwise Retry and Next slide in from
		// the sides to x −220 and x 220.
		if( level == CommonManager.STAGE_MAX ){
			SingletonMonoBehaviour<CommonManager>.Instance.SetX( button_retry, 0 );
			SingletonMonoBehaviour<CommonManager>.Instance.ScaleTo( button_retry, 1 , 0.4f , 0 );
		}else{
			button_retry.transform.localScale = Vector2.one;
			button_next.transform.localScale = Vector2.one;
			SingletonMonoBehaviour<CommonManager>.Instance.MoveFromToX( button_retry, -800, -220, 0.2f , 0.1f );
			SingletonMonoBehaviour<CommonManager>.Instance.MoveFromToX( button_next, 800, 220, 0.2f , 0.1f );
		}
		SingletonMonoBehaviour<CommonManager>.Instance.play_count++;
		// The review panel is offered only from level 20, when the random draw passes, when no
		// stage bonus is on screen and while "Review" is 0. Every other branch checks the
		// interstitial schedule instead, so the review panel and an interstitial never appear on
		// the same clear.
		if( level >= 20 ){
			if( SingletonMonoBehaviour<CommonManager>.Instance.GetRandom( 1, 6 ) ){
				if( is_bonus == false ){
					if( SingletonMonoBehaviour<DataBaseManager>.Instance.getDB( "Review", "Etc" ) == 0 ){

						image_review.SetActive( true );
						SingletonMonoBehaviour<CommonManager>.Instance.MoveToY( image_review, 0, 0.5f ) ;
						SingletonMonoBehaviour<CommonManager>.Instance.RotateLoop( GameObject.Find( "ImageShiro" ), false );
						SingletonMonoBehaviour<CommonManager>.Instance.RotateLoop( GameObject.Find( "ImageKuro" ), true );
						SingletonMonoBehaviour<CommonManager>.Instance.ScaleLoop( GameObject.Find( "TextReview" ), 1.1f );

						// The coroutine stops here until a review answer calls InputOk. Only after
						// that do the banner and the saves below run.
						yield return StartCoroutine( SingletonMonoBehaviour<CommonManager>.Instance.WaitInputOk() );

						SingletonMonoBehaviour<CommonManager>.Instance.MoveToY( image_review, 1920, 0.5f );
					}else{
						if( (SingletonMonoBehaviour<CommonManager>.Instance.play_count%24) == 0 ){
							SingletonMonoBehaviour<AdmobManager>.Instance.ShowInterstitialAd();
						}else if( ((SingletonMonoBehaviour<CommonManager>.Instance.play_count+AD_TIMING)%24) == 0 ){
							SingletonMonoBehaviour<ImobileManager>.Instance.ShowInterstitial();
						}
					}
				}else{
					if( (SingletonMonoBehaviour<CommonManager>.Instance.play_count%24) == 0 ){
						SingletonMonoBehaviour<AdmobManager>.Instance.ShowInterstitialAd();
					}else if( ((SingletonMonoBehaviour<CommonManager>.Instance.play_count+AD_TIMING)%24) == 0 ){
						SingletonMonoBehaviour<ImobileManager>.Instance.ShowInterstitial();
					}
				}
			}else{
				if( (SingletonMonoBehaviour<CommonManager>.Instance.play_count%24) == 0 ){
					SingletonMonoBehaviour<AdmobManager>.Instance.ShowInterstitialAd();
				}else if( ((SingletonMonoBehaviour<CommonManager>.Instance.play_count+AD_TIMING)%24) == 0 ){
					SingletonMonoBehaviour<ImobileManager>.Instance.ShowInterstitial();
				}
			}
		}else{
			if( (SingletonMonoBehaviour<CommonManager>.Instance.play_count%24) == 0 ){
				SingletonMonoBehaviour<AdmobManager>.Instance.ShowInterstitialAd();
			}else if( ((SingletonMonoBehaviour<CommonManager>.Instance.play_count+AD_TIMING)%24) == 0 ){
				SingletonMonoBehaviour<ImobileManager>.Instance.ShowInterstitial();
			}
		}
		SingletonMonoBehaviour<AdmobManager>.Instance.ShowBannerAd();

		// "Stage" is saved again, and after 0.4s the in-memory gold, including the delayed
		// EnemyOut gains, is stored.
		SingletonMonoBehaviour<DataBaseManager>.Instance.setDB( "Stage", level, "Etc" );
		yield return new WaitForSeconds( 0.4f );
		SingletonMonoBehaviour<DataBaseManager>.Instance.setDB( "Gold", gold, "Etc" );
	}

	IEnumerator FirstClear( bool first )
	{
		// Shows the clear badge, then marks the stage as cleared before the first yield, which
		// Clear relies on for its count. After 0.8s it pays 100G with five coin sounds on a first
		// clear, or 10G with one sound otherwise. The AddGold call has no delay, so the total is
		// saved at once.
		image_result_bonus.SetActive( true );
		text_result_bonus.gameObject.SetActive( true );
		SingletonMonoBehaviour<CommonManager>.Instance.ScaleLoop( text_result_bonus.gameObject, 1.1f );

		SingletonMonoBehaviour<DataBaseManager>.Instance.setStageClear( level );
		int		plus = 10;
		int		sound_count = 1;
		if( first ){
			plus = BONUS_COIN;
			sound_count = 5;
		}
		
		yield return new WaitForSeconds( 0.8f );
		AddGold( plus, 0f );
		for( int a = 0; a < sound_count; a++ ){
			SingletonMonoBehaviour<SoundManager>.Instance.PlaySE( SoundManager.TYPE_SE_GOLD, 0.1f*a );
		}
		SingletonMonoBehaviour<CommonManager>.Instance.GetPrefab( "Prefab/effect_gold", image_result_bonus.transform.position, 3f );
		SingletonMonoBehaviour<TextManager>.Instance.setText( image_result_bonus.transform.position, "+" + plus + "G", 80, Color.yellow, 1f, false, TextManager.eTextType.TYPE_UP );
		image_result_bonus.SetActive( false );
	}

	IEnumerator Star()
	{
		// Three stars are dropped at (−300, 650), (0, 700) and (300, 650). Each is followed after
		// 0.2s by a camera shake and a sound, and then a 0.1s pause, 0.9s in all. They are
		// parented with worldPositionStays set to false, so these positions are canvas-local
		// units.
		GameObject	star = SingletonMonoBehaviour<CommonManager>.Instance.GetPrefab( "Prefab/effect_star", Vector2.zero, 0f );
		star.transform.SetParent( canvas.transform, false );
		star.transform.localPosition = new Vector2( -300f,650f );
		yield return new WaitForSeconds( 0.2f );
		SingletonMonoBehaviour<CommonManager>.Instance.Shake( Camera.main.gameObject, 0.1f, 0.1f );
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE( SoundManager.TYPE_SE_STAR );
		yield return new WaitForSeconds( 0.1f );

		star = SingletonMonoBehaviour<CommonManager>.Instance.GetPrefab( "Prefab/effect_star", Vector2.zero, 0f );
		star.transform.SetParent( canvas.transform, false );
		star.transform.localPosition = new Vector2( 0f,700f );
		yield return new WaitForSeconds( 0.2f );
		SingletonMonoBehaviour<CommonManager>.Instance.Shake( Camera.main.gameObject, 0.1f, 0.1f );
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE( SoundManager.TYPE_SE_STAR );
		yield return new WaitForSeconds( 0.1f );

		star = SingletonMonoBehaviour<CommonManager>.Instance.GetPrefab( "Prefab/effect_star", Vector2.zero, 0f );
		star.transform.SetParent( canvas.transform, false );
		star.transform.localPosition = new Vector2( 300f,650f );
		yield return new WaitForSeconds( 0.2f );
		SingletonMonoBehaviour<CommonManager>.Instance.Shake( Camera.main.gameObject, 0.1f, 0.1f );
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE( SoundManager.TYPE_SE_STAR );
		yield return new WaitForSeconds( 0.1f );
	}
	

	void AddGold( int score, float time, bool db = false )
	{
		// Starts the coroutine and returns at once, so callers do not wait for the change. `time`
		// delays it, and `db` makes it start from the stored balance instead of the field.
		StartCoroutine( AddGoldCoroutine( score, time, db ) );
	}
		
	IEnumerator AddGoldCoroutine( int score, float time, bool db )
	{
		yield return new WaitForSeconds( time );
		// The coin sound plays only for gains. A lock payment is silent here.
		if( score > 0 ){
			SingletonMonoBehaviour<SoundManager>.Instance.PlaySE( SoundManager.TYPE_SE_GOLD );
		}
		// With db set, the field is replaced by the stored balance before adding, so gains that
		// reached the store elsewhere are included. Otherwise only the field changes.
		if( db == true ){
			gold = SingletonMonoBehaviour<DataBaseManager>.Instance.getDB( "Gold", "Etc" );
			gold += score;
		}else{
			gold += score;
		}
		// Only undelayed calls save. EnemyOut's 0.5s gains stay in memory until Miss or Clear
		// stores `gold`.
		if( time == 0 ){
			SingletonMonoBehaviour<DataBaseManager>.Instance.setDB( "Gold", gold, "Etc" );
		}
		// Gains get a "+" sign; negative amounts already carry a "-". So 5 shows "+5G" and −350
		// shows "-350G".
		SingletonMonoBehaviour<TextManager>.Instance.setText( image_gold.transform.position, ( score < 0 ? "" : "+" ) + score.ToString() + "G", 50, Color.yellow, 1f, false, TextManager.eTextType.TYPE_SCALEUP );
		text_gold.text = gold.ToString() + "G";
		SingletonMonoBehaviour<CommonManager>.Instance.ScaleButton( image_gold );
		SingletonMonoBehaviour<CommonManager>.Instance.ScaleButton( text_gold.gameObject );
	}

	void EnemyOut( bool all = false )
	{
		// The loop runs backwards, so RemoveAt does not shift the entries still to be visited.
		// Because && binds tighter than ||, all = true handles every entry without the null and
		// IsOut tests.
		for( int a = enemy_list.Count-1; a >= 0 ; a-- ){
			if( all || enemy_list[a] != null && SingletonMonoBehaviour<CommonManager>.Instance.IsOut( enemy_list[a] ) ){
				SingletonMonoBehaviour<SoundManager>.Instance.PlaySE( SoundManager.TYPE_SE_OUT );
				if( all ){
					SingletonMonoBehaviour<CommonManager>.Instance.GetPrefab( "Prefab/effect_thunder", enemy_list[a].transform.position, 1.5f );
				}
				SingletonMonoBehaviour<CommonManager>.Instance.GetPrefab( "Prefab/effect_out", enemy_list[a].transform.position, 1.5f );
				int	score = enemy_list[a].GetComponent<Enemy>().getScore();
				GameObject	coin = null;
				// The coin effect depends on the score: 1 or 5 uses coin1, 2 or 10 uses coin2, and
				// 3 or 15 uses coin3. Any other score shows no coin but still pays its value.
				switch( score ){
					case 1:
					case 5:
						coin = SingletonMonoBehaviour<CommonManager>.Instance.GetPrefab( "Prefab/effect_coin1", enemy_list[a].transform.position, 0.8f );
						SingletonMonoBehaviour<CommonManager>.Instance.ScaleFromTo( coin, 0f, 0.5f, 0.2f, 0f, false );
						SingletonMonoBehaviour<CommonManager>.Instance.MoveToXY( coin, 0f, 4.7f, 0.3f, 0.4f );
						break;
					case 2:
					case 10:
						Debug.Log( "position=" + enemy_list[a].transform.position );
						coin = SingletonMonoBehaviour<CommonManager>.Instance.GetPrefab( "Prefab/effect_coin2", enemy_list[a].transform.position, 0.8f );
						SingletonMonoBehaviour<CommonManager>.Instance.ScaleFromTo( coin, 0f, 0.5f, 0.2f, 0f, false );
						SingletonMonoBehaviour<CommonManager>.Instance.MoveToXY( coin, 0f, 4.7f, 0.3f, 0.4f );
						break;
					case 3:
					case 15:
						coin = SingletonMonoBehaviour<CommonManager>.Instance.GetPrefab( "Prefab/effect_coin3", enemy_list[a].transform.position, 0.8f );
						SingletonMonoBehaviour<CommonManager>.Instance.ScaleFromTo( coin, 0f, 0.5f, 0.2f, 0f, false );
						SingletonMonoBehaviour<CommonManager>.Instance.MoveToXY( coin, 0f, 4.7f, 0.3f, 0.4f );
						break;
					default:
						break;
				}
				if( enemy_list[a].GetComponent<Enemy>().IsRare() ){
					SingletonMonoBehaviour<CommonManager>.Instance.GetPrefab( "Prefab/effect_gold", enemy_list[a].transform.position, 3f );
				}
				// The gold arrives 0.5s later and is not saved by AddGold itself.
				AddGold( score, 0.5f );
				// Removing the entry keeps CheckEnemy and later EnemyOut passes off this enemy.
				// CheckClear's tag search sees it gone only after the frame ends.
				Destroy( enemy_list[a] );
				enemy_list.RemoveAt( a );
			}
		}
	}

	void Update()
	{
		// Debug taps come before the state switch, so the same mouse-up in TYPE_PLAY also reaches
		// Shot below.
		if( SingletonMonoBehaviour<CommonManager>.Instance.IsDebug() ){
			if( Input.GetMouseButtonUp( 0 ) ){
				
				if( SingletonMonoBehaviour<CommonManager>.Instance.IsGacha() ){
					return;
				}
				
				// Input.mousePosition measures y from the bottom, so this band is 80–90% of the
				// way up the screen. For a height of 1920 it is y 1536 to 1728. Its right third
				// acts as Next, the middle third as Retry, and the left third goes back one stage
				// without the button animations.
				if( Input.mousePosition.y > Screen.height*4/5 ){
					if( Input.mousePosition.y < Screen.height*4.5/5 ){
						if( Input.mousePosition.x > Screen.width*2/3 ){
							OnNext();
						}else if( Input.mousePosition.x > Screen.width*1/3 ){
							OnRetry();
						}else{
							level--;
							SetStage();
						}
					}
				}
			}
		}
		
		switch( type ){
			case eGameType.TYPE_PLAY:
				// While the button is held, the player follows the pointer. On release, Shot
				// decides whether a shot happened, and only a true result moves to TYPE_MOVE.
				if( Input.GetMouseButton( 0 ) ){
					player_script.SetPosition( Input.mousePosition );
				}
				if( Input.GetMouseButtonUp( 0 ) ){
					if( player_script.Shot() ){
						type = eGameType.TYPE_MOVE;
					}
				}
				break;
				case eGameType.TYPE_MOVE:
					// Enemies that have left the field are paid and removed every frame while the
					// shot moves.
					EnemyOut();
					// A player leaving the field is a miss at once, with no stop check.
					if( SingletonMonoBehaviour<CommonManager>.Instance.IsOut( player_object ) ){
						StartCoroutine( Miss() );
					}else{
						// For example, after 1s of movement the first check runs. If the player
						// has stopped and CheckEnemy passes, the stage is a clear when no enemies
						// remain and a miss otherwise. If not, stop_time starts again from 0.
						stop_time += Time.deltaTime;
						if( stop_time >= stop_limit_time ){
							stop_time = 0f;
							if( SingletonMonoBehaviour<CommonManager>.Instance.IsStop( player_object ) && CheckEnemy() ){
								if( CheckClear() ){
									StartCoroutine( Clear() );
								}else{
									StartCoroutine( Miss() );
								}
							}
						}
					}
					// A click inside the world rectangle x −2.5..2.5, y −4.4..4.4, which encloses
					// the lock-wall lines at ±2.4 and ±4.33, calls the player's Scale while it is
					// moving. Clicks outside it are ignored.
					if( Input.GetMouseButtonDown( 0 ) ){
						Vector2	click = Camera.main.ScreenToWorldPoint(Input.mousePosition);
						if( ( -2.5f < click.x && click.x < 2.5f ) && ( -4.4f < click.y && click.y < 4.4f ) ){
							player_script.Scale();
						}
					}
				break;
		}
	}



}
