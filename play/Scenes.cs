/*
 * Fills Host.scenes with one builder per scene name, and a load destroys every object not kept and
 * then calls that builder. The builders share a few helpers: Make places a named live object, Text
 * gives it a GUIText, MainCamera, Hud and Round set up what the rounds share, and Effect makes a
 * particle prefab. AddComponent on a live object sends Awake at once. So a component added earlier
 * is already present in a later one's Awake, while fields assigned after AddComponent are set only
 * after that Awake, in time for Start on the next frame. Register must run before any load, since
 * Application.LoadLevel throws for a name it lacks.
 */
using UnityEngine;

/// <summary>
/// The scenes, as the engine's scene files would have made them: one builder for each name that
/// the scripts load, plus the first scene, "splash". Each makes only the objects that the scripts
/// find by name, hold in public fields, or carry. Art and sound are named blank placeholders.
/// </summary>
public static class Scenes {

	public static void Register() {
		Host.scenes["splash"] = Splash;
		Host.scenes["menu"] = Menu;
		Host.scenes["prologue"] = Prologue;
		Host.scenes["prologue_line"] = PrologueLine;
		Host.scenes["instructions"] = () => Make("instructions", 0, 0).AddComponent<instructions_script>();
		Host.scenes["bars_tone"] = () => Make("bars_tone", 0, 0).AddComponent<BarsTone_script>();
		Host.scenes["scene1_4_7"] = Meteors;
		Host.scenes["scene2"] = Eating;
		Host.scenes["scene3"] = Puking;
		Host.scenes["scene5"] = StarPicking;
		Host.scenes["lastScene"] = LastScene;
		// The GUIText goes on before LastText_script, so it is already on the object when that
		// script's Awake runs.
		Host.scenes["gameOver"] = () => Make("gameOver_text", 0, 0).AddComponent<GUIText>().gameObject.AddComponent<LastText_script>();
	}

	static void Splash() {
		Make("splash", 0, 0).AddComponent<SoltaDor_script>();
		// The AudioSource is added before GameMusic_script, so it is present at the script's
		// Awake; the two clips are assigned only after that Awake.
		GameObject music = Make("music", 0, 0);
		music.AddComponent<AudioSource>();
		GameMusic_script player = music.AddComponent<GameMusic_script>();
		player.menuMusic = new AudioClip("menu_music");
		player.gameplayMusic = new AudioClip("gameplay_music");
	}

	static void Menu() {
		MainCamera();
		Make("GameController", 0, 0).AddComponent<GameController_script>();
		GameObject ctrl = Make("MenuCTRL", 0, 0);
		ctrl.AddComponent<MenuCTRL_script>().highscoreTXT = Text("highscore");
		ctrl.AddComponent<ExitGame_esc_script>();
		ctrl.AddComponent<ClearHighscore_script>();
		Make("gameLogo_tex", 0, 8);
		GameObject play = Make("playButton_tex", 0, -8);
		// Host.Click aims at the object's centre, and a frame picks the last live object whose
		// enabled collider holds that point; this 3 x 1.2 box spans x -1.5 to 1.5 and y -8.6 to
		// -7.4.
		play.AddComponent<Collider2D>().size = new Vector2(3, 1.2f);
		play.AddComponent<Menu_playBtn_script>();
	}

	static void Prologue() {
		Text("dedication").gameObject.AddComponent<Prologue_opening>();
	}

	static void PrologueLine() {
		MainCamera();
		Make("prologue_CTRL", 0, 0).AddComponent<prologue_CTRL>().speechTXT = Text("speech");
		// Both sit below y -5, the camera's lower edge.
		Make("director_prologue", -4, -9.51f).AddComponent<p_director_script>();
		Make("actors", 3, -7.23f).AddComponent<p_actors_script>();
		GameObject skip = Make("skipButton", 7, -4.2f);
		// A 2.5 x 1 box around (7, -4.2) covers x 5.75 to 8.25 and y -4.7 to -3.7.
		skip.AddComponent<Collider2D>().size = new Vector2(2.5f, 1);
		skip.AddComponent<skipButton_script>();
	}

	/// <summary>The HUD, the same in every round and in the last scene.</summary>
	static void Hud() {
		GameObject hud = Make("HUD", 0, 0);
		hud.AddComponent<AudioSource>();
		HUD_script script = hud.AddComponent<HUD_script>();
		script.TimeText = Text("time_text");
		script.ScoreTXT = Text("score_text");
		script.toWorkText = Text("task_text");
		// A separate live object at the top right, with a SpriteRenderer that has no sprite; the
		// battery and director sprites are only held by the script.
		script.BatteryOBJ = Make("battery", 7.5f, 4.3f);
		script.BatteryOBJ.AddComponent<SpriteRenderer>();
		script.directorCutSPR = new Sprite("director_cut");
		script.directorGoodSPR = new Sprite("director_good");
		script.battery_4bars_spr = new Sprite("battery_4bars");
		script.battery_3bars_spr = new Sprite("battery_3bars");
		script.battery_2bars_spr = new Sprite("battery_2bars");
		script.battery_1bars_spr = new Sprite("battery_1bars");
		script.battery_lowbar_spr = new Sprite("battery_lowbar");
		script.directorCutSND = new AudioClip("director_cut");
		script.directorGoodSND = new AudioClip("director_good");
		Make("delayBar_tex", -8.5f, -4.5f);
		GameObject shout = Make("director_shout", 0, 9);
		shout.AddComponent<SpriteRenderer>();
		shout.AddComponent<directors_Cut_script>();
		GameObject blip = Make("record_light", -8, 4.3f);
		blip.AddComponent<SpriteRenderer>().sprite = new Sprite("record_light");
		blip.AddComponent<recordBlip_script>();
	}

	static void Meteors() {
		GameObject ctrl = Round("meteorCTRL");
		meteorCTRL_script script = ctrl.AddComponent<meteorCTRL_script>();
		script.nexttask_snd = new AudioClip("next_task");
		// A prefab, kept out of the scene, so components added to it get no Awake. Instantiate
		// copies them, fields and all, into each clone and sends Awake there, so the sprites and
		// destroyFX set here reach every meteor.
		script.meteorOBJ = Host.Prefab("meteor");
		meteor_script meteor = script.meteorOBJ.AddComponent<meteor_script>();
		meteor.meteor1 = new Sprite("meteor1");
		meteor.meteor2 = new Sprite("meteor2");
		meteor.meteor3 = new Sprite("meteor3");
		meteor.destroyFX = Effect("meteor_break", 1);
		script.meteorOBJ.AddComponent<SpriteRenderer>();
		script.meteorOBJ.AddComponent<TrailRenderer>();
		script.meteorOBJ.AddComponent<Collider2D>();
		GameObject rocket = Make("rocket", -6.12f, 0);
		rocket.AddComponent<rocketGameplay_script>();
		// Neither box is a trigger, so an overlap sends OnCollisionEnter2D to both. At unit scale,
		// a 1 x 1 meteor touches this box when its centre is within 1.3 in x and 0.9 in y of
		// (-6.12, 0).
		rocket.AddComponent<Collider2D>().size = new Vector2(1.6f, 0.8f);
		Make("background_1", 4.6f, 0).AddComponent<scrollingBackground_script>().moveSpeed = 0.02f;
		Make("background_2", -5.7f, 0).AddComponent<scrollingBackground_script>().moveSpeed = 0.02f;
	}

	static void Eating() {
		GameObject ctrl = Round("eatingCTRL");
		ctrl.AddComponent<eatingCTRL_script>().nexttask_snd = new AudioClip("next_task");
		Make("poop", -3.65f, -1);
		Make("cupcake", 0, -1);
		Make("cake", 3.65f, -1);
		Make("eatingHead", 0, 2.5f).AddComponent<eatingHead_Script>().eatFX_obj = Effect("bite", 0.5f);
		GameObject teeth = Make("eatingHead_teeth", 0, 1);
		// Setting the "eating" bool from false to true schedules StopEating 0.5 s of game time
		// later, sent to every component of this object; setting it true while it is already true
		// schedules nothing.
		Animator bite = teeth.AddComponent<Animator>();
		bite.clipBool = "eating";
		bite.clipLength = 0.5f;
		bite.clipEvent = "StopEating";
		teeth.AddComponent<eatingteeth_script>();
	}

	static void Puking() {
		GameObject ctrl = Round("PukingCTRL");
		ctrl.AddComponent<PukingCRTL_script>().nexttask_snd = new AudioClip("next_task");
		// One emitter per item, named for example "Puke_cookies_Particle", each with its own
		// Renderer.
		foreach (string item in new[] { "cookies", "screw", "yourself" }) {
			GameObject emitter = Make("Puke_" + item + "_Particle", 0, 0);
			emitter.AddComponent<ParticleSystem>();
			emitter.AddComponent<Renderer>();
		}
		GameObject head = Make("pukingHead", 0, 4);
		head.AddComponent<SpriteRenderer>().sprite = new Sprite("head");
		head.AddComponent<PukingHead_Script>().SprPuke = new Sprite("head_puke");
		// The buttons go at x -4, 0 and 4 on y -3.5. They have no collider, so Host.Click never
		// hits them, and each holds all three key sprites and its own item name.
		float x = -4;
		foreach (string item in new[] { "cookie", "screw", "yourself" }) {
			GameObject button = Make("button_" + item, x, -3.5f);
			button.AddComponent<SpriteRenderer>();
			cpukingButton_script script = button.AddComponent<cpukingButton_script>();
			script.buttonName = item;
			script.a_button = new Sprite("a_button");
			script.s_button = new Sprite("s_button");
			script.d_button = new Sprite("d_button");
			x += 4;
		}
	}

	static void StarPicking() {
		GameObject ctrl = Round("starpickingCTRL");
		ctrl.AddComponent<starpicking_CTRL_script>().nexttask_snd = new AudioClip("next_task");
		Make("starpicker_finger", 0, 0);
		GameObject head = Make("starPick_head", -6.5f, -3.2f);
		head.AddComponent<starPick_head_script>();
		// Neither this 2 x 2 box nor the star's default 1 x 1 box is a trigger; they touch when
		// their centres are within 1.5 in both x and y.
		head.AddComponent<Collider2D>().size = new Vector2(2, 2);
		GameObject star = Make("star", 0, 0);
		star.AddComponent<AudioSource>();
		star.AddComponent<Collider2D>();
		Star_pick_script script = star.AddComponent<Star_pick_script>();
		script.StarFX_obj = Effect("sparkle", 1);
		script.star1_snd = new AudioClip("star1");
		script.star2_snd = new AudioClip("star2");
		script.star3_snd = new AudioClip("star3");
	}

	static void LastScene() {
		// Built without Round, so the controller has no AudioSource, and this rocket carries
		// RocketLast_script instead of rocketGameplay_script.
		MainCamera();
		Hud();
		Make("lastsceneCTRL", 0, 0).AddComponent<lastscene_CTRL_script>();
		GameObject rocket = Make("rocket", -6.12f, 0);
		rocket.AddComponent<Collider2D>().size = new Vector2(1.6f, 0.8f);
		// The explosion is a prefab, so its AudioSource and clips travel into each instantiated
		// copy.
		GameObject explosion = Effect("explosion", 2);
		explosion.AddComponent<AudioSource>();
		particlesSounds_fx sounds = explosion.AddComponent<particlesSounds_fx>();
		sounds.explode1 = new AudioClip("explode1");
		sounds.explode2 = new AudioClip("explode2");
		sounds.explode3 = new AudioClip("explode3");
		rocket.AddComponent<RocketLast_script>().explodeFX = explosion;
		GameObject earth = Make("earth_tex", 6.5f, 0);
		Collider2D ground = earth.AddComponent<Collider2D>();
		ground.size = new Vector2(3, 3);
		// Because earth is a trigger, an overlap sends OnTriggerEnter2D, not a collision, to both.
		// At y 0 that happens once the rocket's x passes 4.2, since the centres must come within
		// (3 + 1.6) / 2 = 2.3.
		ground.isTrigger = true;
	}

	/// <summary>A round's camera and HUD, and its controller's object with the task sound's source.</summary>
	static GameObject Round(string controller) {
		// The caller adds the controller script after this, so the AudioSource is present at that
		// script's Awake.
		MainCamera();
		Hud();
		GameObject ctrl = Make(controller, 0, 0);
		ctrl.AddComponent<AudioSource>();
		return ctrl;
	}

	static GameObject Make(string name, float x, float y) {
		GameObject o = new GameObject(name);
		// The object is live from construction, and the Vector2 becomes a position with z 0.
		o.transform.position = new Vector2(x, y);
		return o;
	}

	static GUIText Text(string name) {
		return Make(name, 0, 0).AddComponent<GUIText>();
	}

	static void MainCamera() {
		Make("Main Camera", 0, 0).AddComponent<Camera>().backgroundColor = new Color(0, 0, 0, 1);
	}

	/// <summary>An effect prefab that removes itself after its delay.</summary>
	static GameObject Effect(string name, float delay) {
		// Not live, so it gets no Awake or frame messages until it is instantiated; parDelay and
		// canDestroy are carried into each copy.
		GameObject fx = Host.Prefab(name);
		fx.AddComponent<ParticleSystem>();
		fx.AddComponent<Renderer>();
		ParticleDelay_script script = fx.AddComponent<ParticleDelay_script>();
		script.parDelay = delay;
		script.canDestroy = true;
		return fx;
	}
}
