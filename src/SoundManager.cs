/*
 * Central audio player that other scripts reach through the singleton Instance. Start keeps one
 * manager alive across scene loads and loads clips from Resources into fixed-size arrays indexed
 * by the TYPE constants. It adds one looping BGM source, 32 SE sources and 16 voice sources to its
 * GameObject. Init then sets their volume and mute from stored settings. Each play call takes the
 * first source that is not playing, so sounds overlap up to the pool size and are dropped beyond
 * it.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// SoundManager（ここから音を鳴らす）
/// 
/// 使い方
/// 1.AudioSoundを用意し、引数に渡したいclip（TYPE）を入れて登録
/// 2.再生したい箇所で指定したAudioClipを、AudioSourceから再生
/// </summary>
public class SoundManager : SingletonMonoBehaviour<SoundManager> {
	// BGMは1つのみに固定
	AudioSource BGMsource;

	// SEなどは複数鳴るように、32
	AudioSource[] SEsources = new AudioSource[32];

	// ボイスは16個
	AudioSource[] VoiceSources = new AudioSource[16];

	// 数
	AudioClip[] BGM = new AudioClip[8];
	/// <summary>
	/// Clip slots are indexed by the TYPE constants. A constant must stay below the array length,
	/// or its assignment in Start throws IndexOutOfRangeException.
	/// </summary>
	AudioClip[] SE = new AudioClip[32];
	AudioClip[] Voice = new AudioClip[16];


	// 音量設定
	[System.Serializable]
	public class SoundVolume{
		public float BGM;
		public float Voice;
		public float SE;
		public bool Mute;

	};

	/// <summary>
	/// Serializable, so its fields appear in the inspector. Init overwrites BGM and SE but applies
	/// Voice and Mute as they stand.
	/// </summary>
	public SoundVolume volume = new SoundVolume();

	//
	// タイプ設定
	//
	public const int TYPE_BGM_PLAY	= 0;
	public const int TYPE_BGM_TITLE = 1;
	public const int TYPE_BGM_STAGE = 2;

	/// <summary>
	/// SE indices reuse the same numbers as BGM indices; only the method called decides which array
	/// is read.
	/// </summary>
	public const int TYPE_SE_ENEMY = 0;
	public const int TYPE_SE_WALL  = 1;
	public const int TYPE_SE_START = 2;
	public const int TYPE_SE_SHOT  = 3;
	public const int TYPE_SE_OUT   = 4;
	public const int TYPE_SE_STAGE = 5;
	public const int TYPE_SE_BACK  = 6;
	public const int TYPE_SE_CLEAR = 7;
	public const int TYPE_SE_OK    = 8;
	public const int TYPE_SE_MISS  = 9;
	public const int TYPE_SE_SCALE  = 10;
	public const int TYPE_SE_SLIDE  = 11;
	public const int TYPE_SE_RETRY = 12;		// ガチャ演出に使用
	public const int TYPE_SE_GOLD  = 13;
	public const int TYPE_SE_GET   = 14;		// ガチャ演出 NEW
	public const int TYPE_SE_GET_NEW  = 15;		// ガチャ演出 再登場
	public const int TYPE_SE_BUTTON  = 16;		// ボタン画像押下
	public const int TYPE_SE_STAR  = 17;		// 星1
	public const int TYPE_SE_RARE  = 19;		// 星3
	public const int TYPE_SE_FON  = 20;			// ブォン
	public const int TYPE_SE_GET_LEVELUP  = 21;	// ガチャ演出 LEVEL UP
	public const int TYPE_SE_WINDOW  = 22;
	public const int TYPE_SE_THUNDER  = 23;
	public const int TYPE_SE_WARP  = 24;
	public const int TYPE_SE_GACHA_PRE  = 25;

	// Use this for initialization
	void Start () {
		Debug.Log ("soundmanager");
		// A manager found later in another scene sees a different Instance and destroys this
		// component, so the first manager, kept by DontDestroyOnLoad, remains the only one.
		if (this != SingletonMonoBehaviour<SoundManager>.Instance) {
			Destroy (this);
			return;
		}

		// もし違うものに行ったとしても音楽は同じ（違うものだと破棄されてマズイ）
		DontDestroyOnLoad (gameObject);

		//
		// resourceの音源を登録
		// BGM
		BGM[TYPE_BGM_PLAY] = Resources.Load ("Sound/bgm_play") as AudioClip;
		BGM[TYPE_BGM_TITLE] = Resources.Load ("Sound/bgm_title") as AudioClip;
		BGM[TYPE_BGM_STAGE] = Resources.Load ("Sound/bgm_stage") as AudioClip;

		// SE
		SE[TYPE_SE_ENEMY] = Resources.Load ("Sound/se_enemy") as AudioClip;
		SE[TYPE_SE_WALL] = Resources.Load ("Sound/se_wall") as AudioClip;
		SE[TYPE_SE_START] = Resources.Load ("Sound/se_start") as AudioClip;
		SE[TYPE_SE_SHOT] = Resources.Load ("Sound/se_shot") as AudioClip;
		SE[TYPE_SE_OUT] = Resources.Load ("Sound/se_out") as AudioClip;
		SE[TYPE_SE_STAGE] = Resources.Load ("Sound/se_stage") as AudioClip;
		SE[TYPE_SE_BACK] = Resources.Load ("Sound/se_back") as AudioClip;
		SE[TYPE_SE_CLEAR] = Resources.Load ("Sound/se_clear") as AudioClip;
		SE[TYPE_SE_OK] = Resources.Load ("Sound/se_ok") as AudioClip;
		SE[TYPE_SE_MISS] = Resources.Load ("Sound/se_miss") as AudioClip;
		SE[TYPE_SE_SCALE] = Resources.Load ("Sound/se_scale") as AudioClip;
		SE[TYPE_SE_SLIDE] = Resources.Load ("Sound/se_slide") as AudioClip;

		// ガチャ演出に関するSE
		SE[TYPE_SE_RETRY] = Resources.Load ("Sound/se_retry") as AudioClip;
		SE[TYPE_SE_GOLD] = Resources.Load ("Sound/se_gold") as AudioClip;
		SE[TYPE_SE_GET] = Resources.Load ("Sound/se_get") as AudioClip;
		SE[TYPE_SE_GET_NEW] = Resources.Load ("Sound/se_get_new") as AudioClip;
		SE[TYPE_SE_BUTTON] = Resources.Load ("Sound/se_button") as AudioClip;
		SE[TYPE_SE_STAR] = Resources.Load ("Sound/se_star") as AudioClip;
		SE[TYPE_SE_RARE] = Resources.Load ("Sound/se_rare") as AudioClip;
		SE[TYPE_SE_FON] = Resources.Load ("Sound/se_fon") as AudioClip;
		SE[TYPE_SE_GET_LEVELUP] = Resources.Load ("Sound/se_get_levelup") as AudioClip;
		SE[TYPE_SE_WINDOW] = Resources.Load ("Sound/se_window") as AudioClip;
		SE[TYPE_SE_THUNDER] = Resources.Load ("Sound/se_thunder") as AudioClip;
		SE[TYPE_SE_WARP] = Resources.Load ("Sound/se_warp") as AudioClip;
		SE[TYPE_SE_GACHA_PRE] = Resources.Load ("Sound/se_gacha_pre") as AudioClip;

		// 一つの音源しか流さないのでaudioも1つ
		BGMsource = gameObject.AddComponent<AudioSource>();
		BGMsource.loop = true;            // BGMはループで流すので

		for (int i = 0; i < SEsources.Length; i++) {
			SEsources [i] = gameObject.AddComponent<AudioSource> ();
		}

		for (int i = 0; i < VoiceSources.Length; i++) {
			VoiceSources [i] = gameObject.AddComponent<AudioSource> ();
		}

		// Must run after the sources are created, because Init sets mute and volume on every
		// source.
		Init ();
	}

	public void Init(bool mute = false) {
		// 音量設定
		if (mute || SingletonMonoBehaviour<DataBaseManager>.Instance.getDB ("BGM", "Etc") == 0) {
			// Passing mute = true silences BGM and SE whatever is stored. Otherwise a stored value
			// of 0 for "BGM" or "SE" turns that channel off, and any other value gives 0.8 for BGM
			// and 1 for SE.
			volume.BGM = 0f;
		} else {
			volume.BGM = 0.8f;
		}

		// SE
		if (mute || SingletonMonoBehaviour<DataBaseManager>.Instance.getDB ("SE", "Etc") == 0) {
			volume.SE = 0f;
		} else {
			volume.SE = 1f;
		}

		// BGMのミュート
		BGMsource.mute = volume.Mute;

		// SEのミュート
		foreach (AudioSource SEsource in SEsources) {
			SEsource.mute = volume.Mute;
		}

		// ボイスのミュート
		foreach (AudioSource VoiceSource in VoiceSources) {
			VoiceSource.mute = volume.Mute;
		}

		// BGMの音量
		BGMsource.volume = volume.BGM;

		// SEの音量
		foreach (AudioSource SEsource in SEsources) {
			SEsource.volume = volume.SE;
		}

		// ボイスの音量
		foreach (AudioSource VoiceSource in VoiceSources) {
			// Init never assigns volume.Voice, so the voice sources use its serialized value.
			VoiceSource.volume = volume.Voice;
		}
	}

	public void PlayBGM(int index) {
		// Only the array bounds are checked, so indices 0 to 7 pass even where no clip was loaded.
		if (0 > index || BGM.Length <= index) {
			return;
		}

		// すでに同じの流れてたら
		if (BGMsource.clip == BGM[index]) {
			// Requesting the clip already assigned does not restart it. StopBGM clears the clip,
			// so the same index plays from the start afterwards.
			Debug.Log ("clip=" + BGMsource.clip + " index=" + index);
			return;
		}

		BGMsource.Stop ();
		BGMsource.clip = BGM[index];
		BGMsource.Play();
	}

	public void StopBGM() {
		BGMsource.Stop ();
		BGMsource.clip = null;
	}

	public void PlaySE(int index) {
		if (0 > index || SE.Length <= index) {
			return;
		}

		// The first idle source of the 32 takes the clip; when all are busy the request is
		// dropped.
		foreach (AudioSource source in SEsources) {
			// 音が鳴っていなかったら
			if (source.isPlaying == false) {
				source.clip = SE[index];
				source.Play();
				return;
			}
		}
		return;
	}

	public void PlaySE(int index, float time) 
	{
		StartCoroutine (PlaySECoroutine (index, time));
	}

	private IEnumerator PlaySECoroutine(int index, float time)
	{
		if (0 > index || SE.Length <= index) 
		{
			yield break;
		}

		// 指定時間経過後に再生
		if (time > 0.0f) 
		{
			// A time of zero or less skips the wait, so the sound starts within the StartCoroutine
			// call itself.
			yield return new WaitForSeconds (time);
		}

		// The idle source is chosen after the delay, so availability is judged at play time.
		foreach (AudioSource source in SEsources) {
			// 音が鳴っていなかったら
			if (source.isPlaying == false) {
				source.clip = SE[index];
				source.Play();
				yield break;
			}
		}
	}

	/// <summary>
	/// Stops only sources already playing; PlaySE coroutines still waiting on their delay will play
	/// later.
	/// </summary>
	public void StopSE() {
		foreach (AudioSource source in SEsources) {
			source.Stop ();
			source.clip = null;
		}
	}

	public void PlayVoice(int index, float time = 0.0f)
	{
		StartCoroutine (PlayVoiceCoroutine (index, time));
	}

	private IEnumerator PlayVoiceCoroutine(int index, float time)
	{
		if (0 > index || Voice.Length <= index) 
		{
			yield break;
		}

		// 指定時間経過後に再生
		if (time > 0.0f) 
		{
			yield return new WaitForSeconds (time);
		}

		// Same first-idle selection as for SE, over the 16 voice sources.
		foreach (AudioSource source in VoiceSources) {
			// 音が鳴っていなかったら
			if (source.isPlaying == false) {
				source.clip = Voice[index];
				source.Play();
				yield break;
			}
		}
	}

	public void StopVoice() {
		foreach (AudioSource source in VoiceSources) {
			source.Stop ();
			source.clip = null;
		}
	}

}
