// Example host: plays the engine's part for the scripts in src/. It registers the scenes and
// prefabs the scripts look up (blank placeholders for the missing art and sound), points
// persistentDataPath at a folder, loads the title and runs commands one line at a time.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
	static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;
	/// <summary>
	/// World units per canvas pixel: 1920 pixels span 9.6 units, so 0.005, and a child placed at y
	/// 900 sits 4.5 units above its canvas's origin.
	/// </summary>
	const float PixelsToUnits = 9.6f / 1920;
	/// <summary>
	/// True only while Assets runs, so objects built by Node, Image, Label and Press inside the
	/// Gacha prefab get the same second constructor argument that Prefab and Child pass as true.
	/// </summary>
	static bool building_assets;
	/// <summary>
	/// Layer numbers given to WallPlayer and the three enemy prefabs in Assets, whose collisions
	/// are then switched off against each other.
	/// </summary>
	const int PlayerWallLayer = 8, EnemyLayer = 9;

	/// <summary>
	/// SetParent with false keeps local values, so x and y end up relative to the parent, and under
	/// a Canvas they are pixels.
	/// </summary>
	static GameObject Node(string name, Transform parent, float x = 0, float y = 0)
	{
		GameObject go = new GameObject(name, building_assets, true);
		if (parent != null) go.transform.SetParent(parent, false);
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	static GameObject Image(string name, Transform parent, float x = 0, float y = 0)
	{
		GameObject go = Node(name, parent, x, y);
		go.AddComponent<Image>();
		return go;
	}

	static GameObject Label(string name, Transform parent, float x = 0, float y = 0)
	{
		GameObject go = Node(name, parent, x, y);
		go.AddComponent<Text>();
		return go;
	}

	/// <summary>
	/// The Button keeps a target object, a method name and an optional argument, and the tap
	/// command calls Press on it. The title's two OnGacha buttons differ only by argument, 0 or 1.
	/// </summary>
	static GameObject Press(string name, Transform parent, float x, float y, GameObject target, string method, object argument = null)
	{
		GameObject go = Image(name, parent, x, y);
		Button button = go.AddComponent<Button>();
		button.target = target;
		button.method = method;
		button.argument = argument;
		return go;
	}

	static void Box(GameObject go, float size, string tag)
	{
		go.AddComponent<BoxCollider2D>().size = new Vector2(size, size);
		go.tag = tag;
	}

	/// <summary>
	/// Scaling the canvas by PixelsToUnits lets every child use pixel coordinates while the camera
	/// works in world units.
	/// </summary>
	static Transform Canvas(string name, Transform parent = null)
	{
		GameObject go = Node(name, parent);
		go.AddComponent<Canvas>();
		go.transform.localScale = new Vector3(PixelsToUnits, PixelsToUnits, 1);
		return go.transform;
	}

	/// <summary>Camera, the canvas TextManager draws on, and the screen's script on its own object.</summary>
	static GameObject Scene<T>(string name) where T : MonoBehaviour, new()
	{
		// Tagged MainCamera so that Camera.main, which Screen and the tap command use to turn
		// world points into screen points, finds it.
		GameObject camera = Node("Main Camera", null);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		Canvas("TextCanvas");
		GameObject script = Node(name, null);
		script.AddComponent<T>();
		return script;
	}

	static void Title()
	{
		// The managers share one object. AdmobManager, FadeManager and PrefabPoolManager each
		// destroy their own component when they are not the singleton's Instance and keep the
		// first object across loads, so loading the title again leaves their new copies inert.
		GameObject manager = Node("Manager", null);
		manager.AddComponent<CommonManager>();
		manager.AddComponent<DataBaseManager>();
		manager.AddComponent<SoundManager>();
		manager.AddComponent<TextManager>();
		manager.AddComponent<ImobileManager>();
		manager.AddComponent<AdmobManager>();
		manager.AddComponent<FadeManager>();
		manager.AddComponent<PrefabPoolManager>();
		GameObject gui = Scene<TitleGUI>("TitleGUI");
		Transform canvas = Canvas("Canvas");
		Transform group = Node("GroupTitle", canvas).transform;
		Image("ImageTitle", group, 0, 600);
		Image("ImageLine", group, 0, 300);
		Image("ImageShiro", group, -300, 200);
		Image("ImageKuro", group, 300, 200);
		Box(Image("ImagePlayer", group, -250, 0), 200, "Player");
		Box(Image("ImageEnemy", group, 250, 0), 200, "Player");
		Press("ButtonStart", group, 0, -250, gui, "OnStartStart");
		Press("ButtonStage", group, -250, -450, gui, "OnStartStage");
		Press("ButtonChara", group, 250, -450, gui, "OnStartChara");
		Press("ButtonTutorial", group, -300, -650, gui, "OnTutorial");
		Press("ButtonGacha", group, 0, -650, gui, "OnGacha", 0);
		Press("ButtonGachaBonus", group, 300, -250, gui, "OnGacha", 1);
		Press("ButtonOption", group, 300, -650, gui, "OnOption");
		Press("ButtonTwitter", group, -400, -800, gui, "OnTwitter");
		// The option group starts 1200 pixels left of the title group, beyond half of the
		// 1080-pixel screen width.
		Transform option = Node("GroupOption", group, -1200, 0).transform;
		Press("ButtonSeOn", option, -150, 300, gui, "OnSe", 0);
		Press("ButtonSeOff", option, 150, 300, gui, "OnSe", 1);
		Press("ButtonBgmOn", option, -150, 100, gui, "OnBgm", 0);
		Press("ButtonBgmOff", option, 150, 100, gui, "OnBgm", 1);
		Press("ButtonFollow", option, -150, -100, gui, "OnFollow");
		Press("ButtonDeveloper", option, 150, -100, gui, "OnDeveloper");
		Press("ButtonReview", option, -150, -300, gui, "OnReview");
		Press("ButtonGame", option, 150, -300, gui, "OnGame");
		Press("ButtonTitle", option, 0, -500, gui, "OnTitle");
		// Black with alpha 0, so this image starts invisible.
		Image("ImageAlpha", canvas).GetComponent<Image>().color = new Color(0, 0, 0, 0);
	}

	/// <summary>Stage select and collection: a count, a scrolling grid of entries, Title and share buttons.</summary>
	static void ListScreen<T>(string name, int columns, float cell) where T : MonoBehaviour, new()
	{
		// columns and cell come from Start: 5 columns of 180 pixels for stages (900 wide) and 4 of
		// 250 for the collection (1000 wide), both inside the 1080-pixel width.
		GameObject gui = Scene<T>(name);
		Transform canvas = Canvas("Canvas");
		Label("TextComp", canvas, 0, 800);
		GameObject scroll = Node("ScrollView", canvas);
		scroll.AddComponent<ScrollRect>();
		GridLayoutGroup grid = Node("Content", scroll.transform, 0, 500).AddComponent<GridLayoutGroup>();
		grid.columns = columns;
		grid.cell = cell;
		Press("ButtonTitle", canvas, -300, 650, gui, "OnTitle");
		Press("ButtonTwitter", canvas, 300, 650, gui, "OnTwitter");
	}

	static void Tutorial()
	{
		GameObject gui = Scene<TutorialGUI>("TutorialGUI");
		Transform canvas = Canvas("Canvas");
		Image("ImageTap", canvas, 0, -300);
		Label("TextTutorial", canvas, 0, 600);
		Label("TextTap", canvas, 0, 450);
		Press("ButtonPlay", canvas, 0, -600, gui, "OnPlay");
		Label("TextPlay", Image("ImageResult", canvas, 0, 200).transform);
		Press("ButtonRetry", canvas, -300, -800, gui, "OnRetry");
		Press("ButtonTitle", canvas, 300, -800, gui, "OnTitle");
	}

	static void Play()
	{
		GameObject gui = Scene<PlayGUI>("PlayGUI");
		// Given its own root object, outside the canvas, and only in the play scene.
		Node("AdfurikunMovieRewardUtility", null).AddComponent<AdfurikunMovieRewardUtility>();
		Transform canvas = Canvas("Canvas");
		Label("TextStage", canvas, -400, 900);
		Image("ImageStage", canvas, -450, 900);
		Label("TextCutIn", canvas, 1200, 0);
		Image("ImageGold", canvas, 300, 900);
		Label("TextGold", canvas, 400, 900);
		Image("ImageResult", canvas, 0, 300);
		Image("ImageMiss", canvas, 0, 300);
		Label("TextClear", canvas, 0, 500);
		Image("ImageClearChara", Image("ImageClear", canvas, 0, 170).transform);
		Image("ImageResultBonus", canvas, 0, 100);
		Label("TextResultBonus", canvas, 0, 100);
		Press("ButtonRetry", canvas, -220, -300, gui, "OnRetry");
		Press("ButtonNext", canvas, 220, -300, gui, "OnNext");
		Press("ButtonTitle", canvas, -300, -500, gui, "OnTitle");
		Press("ButtonStage", canvas, 300, -700, gui, "OnStage");
		Press("ButtonRetry2", canvas, -300, -700, gui, "OnRetry2");
		Press("ButtonReview", canvas, -100, -500, gui, "OnReview");
		Press("ButtonTwitter", canvas, 100, -500, gui, "OnTwitter");
		Press("ButtonGacha", canvas, 300, -500, gui, "OnGacha");
		Press("ButtonLock", canvas, -350, -100, gui, "OnLock");
		// The Twitter-plus and movie buttons take the same spot, each with a label child.
		Label("TextTwitterPlus", Press("ButtonTwitterPlus", canvas, 350, -100, gui, "OnTwitterPlus").transform);
		Label("TextMovie", Press("ButtonMovie", canvas, 350, -100, gui, "OnMovie").transform);
		// y 1920 pixels is 9.6 units up, above the 960-pixel half height, so the lock panel starts
		// off screen. The review panel below does the same, but the bonus panel at the centre does
		// not.
		Transform image_lock = Image("ImageLock", canvas, 0, 1920).transform;
		Label("TextLockCoin", image_lock, 0, 100);
		Press("ButtonLockOK", image_lock, 200, -100, gui, "OnLockOk");
		Press("ButtonLockCancel", image_lock, -200, -100, gui, "OnLockCancel");
		Transform bonus = Image("ImageStageBonus", canvas).transform;
		Label("TextStageBonus", bonus, 0, 100);
		Label("TextStageBonusGold", bonus, 0, 0);
		Press("ButtonStageBonusOK", bonus, 0, -150, gui, "OnStageBonus");
		Transform review = Image("ImageReview", canvas, 0, 1920).transform;
		Image("ImageShiro", review, -300, 200);
		Image("ImageKuro", review, 300, 200);
		Label("TextReview", review, 0, 100);
		Press("ButtonReviewOK", review, 0, -100, gui, "OnReviewOk");
		Press("ButtonReviewNG", review, -250, -250, gui, "OnReviewNG");
		Press("ButtonReviewLater", review, 250, -250, gui, "OnReviewLater");
	}

	/// <summary>
	/// The object's name is the text after the last '/': "Prefab/Player" gives "Player". With no
	/// '/', LastIndexOf gives -1 and the whole path is kept. Registering a path again replaces the
	/// earlier entry.
	/// </summary>
	static GameObject Prefab(string path, string tag = "Untagged", bool rect = false)
	{
		GameObject go = new GameObject(path.Substring(path.LastIndexOf('/') + 1), true, rect);
		go.tag = tag;
		Resources.assets[path] = go;
		return go;
	}

	/// <summary>
	/// A dynamic body with drag 0.5 and a circle collider of the given radius: 0.3 for the player,
	/// and 0.25 to 0.5 for the enemies.
	/// </summary>
	static GameObject Marble(string path, string tag, float radius)
	{
		GameObject go = Prefab(path, tag);
		go.AddComponent<SpriteRenderer>();
		go.AddComponent<Rigidbody2D>().drag = 0.5f;
		go.AddComponent<CircleCollider2D>().radius = radius;
		return go;
	}

	/// <summary>
	/// The third constructor argument follows the parent's transform kind, and the new transform
	/// then decides the renderer: Image under a RectTransform, SpriteRenderer otherwise.
	/// </summary>
	static GameObject Child(GameObject parent, string name)
	{
		GameObject go = new GameObject(name, true, parent.transform is RectTransform);
		go.transform.SetParent(parent.transform, false);
		if (go.transform is RectTransform) go.AddComponent<Image>();
		else go.AddComponent<SpriteRenderer>();
		return go;
	}

	static void Assets()
	{
		building_assets = true;
		// Clearing first means each Start rebuilds the registry from nothing.
		Resources.assets.Clear();
		Sprite[] charas = new Sprite[110];
		// One sheet of 110 sprites, tohodot_0 to tohodot_109, under a single key.
		for (int i = 0; i < charas.Length; i++) charas[i] = new Sprite("tohodot_" + i);
		Resources.sheets["Image/tohodot"] = charas;
		foreach (string sprite in new[] { "takakukei01_33", "takakukei01_38", "item_shop_coin5", "item_shop_coin3", "button_icon80", "button_icon79" })
			Resources.assets["Image/" + sprite] = new Sprite(sprite);
		// Music clips get a 60-second length, while sound effects get 0.5 seconds.
		foreach (string bgm in new[] { "bgm_play", "bgm_title", "bgm_stage" })
			Resources.assets["Sound/" + bgm] = new AudioClip(bgm, 60f);
		foreach (string se in new[] { "se_enemy", "se_wall", "se_start", "se_shot", "se_out", "se_stage", "se_back", "se_clear", "se_ok", "se_miss", "se_scale", "se_slide", "se_retry", "se_gold", "se_get", "se_get_new", "se_button", "se_star", "se_rare", "se_fon", "se_get_levelup", "se_window", "se_thunder", "se_warp", "se_gacha_pre" })
			Resources.assets["Sound/" + se] = new AudioClip(se, 0.5f);
		// Only effect_star is tagged Star, and every other effect stays Untagged.
		foreach (string effect in new[] { "effect_enemy", "effect_wall", "effect_out", "effect_dead", "effect_warp", "effect_thunder", "effect_gold", "effect_coin1", "effect_coin2", "effect_coin3", "effect_star", "effect_rare", "effect_song", "effect_select", "effect_gacha", "effect_gacha_pre" })
			Prefab("Prefab/" + effect, effect == "effect_star" ? "Star" : "Untagged").AddComponent<SpriteRenderer>();

		GameObject player = Marble("Prefab/Player", "Player", 0.3f);
		foreach (string child in new[] { "Arrow", "ArrowPre", "effect_power", "effect_aura" }) Child(player, child);
		player.AddComponent<Player>();
		foreach (string[] enemy in new[] { new[] { "Enemy", "0.35" }, new[] { "EnemySmall", "0.25" }, new[] { "EnemyLarge", "0.5" } })
		{
			// Radii are parsed with the invariant culture so "0.35" reads as 0.35 even where the
			// machine's culture uses a comma for decimals.
			GameObject go = Marble("Prefab/" + enemy[0], "Enemy", float.Parse(enemy[1], Invariant));
			Child(go, "Flame").GetComponent<SpriteRenderer>().color = Color.yellow;
			go.AddComponent<Enemy>();
		}
		GameObject warp = Prefab("Prefab/Warp", "Warp");
		warp.AddComponent<SpriteRenderer>();
		// A trigger, so marbles pass through the warp and report the overlap instead of bouncing
		// off.
		warp.AddComponent<CircleCollider2D>().isTrigger = true;
		warp.GetComponent<CircleCollider2D>().radius = 0.3f;
		foreach (string wall in new[] { "Prefab/Wall", "Prefab/WallPlayer" })
		{
			GameObject go = Prefab(wall, "Wall");
			go.AddComponent<SpriteRenderer>();
			go.AddComponent<BoxCollider2D>();
		}
		// The walls bought round the board hold the player's marble only: targets still leave it.
		Resources.Load<GameObject>("Prefab/WallPlayer").layer = PlayerWallLayer;
		foreach (string enemy in new[] { "Enemy", "EnemySmall", "EnemyLarge" }) Resources.Load<GameObject>("Prefab/" + enemy).layer = EnemyLayer;
		// This is set per layer pair, so it also holds for instances made later from these
		// prefabs.
		Physics2D.IgnoreLayerCollision(PlayerWallLayer, EnemyLayer);

		// Rect prefabs (third argument true) for UI: the text prefab, the stage tile and the
		// character tile.
		GameObject text = Prefab("Prefab/Text", "Untagged", true);
		text.AddComponent<Text>();
		text.AddComponent<Outline>();
		GameObject stage = Prefab("Prefab/ImageStage", "Stage", true);
		stage.AddComponent<Image>();
		Box(stage, 160, "Stage");
		Child(stage, "ImageSelect");
		Child(stage, "Text");
		// Child gave this child an Image, since the stage is rect. The Text is added afterwards,
		// so this line must follow the Child call that creates the child.
		stage.transform.FindChild("Text").gameObject.AddComponent<Text>();
		GameObject chara = Prefab("Prefab/Charactor", "Player", true);
		chara.AddComponent<Image>();
		Box(chara, 220, "Player");
		foreach (string child in new[] { "ImageChara", "flame", "TextName", "TextNo", "ImageSelect" }) Child(chara, child);
		chara.transform.FindChild("TextName").gameObject.AddComponent<Text>();
		chara.transform.FindChild("TextNo").gameObject.AddComponent<Text>();

		// The Gacha prefab's buttons target the prefab root, which receives the Gacha component
		// last. Its GachaCanvas is scaled like the scene canvases.
		GameObject gacha = Prefab("Prefab/Gacha");
		Node("GachaBGCanvas", gacha.transform).AddComponent<Canvas>();
		Transform canvas = Canvas("GachaCanvas", gacha.transform);
		Transform panel = Image("ImageGacha", canvas).transform;
		Label("TextGachaCoin", panel, 0, 150);
		Press("ButtonGachaOK", panel, 200, -150, gacha, "OnGacha");
		Press("ButtonGachaCancel", panel, -200, -150, gacha, "OnClose");
		Transform window = Image("ImageGachaWindow", canvas).transform;
		Image("ImageChara", window, 0, 100);
		Image("ImageChara2", window, 0, 100);
		Image("ImageChara3", window, 0, 100);
		Label("TextNo", window, -200, 300);
		Label("TextName", window, 0, 300);
		Label("TextNew", window, 200, 300);
		Label("TextSaleGold", window, 0, 0);
		Press("ButtonCharaOK", window, 0, -250, gacha, "OnOK");
		Press("ButtonCharaSale", window, 200, -250, gacha, "OnSale");
		Press("ButtonCharaTwitter", window, -200, -250, gacha, "OnTwitter");
		Label("TextGacha", Image("ImageBack", canvas, 0, -500).transform);
		Label("TextTap", canvas, 0, -700);
		Node("effect_aura_loop", gacha.transform).AddComponent<SpriteRenderer>();
		Node("EasyMaskingTransition", gacha.transform).AddComponent<EMTransition>();
		gacha.AddComponent<Gacha>();
		// Cleared so scene objects built later are not made with the asset flag.
		building_assets = false;
	}

	/// <summary>Starts the game on a save folder: registers scenes and prefabs, loads the title.</summary>
	public static void Start(string dataPath)
	{
		// Reset comes first so a second Start begins from an empty engine. persistentDataPath must
		// be set before the title loads, because SqliteDatabase builds its file path from it.
		Engine.Reset();
		Application.persistentDataPath = dataPath;
		Assets();
		// Scenes are registered as builders keyed by name, and loading a name runs its builder to
		// create that scene's objects.
		SceneManager.scenes["title"] = Title;
		SceneManager.scenes["stage"] = () => ListScreen<StageGUI>("StageGUI", 5, 180);
		SceneManager.scenes["play"] = Play;
		SceneManager.scenes["tutorial"] = Tutorial;
		SceneManager.scenes["collect"] = () => ListScreen<CollectGUI>("CollectGUI", 4, 250);
		SceneManager.LoadScene("title");
		// As in Unity, the title's Start runs before the first input arrives.
		Engine.Step();
		Engine.Step();
	}

	/// <summary>
	/// Sets the input for exactly one Engine step. The down and up flags and the touch are cleared
	/// afterwards so they last one frame, while mouseHeld stays as given until the next Frame.
	/// </summary>
	static void Frame(Vector2 screen, TouchPhase phase, bool held, bool down, bool up)
	{
		Input.mousePosition = screen;
		Input.mouseHeld = held;
		Input.mouseDown = down;
		Input.mouseUp = up;
		Input.touches = new[] { new Touch { phase = phase, position = screen } };
		Engine.Step();
		Input.mouseDown = Input.mouseUp = false;
		Input.touches = new Touch[0];
	}

	static Vector2 Screen(float x, float y) { return Camera.main.WorldToScreenPoint(new Vector3(x, y, 0)); }

	static void Click(Vector2 screen)
	{
		// Two frames: press (Began, held, down), then release (Ended, up).
		Frame(screen, TouchPhase.Began, true, true, false);
		Frame(screen, TouchPhase.Ended, false, false, true);
	}

	public static void Wait(float seconds)
	{
		// Steps at 60 a second, rounded: 0.5 seconds is 30 steps, and 0.01 seconds rounds 0.6 up
		// to 1. The loop stops early once the game has asked to quit.
		for (int i = 0; i < Math.Round(seconds * 60) && !Application.quitRequested; i++) Engine.Step();
	}

	static void Show()
	{
		Console.WriteLine("scene: " + Application.loadedLevelName);
		// Lists each live, active object; a destroyed one tests false and is skipped.
		foreach (GameObject go in Engine.objects.ToArray())
		{
			if (!go || !go.activeInHierarchy) continue;
			string line = go.name;
			Text text = go.GetComponent<Text>();
			// An Image's sprite is preferred over a SpriteRenderer's, and a Text component wins
			// over both, with its line breaks turned into spaces.
			Sprite sprite = go.GetComponent<Image>() != null ? go.GetComponent<Image>().sprite : go.GetComponent<SpriteRenderer>() != null ? go.GetComponent<SpriteRenderer>().sprite : null;
			if (text != null) line += ": " + text.text.Replace("\n", " ");
			else if (sprite != null) line += " [" + sprite.name + "]";
			Console.WriteLine("  " + line);
		}
	}

	/// <summary>
	/// A missing word reads as 0, so click with no numbers clicks the world origin. A word that is
	/// not a number makes float.Parse throw FormatException, which Run does not catch.
	/// </summary>
	static float Number(string[] words, int i) { return words.Length > i ? float.Parse(words[i], Invariant) : 0f; }

	/// <summary>Runs one command line; false once the game should end.</summary>
	public static bool Run(string line)
	{
		// RemoveEmptyEntries drops the gaps left by repeated spaces.
		string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return true;
		switch (words[0])
		{
			case "tap":
				// tap with no name indexes past the words and throws IndexOutOfRangeException.
				GameObject target = GameObject.Find(words[1]);
				if (target == null) { Console.WriteLine("no active object " + words[1]); break; }
				// A Button is pressed directly and given one step. Any other object is clicked at
				// the screen point of its transform's position.
				if (target.GetComponent<Button>() != null)
				{
					target.GetComponent<Button>().Press();
					Engine.Step();
				}
				else Click(Camera.main.WorldToScreenPoint(target.transform.position));
				break;
			case "click":
				Click(Screen(Number(words, 1), Number(words, 2)));
				break;
			case "drag":
				Vector2 from = Screen(Number(words, 1), Number(words, 2)), to = Screen(Number(words, 3), Number(words, 4));
				Frame(from, TouchPhase.Began, true, true, false);
				// Ten Moved frames at tenths of the way: dragging from x 0 to x 100 passes 10, 20
				// and so on up to 100, so with Began and Ended the drag spans 12 frames.
				for (int i = 1; i <= 10; i++) Frame(from + (to - from) * (i / 10f), TouchPhase.Moved, true, false, false);
				Frame(to, TouchPhase.Ended, false, false, true);
				break;
			case "key":
				// Words after key are ignored: Escape is held for one step, then released for one
				// step.
				Input.escapeHeld = true;
				Engine.Step();
				Input.escapeHeld = false;
				Input.escapeUp = true;
				Engine.Step();
				Input.escapeUp = false;
				break;
			case "wait":
				Wait(Number(words, 1));
				break;
			case "show":
				Show();
				break;
			case "quit":
				return false;
			default:
				Console.WriteLine("commands: tap NAME, click [X Y], drag X1 Y1 X2 Y2, key escape, wait SECONDS, show, quit");
				break;
		}
		// False once something has called Application.Quit, which ends Main's loop.
		return !Application.quitRequested;
	}
}
