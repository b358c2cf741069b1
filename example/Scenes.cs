// The host's part: the game's scenes, built in code as Unity loads them from its scene files, each
// script's fields set as the inspector sets them. Sprites, clips and prefabs are named placeholders.
// 0 main menu, 1 to 50 the levels (level 16 in the minimalist design), 51 the endless mode.
using System.Linq;
using EZCameraShake;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Minimalist is the one level whose layout replaces the rotating-track setup and the hazards.
    /// Endless is the scene index just past the 50 levels. Characters sets how many character
    /// sprites, highlighters and trails are built, and one fewer unlock cover.
    /// </summary>
    public const int Minimalist = 16, Endless = 51, Characters = 23;

    /// <summary>
    /// These near-black and near-white shades are shared by the player, game controller, tutorial,
    /// auto-unlock and trail colours, so changing them here recolours all of those together.
    /// </summary>
    static readonly Color black = new Color(0.1f, 0.1f, 0.1f), white = new Color(0.95f, 0.95f, 0.95f);
    /// <summary>
    /// Indexes match themes below: entry 0 is Purple, 1 is Red and 2 is Yellow. ThemeSprites builds
    /// its arrays in that same order, so colour i and sprite i belong to the same theme.
    /// </summary>
    static readonly Color[] themeColors = { new Color(0.53f, 0.21f, 0.51f), new Color(0.85f, 0.22f, 0.24f), new Color(0.82f, 0.74f, 0f) };
    static readonly string[] themes = { "Purple", "Red", "Yellow" };

    public static void Register()
    {
        // Scene 0 is the menu, 1 to 50 are the levels and Endless (51) is the endless mode. This
        // leaves no gap and no overlap between the registered indexes.
        Host.RegisterScene(0, MainMenu);
        for (int i = 1; i <= 50; i++)
        {
            // The loop variable is copied because a C# for-loop variable is shared by all
            // closures. Without the copy, every registered lambda would read i after the loop
            // ends, which is 51.
            int level = i;
            Host.RegisterScene(level, () => Level(level));
        }
        Host.RegisterScene(Endless, EndlessMode);
    }

    #region Helpers
    /// <summary>
    /// Builds one bare GameObject under an optional parent. A null parent leaves it at the root,
    /// and active false creates panels that stay hidden until some script shows them.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = null)
    {
        var obj = new GameObject(name);
        obj.transform.SetParent(parent?.transform);
        // A null tag keeps whatever tag the new object already has, so callers that pass no tag
        // get an untagged object rather than an error.
        obj.tag = tag ?? obj.tag;
        obj.SetActive(active);
        return obj;
    }

    /// <summary>
    /// Makes a fresh object named after the component and returns only the component. Callers that
    /// need the object reach it through .gameObject.
    /// </summary>
    static T Add<T>(string name, GameObject parent = null) where T : Component
    {
        return Obj(name, parent).AddComponent<T>();
    }

    // An object that takes part in trigger contacts.
    static GameObject Contact(string name, GameObject parent, string tag, float x = 0, float y = 0)
    {
        // Contact always creates the object active, even when a caller disables it right after. A
        // null tag leaves the default tag. The position is local to the parent, or world-space
        // when the parent is null.
        GameObject obj = Obj(name, parent, true, tag);
        obj.AddComponent<CircleCollider2D>();
        obj.transform.localPosition = new Vector3(x, y, 0);
        return obj;
    }

    static Sprite[] Sprites(string prefix, int count)
    {
        // Builds count sprites named prefix plus a zero-based index; for example,
        // Sprites("ClockSprite", 6) gives ClockSprite0 through ClockSprite5.
        return Enumerable.Range(0, count).Select(i => new Sprite(prefix + i)).ToArray();
    }

    static Sprite[] ThemeSprites(string suffix)
    {
        // Gives one sprite per theme in themes order; for example, ThemeSprites("Timer") gives
        // PurpleTimer, RedTimer and YellowTimer.
        return themes.Select(theme => new Sprite(theme + suffix)).ToArray();
    }

    static AudioClip[] Clips(string prefix, int count)
    {
        // Like Sprites but for clips; Clips("Boo", 3) gives Boo0, Boo1 and Boo2.
        return Enumerable.Range(0, count).Select(i => new AudioClip(prefix + i)).ToArray();
    }

    static GameObject[] Trails()
    {
        // Gets prefabs Trail0 through Trail22 and adds a TrailRenderer to each. Trail i lines up
        // with the sprite Character i, because both use the Characters count from zero.
        return Enumerable.Range(0, Characters).Select(i => Host.Prefab("Trail" + i).AddComponent<TrailRenderer>().gameObject).ToArray();
    }

    static Animator Animated(string name, GameObject parent = null)
    {
        // An object that carries only an Animator, used for monsters, markers and pattern layers.
        return Add<Animator>(name, parent);
    }

    // The level list: 50 buttons in rows of five, scrolled by the scrollbar, and the loading script that opens a level.
    static GameObject LevelList(string name, AudioSource uiAudioSource, GameObject loadingParent)
    {
        // The panel starts inactive, so the whole list, including any loading script placed inside
        // it, stays hidden until something enables it.
        GameObject panel = Obj(name, null, false);
        var levelSelection = panel.AddComponent<LevelSelectionController>();
        // Two whites are given: one at alpha 0.3 and one fully opaque.
        levelSelection.whiteTransparentColor = new Color(1, 1, 1, 0.3f);
        levelSelection.whiteOpaqueColor = Color.white;
        GameObject content = Obj("LevelButtons", panel);
        levelSelection.levelButtons = Enumerable.Range(0, 50).Select(i =>
        {
            var button = Add<Button>("Level" + (i + 1) + "Button", content);
            // Five columns 170 apart and rows 300 apart. Level 1 (i=0) sits at (200,1500), level 5
            // at (880,1500), level 6 at (200,1200) and level 50 (i=49, row 9) at (880,-1200). The
            // ten rows therefore span 2700, the scrollRange set below.
            button.transform.localPosition = new Vector3(200 + i % 5 * 170, 1500 - i / 5 * 300, 0);
            // The label child shows the 1-based level number, while i and the button index stay
            // zero-based.
            Add<TMP_Text>("Level" + (i + 1) + "Text", button.gameObject).text = (i + 1).ToString();
            return button;
        }).ToArray();
        levelSelection.scrollBar = Add<Scrollbar>("LevelScrollbar", panel);
        levelSelection.scrollBar.content = content.transform;
        // Equal to the vertical span of the button grid worked out above. Adding rows or changing
        // the 300 spacing means changing this too.
        levelSelection.scrollBar.scrollRange = 2700;
        levelSelection.scrollBar.value = 1;

        // With no loading parent, the loading script and its screen are placed inside the inactive
        // panel itself. The main menu instead passes its always-active menu object.
        var loading = Add<LoadingScript>("Loading", loadingParent ?? panel);
        // The loading screen is created inactive, with the progress slider as its child.
        loading.loadingScreen = Obj("LoadingScreen", loadingParent ?? panel, false);
        loading.loadingSlider = Add<Slider>("LoadingSlider", loading.loadingScreen);
        loading.uiAudioSource = uiAudioSource;
        // Each call to LevelList makes its own button click clip, separate from the one the
        // level's ButtonsController gets.
        loading.buttonSoundClip = new AudioClip("ButtonClick");
        return panel;
    }
    #endregion

    /// <summary>
    /// Builds the menu scene. It shares one UI audio source with the level list, adds the settings,
    /// unlock and privacy panels (all inactive at the root), and adds the ads, analytics and
    /// frame-rate scripts as standalone objects.
    /// </summary>
    static void MainMenu()
    {
        AudioSource uiAudio = Add<AudioSource>("UIAudio");
        GameObject menuObject = Obj("MainMenu");
        var menu = menuObject.AddComponent<MainMenuController>();
        // The potion counter text is a root object, not a child of the menu.
        menu.collectiblesIndicatorText = Add<TMP_Text>("PotionCount");

        menu.settingsPanel = Obj("SettingsPanel", null, false);
        var settings = menu.settingsPanel.AddComponent<SettingsController>();
        settings.audioButton = Add<Image>("AudioButton", menu.settingsPanel);
        settings.audioOnSprite = new Sprite("AudioOn");
        settings.audioOffSprite = new Sprite("AudioOff");
        // The chained assignment gives the settings script and the menu controller the same reset
        // box. The same pattern on the next line gives both the about panel. Both are active
        // children of the inactive settings panel, so they show only when it does.
        settings.resetConfirmationBox = menu.resetConfirmationBox = Obj("ResetBox", menu.settingsPanel);
        settings.aboutPanel = menu.aboutPanel = Obj("AboutPanel", menu.settingsPanel);

        // Passing menuObject puts the loading script outside the hidden level list, unlike in the
        // levels.
        menu.levelSelectionPanel = LevelList("LevelSelectionPanel", uiAudio, menuObject);

        menu.unlockCharacterPanel = Obj("UnlockPanel", null, false);
        var unlock = menu.unlockCharacterPanel.AddComponent<UnlockCharacterController>();
        // 23 highlighters, Character0Highlight to Character22Highlight, one per character.
        unlock.characterHighlighters = Enumerable.Range(0, Characters).Select(i => Add<Image>("Character" + i + "Highlight", menu.unlockCharacterPanel)).ToArray();
        // Only Characters - 1 covers are made, Cover0 to Cover21, so the two arrays differ in
        // length by one.
        unlock.unlockButtons = Enumerable.Range(0, Characters - 1).Select(i => Obj("Cover" + i, menu.unlockCharacterPanel)).ToArray();

        Add<PrivacyPolicyController>("PrivacyPolicy").privacyPolicyPanel = Obj("PrivacyPanel", null, false);
        Add<AdsInitializer>("Ads");
        Add<GameAnalyticsInitializer>("GameAnalytics");
        Add<iOSTargerFrame>("TargetFrame");
    }

    /// <summary>
    /// Builds one level scene. The shared camera, audio, track, player, UI and controller setup
    /// comes first. Level 16 then adds the minimalist scripts and returns. Every other level adds
    /// the rotator and colour manager, the tutorial on level 1, and a hazard chosen from the level
    /// number.
    /// </summary>
    static void Level(int levelNumber)
    {
        bool minimalist = levelNumber == Minimalist;

        // The camera sits as a child of this holder. Hazard 14 moves the holder, while the shaker
        // and animator sit on the child camera.
        GameObject cameraHolder = Obj("CameraHolder");
        GameObject cameraObject = Obj("MainCamera", cameraHolder);
        cameraObject.transform.localPosition = new Vector3(0, 0, -10);
        var mainCamera = cameraObject.AddComponent<Camera>();
        cameraObject.AddComponent<CameraShaker>();
        var cameraAnimator = cameraObject.AddComponent<Animator>();

        AudioSource uiAudio = Add<AudioSource>("UIAudio");
        var audio = Add<AudioController>("AudioController");
        audio.playerAudioSource = Add<AudioSource>("PlayerAudio");
        audio.playerSwitchClip = new AudioClip("Switch");
        audio.collectibleAudioSource = Add<AudioSource>("CollectibleAudio");
        audio.collectibleClip = new AudioClip("PotionSound");
        audio.panelAudioSource = Add<AudioSource>("PanelAudio");
        // Three boo clips, Boo0 to Boo2, for game over.
        audio.gameOverClip = Clips("Boo", 3);
        audio.levelCompleteCheerClip = new AudioClip("Cheer");
        audio.bgMusicSource = Add<AudioSource>("BgMusic");
        // The game controller is later handed this same music source, so both scripts act on one
        // source.
        audio.bgMusicSource.clip = new AudioClip("LevelMusic");
        audio.switcherooSound = new AudioClip("Switcheroo");

        GameObject levelSetup = Obj("LevelSetup");
        var track = Add<SpriteRenderer>("Track", levelSetup);
        var trackShadow = Add<SpriteRenderer>("TrackShadow", levelSetup);
        // The default enemy and potion sit opposite each other at y 2.2 and -2.2 under the level
        // setup. Hazard 14 looks this enemy up by the name "Enemy", so renaming it breaks that
        // lookup.
        Contact("Enemy", levelSetup, "Enemy", 0, 2.2f);
        GameObject potion = Contact("Potion", levelSetup, "Collectible", 0, -2.2f);
        potion.AddComponent<SpriteRenderer>();
        // The glow particles are started as soon as the level is built.
        Add<ParticleSystem>("PotionGlow", potion).Play();

        GameObject playerHolder = Obj("PlayerHolder");
        // The player starts at x 1.4, equal to tempPlayerInsideLoc below. Its holder is the object
        // the rotator or the minimalist controller is given.
        GameObject player = Contact("Player", playerHolder, "Player", 1.4f);
        player.transform.localScale = new Vector3(0.35f, 0.35f, 1);
        var playerSprite = Add<SpriteRenderer>("PlayerSprite", player);
        GameObject trailParent = Obj("TrailParent", player);
        var playerController = player.AddComponent<PlayerController>();
        playerController.gameOverParticles = Add<ParticleSystem>("GameOverParticles");
        playerController.whiteColor = white;
        playerController.blackColor = black;
        playerController.mask = Obj("PlayerMask", player);
        playerController.playerSpriteRenderer = playerSprite;
        // Game-over and level-complete panels start hidden at the root. The level-complete panel's
        // analytics script gets the level number.
        playerController.gameOverPanel = Obj("GameOverPanel", null, false);
        playerController.gameOverPanel.AddComponent<GameOverAds>();
        playerController.levelCompletePanel = Obj("LevelCompletePanel", null, false);
        playerController.levelCompletePanel.AddComponent<LevelGAEvent>().levelNumber = levelNumber;
        playerController.balloonParticles = Add<ParticleSystem>("Balloons");
        playerController.levelCompleteParticles = Add<ParticleSystem>("Confetti");
        playerController.cameraAnimator = cameraAnimator;
        // Only the level setup, with the track, default enemy and potion under it, is listed for
        // scaling.
        playerController.objectsToScale = new[] { levelSetup.transform };
        playerController.acReference = audio;
        playerController.potionParticles = Add<ParticleSystem>("PotionParticles");

        var levelText = Add<TMP_Text>("LevelText");
        levelText.text = "Level " + levelNumber;

        var gameController = Add<GameController>("GameController");
        gameController.playerTransform = player.transform;
        // The outside and inside radii of the player, 2.2 and 1.4, match the y of the default
        // enemy and the player's start x. Hazard 14 repeats the same pair for the next track.
        gameController.tempPlayerOutsideLoc = 2.2f;
        gameController.tempPlayerInsideLoc = 1.4f;
        gameController.moveSpeed = 15;
        gameController.playerSpriteRendererToRotate = playerSprite.transform;
        gameController.playerRotationSpeed = 300;
        gameController.playerIndicator = Obj("PlayerIndicator", player);
        gameController.blackColor = black;
        gameController.whiteColor = white;
        gameController.colorLerpSpeed = 10;
        gameController.mainCamera = mainCamera;
        // The track takes the main colour, while TrackInside is listed with the opposite colour.
        gameController.objectsToChangeColor = new[] { track };
        gameController.pauseButton = Add<Image>("PauseButton");
        gameController.timerClock = Add<Image>("TimerClock");
        gameController.clockMask = Add<Image>("ClockMask");
        gameController.objectsWithOppositeColor = new[] { Add<SpriteRenderer>("TrackInside", levelSetup) };
        gameController.clockTimerSprite = Add<Image>("ClockTimer");
        // Six clock sprites and six slow-motion sprites, numbered 0 to 5.
        gameController.diffClockTimers = Sprites("ClockSprite", 6);
        gameController.slowMoTimerSprite = Add<Image>("SlowMoTimer");
        gameController.diffSlowMoTimers = Sprites("SlowMoSprite", 6);
        gameController.bgPaintTransform = Obj("BgPaint").transform;
        gameController.bgAudioSource = audio.bgMusicSource;
        gameController.audioReference = audio;
        gameController.levelNumber = levelNumber;

        var timer = Add<TimerController>("Timer");
        // The level-timer settings are 15 for survival, a 0.5 offset for completion, and 3 for
        // slow motion, the same slow-motion value the endless timer gets.
        timer.maxLevelSurvivalTime = 15;
        timer.levelCompleteOffset = 0.5f;
        timer.maxSlowMoUsageTime = 3;
        timer.levelCompletionTimerSlider = Add<Slider>("TimerSlider");
        timer.slowMoSlider = Add<Image>("SlowMoBar");

        var buttons = Add<ButtonsController>("Buttons");
        buttons.pausePanel = Obj("PausePanel", null, false);
        // Each level builds its own level list with no loading parent, so its loading script lives
        // inside that hidden panel. It shares the UI audio source with the buttons script.
        buttons.levelSelectionPanel = LevelList("LevelSelectPanel", uiAudio, null);
        buttons.uiAudioSource = uiAudio;
        buttons.buttonSoundClip = new AudioClip("ButtonClick");

        var customization = Add<CharacterCustomizationHandler>("CharacterCustomization");
        customization.playerSpriteRenderer = playerSprite;
        // 23 character sprites, matched by index with the 23 trails built next.
        customization.characters = Sprites("Character", Characters);
        customization.trails = Trails();
        customization.trailParentTransform = trailParent.transform;
        customization.colorLerpSpeed = 10;
        // Chained assignments make each trail's start and end colours the same shade.
        customization.blackTrailStartColor = customization.blackTrailEndColor = black;
        customization.whiteTrailStartColor = customization.whiteTrailEndColor = white;

        Add<LevelCompletionHandler>("LevelCompletion");
        var autoUnlock = Add<AutoCharacterUnlock>("AutoUnlock");
        // The auto-unlock script is keyed by the level number.
        autoUnlock.playerPrefNumber = levelNumber;
        autoUnlock.newItemUnlocked = Add<Image>("NewItemUnlocked").gameObject;
        autoUnlock.blackColor = black;
        autoUnlock.whiteColor = white;
        autoUnlock.colorLerpSpeed = 10;

        var dimension = Add<DimensionController>("Dimension");
        dimension.outsideSprites = new[] { Add<SpriteRenderer>("OutsideDecor", levelSetup) };
        dimension.insideSprites = new[] { Add<SpriteRenderer>("InsideDecor", levelSetup) };
        dimension.lerpSpeed = 10;

        var shifter = Add<SpritesShifter>("SpritesShifter");
        shifter.spriteRenderers = new[] { Add<SpriteRenderer>("Doodle", levelSetup) };
        shifter.whiteSprites = new[] { new Sprite("DoodleWhite") };
        shifter.blackSprites = new[] { new Sprite("DoodleBlack") };

        // Level 16 swaps the rotator, colour manager, tutorial and hazards for the minimalist
        // scripts and returns early. Nothing after this block runs for it.
        if (minimalist)
        {
            var minimalistController = Add<MinimalistGameController>("Minimalist");
            minimalistController.playerHolderTransform = playerHolder.transform;
            // Select's index names the corners Vertex0 (2,2), Vertex1 (2,-2), Vertex2 (-2,-2) and
            // Vertex3 (-2,2), going round a square of side 4 as root objects.
            minimalistController.verticeTransforms = new[] { (2, 2), (2, -2), (-2, -2), (-2, 2) }.Select((corner, i) =>
            {
                GameObject vertex = Obj("Vertex" + i);
                vertex.transform.localPosition = new Vector3(corner.Item1, corner.Item2, 0);
                return vertex.transform;
            }).ToArray();
            minimalistController.moveSpeed = 2;
            // Taken from the array length, so adding or removing a corner keeps this count at the
            // number of vertices, now 4.
            minimalistController.maxNumberOfVertices = minimalistController.verticeTransforms.Length;

            var minimalistColors = Add<MinimalistDesignColorManager>("MinimalistColors");
            // Three background renderers, each with three sprites per theme below, indexed Bg0 to
            // Bg2.
            minimalistColors.bgSpriteRenderers = Enumerable.Range(0, 3).Select(i => Add<SpriteRenderer>("Bg" + i)).ToArray();
            minimalistColors.purpleBGSprites = Sprites("PurpleBg", 3);
            minimalistColors.redBGSprites = Sprites("RedBg", 3);
            minimalistColors.yellowBGSprites = Sprites("YellowBg", 3);
            minimalistColors.levelIndicatorText = levelText;
            // These reuse the game controller's timer, slow-motion and pause images, so both
            // scripts hold the same Image objects.
            minimalistColors.levelCompletionTimer = gameController.timerClock;
            minimalistColors.slowMoTimer = gameController.slowMoTimerSprite;
            minimalistColors.levelCompletionTimerSprite = ThemeSprites("Timer");
            minimalistColors.slowMoTimerSprite = ThemeSprites("SlowMo");
            minimalistColors.pauseButton = gameController.pauseButton;
            minimalistColors.pauseButtonSprites = ThemeSprites("Pause");
            minimalistColors.bgParticles = Add<ParticleSystem>("BgParticles");
            minimalistColors.bgParticlesColors = themeColors;
            // The track shadow gets one sprite per theme, the same ThemeSprites("TrackShadow") set
            // the colour manager uses on the other levels.
            minimalistColors.trackSpriteRenderer = trackShadow;
            minimalistColors.diffColorTrackShadowSprites = ThemeSprites("TrackShadow");
            return;
        }

        // The rotator gets the level setup and the player holder, with speeds 1 and 2.
        var rotator = Add<Rotator>("Rotator");
        rotator.levelSetup = levelSetup.transform;
        rotator.player = playerHolder.transform;
        rotator.setupRotSpeed = 1;
        rotator.playerRotSpeed = 2;

        var colorManager = Add<ColorManager>("ColorManager");
        colorManager.themeColors = themeColors;
        // This splash renderer is also passed to the hazards, where the grim reaper uses it as
        // bgSplash.
        colorManager.splash = Add<SpriteRenderer>("Splash");
        colorManager.centerStrokeCircle = Add<SpriteRenderer>("CenterStroke");
        colorManager.bgParticles1 = Add<ParticleSystem>("BgParticles1");
        colorManager.bgParticles2 = Add<ParticleSystem>("BgParticles2");
        colorManager.trackShadow = trackShadow;
        colorManager.shadowColors = ThemeSprites("TrackShadow");
        colorManager.levelIndicatorText = levelText;
        colorManager.pauseButtonBG = Add<Image>("PauseButtonBG");

        // Only level 1 gets the tutorial scripts. Its hazard kind is 1, which no case handles, so
        // it adds no hazard.
        if (levelNumber == 1)
        {
            var tutorial = Add<TutorialController>("Tutorial");
            tutorial.tapToSwitchText = Add<TMP_Text>("TapToSwitchText");
            tutorial.tapToSwitchText.text = "Tap to switch";
            tutorial.tutorialTextBGImage = Add<Image>("TutorialTextBG");
            tutorial.blackColor = black;
            tutorial.whiteColor = white;
            // The mini tutorial and timer-instruction panels start hidden, while the enemy intro
            // panel is created active.
            Add<TutHandController>("TutHand").miniTutorialPanel = Obj("MiniTutorialPanel", null, false);
            var instructions = Add<InstructionsTutorial>("Instructions");
            instructions.timerInstructionsPanel = Obj("TimerInstructionsPanel", null, false);
            instructions.closePanelButton = Obj("CloseInstructionsButton", instructions.timerInstructionsPanel);
            Add<CloseEnemyIntroPanel>("EnemyIntro").enemyIntroPanel = Obj("EnemyIntroPanel");
        }
        // Levels up to 15 use their own number. From 17, kind = 2 + (n - 17) % 14, so 17 gives 2,
        // 30 gives 15, 31 gives 2 again and 50 gives 7. Level 16 never gets here.
        Hazards(levelNumber <= 15 ? levelNumber : 2 + (levelNumber - 17) % 14, levelSetup, player, gameController, rotator, audio, colorManager.splash, cameraHolder, track, trackShadow);
    }

    // The hazards of levels 2 to 15; levels 17 to 50 take them again in the same order.
    static void Hazards(int kind, GameObject levelSetup, GameObject player, GameController gameController, Rotator rotator,
        AudioController audio, SpriteRenderer splash, GameObject cameraHolder, SpriteRenderer track, SpriteRenderer trackShadow)
    {
        // A kind outside 2 to 15 matches no case and adds nothing.
        switch (kind)
        {
            case 2:
                var fadeIn = Add<FadeInEnemies>("FadeIn");
                fadeIn.levelSetupTransform = levelSetup.transform;
                fadeIn.lerpSpeed = 5;
                Add<ExtraGameObjectRotator>("ExtraRotator", levelSetup).rotSpeed = 1;
                Add<RotatingArmMonster>("ArmMonster", levelSetup).rotSpeed = 2;
                // Finds the arm monster just created by its name and hangs a tagged enemy arm
                // under it at y 1.8. The name here must match the one given above.
                Contact("Arm", Host.Find("ArmMonster"), "Enemy", 0, 1.8f);
                break;
            case 3:
                GameObject eyeMonster = Animated("EyeMonster", levelSetup).gameObject;
                eyeMonster.AddComponent<TheEyeMonster>();
                Add<EyeFollow>("Eye", eyeMonster).target = player.transform;
                break;
            case 4:
                // The leech object itself is untagged. The tagged body is a separate sibling that
                // starts at y -1.2, which equals position1, while position2 is at -2.4.
                var leech = Contact("Leech", levelSetup, null, 0, -1.8f).AddComponent<BinaryLeech>();
                leech.leechTransform = Contact("LeechBody", levelSetup, "Enemy", 0, -1.2f).transform;
                leech.position1 = new Vector3(0, -1.2f, 0);
                leech.position2 = new Vector3(0, -2.4f, 0);
                leech.lerpSpeed = 5;
                break;
            case 5:
                // The trigger object and the animated body are siblings under the level setup;
                // hazards 6 and 7 follow the same pattern on the other sides.
                Contact("Diglett", levelSetup, null, 1.8f).AddComponent<DiglettController>().diglettAnimator = Animated("DiglettBody", levelSetup);
                break;
            case 6:
                Contact("Golem", levelSetup, null, -1.8f).AddComponent<GolemController>().golemAnimator = Animated("GolemBody", levelSetup);
                Add<UselessMonsterSpriteShifter>("UselessMonster", levelSetup).monsterHead = Add<SpriteRenderer>("MonsterHead", levelSetup);
                break;
            case 7:
                Contact("HammerHead", levelSetup, null, 1.8f).AddComponent<HammerHeadController>().hammerHeadAnimator = Animated("HammerHeadBody", levelSetup);
                break;
            case 8:
                var mummy = Add<MummyController>("Mummy", levelSetup);
                mummy.yInsidePos = 1.2f;
                mummy.yOutsidePos = 2.4f;
                mummy.shiftTimeOffset = 0.3f;
                // The tagged holder starts at y 1.2, equal to yInsidePos, and yOutsidePos is 2.4.
                mummy.mummyHolderTransform = Contact("MummyHolder", levelSetup, "Enemy", 0, 1.2f).transform;
                mummy.lerpSpeed = 5;
                break;
            case 9:
                var reaper = Add<GrimReaperController>("GrimReaper");
                // The reaper's centre piece, animator, angle object and mask are root objects, not
                // children of the level setup.
                reaper.centrePieceTransform = Obj("CentrePiece").transform;
                reaper.grimReaperAnimator = Animated("Reaper");
                reaper.grimReaperTransform = reaper.grimReaperAnimator.transform;
                reaper.timeToIntroduceGrim = 3;
                reaper.lerpSpeed = 5;
                reaper.rotationSpeed = 50;
                reaper.timeToRepeatFire = 2;
                reaper.bulletPrefab = Host.Prefab("Bullet");
                // The bullet prefab is set up here with an Enemy tag, a collider, a rigidbody, a
                // sprite child, the Bullet script and a particle child.
                reaper.bulletPrefab.tag = "Enemy";
                reaper.bulletPrefab.AddComponent<CircleCollider2D>();
                reaper.bulletPrefab.AddComponent<Rigidbody2D>();
                Add<SpriteRenderer>("BulletSprite", reaper.bulletPrefab);
                var bullet = reaper.bulletPrefab.AddComponent<Bullet>();
                bullet.moveSpeed = 3;
                bullet.secondsToDestroy = 3;
                bullet.bulletParticles = Add<ParticleSystem>("BulletParticles", reaper.bulletPrefab);
                reaper.angleObjectTransform = Obj("ReaperAngle").transform;
                reaper.bgSplash = splash;
                reaper.maskCircle = Add<SpriteRenderer>("MaskCircle");
                break;
            case 10:
                var missiles = Add<MissilesController>("Missiles");
                missiles.speed = 2;
                missiles.missilePrefab = Host.Prefab("MissilePrefab");
                // The in-scene missile is a root object at y 6, tagged Missile and turned off at
                // once. The indicator at y 3.5 holds it as the object to enable after its 2
                // seconds.
                GameObject missile = Contact("Missile", null, "Missile", 0, 6);
                missile.SetActive(false);
                var missileRotator = missile.AddComponent<MissileRotator>();
                missileRotator.moveSpeed = 2;
                missileRotator.destroyMissileParticles = Add<ParticleSystem>("MissileExplosion");
                var indicator = Contact("MissileIndicator", null, null, 0, 3.5f).AddComponent<MissileIndicatorController>();
                indicator.seconds = 2;
                indicator.gameobjectToEnable = missile;
                // An untagged-position root contact at the origin carrying its own
                // MissileSetupCollider tag.
                Contact("MissileSetupCollider", null, "MissileSetupCollider");
                break;
            case 11:
                // Both direction scripts get the same game controller and rotator.
                var thisWay = Contact("ThisWay", levelSetup, null, -2.2f).AddComponent<ThisWayController>();
                thisWay.gcReference = gameController;
                thisWay.rotatorReference = rotator;
                var changeDirection = Add<ChangeDirProto>("ChangeDirection");
                changeDirection.gcReference = gameController;
                changeDirection.rotatorReference = rotator;
                break;
            case 12:
                GameObject wormholeObject = Contact("Wormhole", levelSetup, null, 0, -2.2f);
                var wormhole = wormholeObject.AddComponent<WormholeController>();
                // The tagged enemies sit on either side at x -1.8 and 1.8. The wormhole field
                // points back to the wormhole's own object.
                wormhole.previousEnemy = Contact("PreviousEnemy", levelSetup, "Enemy", -1.8f);
                wormhole.nextEnemy = Contact("NextEnemy", levelSetup, "Enemy", 1.8f);
                wormhole.wormhole = wormholeObject;
                wormhole.wormholeSprite = Add<SpriteRenderer>("WormholeSprite", wormholeObject).transform;
                wormhole.nextEnemyScaleValue = 1;
                wormhole.lerpSpeed = 5;
                break;
            case 13:
                var switcheroo = Add<DoubleSwitcherooHandler>("DoubleSwitcheroo");
                // Two tagged switcheroos are placed opposite each other at y 1.8 and -1.8.
                switcheroo.firstSwitcheroo = Contact("FirstSwitcheroo", levelSetup, "Enemy", 0, 1.8f);
                switcheroo.secondSwitcheroo = Contact("SecondSwitcheroo", levelSetup, "Enemy", 0, -1.8f);
                switcheroo.timeToFlipSwitcheroos = 5;
                break;
            case 14:
                var tracks = Contact("TrackSwitch", levelSetup, null, 0, -2.2f).AddComponent<MultipleTracksHandler>();
                tracks.cameraHolder = cameraHolder.transform;
                // The camera holder's target and the second rotation axis are both at y -4.5, so
                // the camera and the second track share a centre.
                tracks.cameraHolderNewPos = new Vector3(0, -4.5f, 0);
                tracks.lerpSpeed = 2;
                // Hazards gets no player holder parameter, so it is found by the name given in
                // Level.
                tracks.playerHolder = Host.Find("PlayerHolder").transform;
                tracks.player = player.transform;
                tracks.firstRotationAxis = Obj("FirstAxis").transform;
                tracks.secondRotationAxis = Obj("SecondAxis").transform;
                tracks.secondRotationAxis.localPosition = new Vector3(0, -4.5f, 0);
                tracks.playerRotSpeed = 100;
                tracks.beforeSwitchSpeedMultiplier = 1;
                // The multiplier goes from 1 before the switch to -1 after it.
                tracks.afterSwitchSpeedMultiplier = -1;
                tracks.nextPlayerOutsideLocation = 2.2f;
                tracks.nextPlayerInsideLocation = 1.4f;
                tracks.switcherooParticles = Add<ParticleSystem>("SwitcherooParticles");
                tracks.previousTrackSprites = new[] { track };
                tracks.nextTrackSprites = new[] { Add<SpriteRenderer>("NextTrack") };
                // The previous colliders come from the level's default "Enemy". The next track's
                // enemy is a root contact at y -2.2.
                tracks.prevColliders = new Collider2D[] { Host.Find("Enemy").GetComponent<Collider2D>() };
                tracks.nextColliders = new Collider2D[] { Contact("NextTrackEnemy", null, "Enemy", 0, -2.2f).GetComponent<Collider2D>() };
                tracks.gcReference = gameController;
                tracks.acReference = audio;
                var shadowCopy = Add<TrackShadowCopy>("TrackShadowCopy");
                shadowCopy.prevTrackShadow = trackShadow;
                shadowCopy.nextTrackShadow = Add<SpriteRenderer>("NextTrackShadow");
                break;
            case 15:
                var later = Add<StartGameObjectAfterSometime>("StartAfterSomeTime");
                later.seconds = 3;
                // Contact creates the late enemy active, so it is turned off here for the timed
                // script to enable after 3.
                later.gameobjectToEnable = Contact("LateEnemy", levelSetup, "Enemy", 0, -1.8f);
                later.gameobjectToEnable.SetActive(false);
                // One animated root object carries both the sound event script and the camera
                // shake event.
                GameObject centrePiece = Animated("CentrePiece").gameObject;
                var centrePieceSound = centrePiece.AddComponent<CentrePieceSoundEvent>();
                centrePieceSound.centrePieceSoundSource = Add<AudioSource>("CentrePieceAudio");
                centrePieceSound.centrePieceClip = new AudioClip("CentrePieceSound");
                centrePiece.AddComponent<CameraShakeEvent>();
                break;
        }
    }

    /// <summary>
    /// Builds the endless scene. The player rides a holder followed by the camera, with tagged
    /// colliders fixed above and below. Enemies, potions and waves are set up as prefabs for the
    /// pooler, and colour, character, distance and button scripts are added.
    /// </summary>
    static void EndlessMode()
    {
        AudioSource uiAudio = Add<AudioSource>("UIAudio");
        var audio = Add<EndlessAudioController>("EndlessAudio");
        audio.playerAudioSource = Add<AudioSource>("PlayerAudio");
        audio.playerSwitchClip = new AudioClip("Switch");
        audio.bgMusicSource = Add<AudioSource>("BgMusic");
        audio.bgMusicSource.clip = new AudioClip("EndlessMusic");
        audio.newHighscoreAudioSource = Add<AudioSource>("HighscoreAudio");
        audio.newHighscoreAudioClip = new AudioClip("NewHighscore");
        audio.collectibleAudioSource = Add<AudioSource>("CollectibleAudio");
        audio.collectibleClip = new AudioClip("PotionSound");
        audio.gameOverSource = Add<AudioSource>("GameOverAudio");
        audio.gameOverClips = Clips("Boo", 3);

        GameObject playerHolder = Obj("PlayerHolder");
        // The player starts at x -0.6, equal to playerLeftSidePos; the right side is 0.6.
        GameObject player = Contact("Player", playerHolder, "Player", -0.6f);
        var playerSprite = Add<SpriteRenderer>("PlayerSprite", player);
        GameObject trailParent = Obj("TrailParent", player);

        GameObject cameraObject = Obj("MainCamera");
        cameraObject.transform.localPosition = new Vector3(0, 0, -10);
        var mainCamera = cameraObject.AddComponent<Camera>();
        cameraObject.AddComponent<CameraShaker>();
        cameraObject.AddComponent<CameraFollowPlayer>().playerTransform = player.transform;
        // The top and bottom colliders are children of the camera at local y 7 and -7, with their
        // own tags.
        Contact("TopCollider", cameraObject, "EndlessTopCollider", 0, 7);
        Contact("BottomCollider", cameraObject, "EndlessBottomCollider", 0, -7);

        var game = Add<EndlessGameController>("EndlessGame");
        game.playerHolder = playerHolder.transform;
        game.movementSpeed = 2;
        game.frequency = 1;
        game.magnitude = 1.5f;
        game.playerTransform = player.transform;
        game.playerLeftSidePos = -0.6f;
        game.playerRightSidePos = 0.6f;
        game.lerpSpeed = 15;
        game.playerSpriteRenderer = playerSprite.transform;
        game.playerRotSpeed = 300;
        game.bgPatternAnimator = Animated("BgPattern");
        game.sidePatternAnimator = Animated("SidePattern");
        game.audioControllerReference = audio;

        // The game-over panel and its trigger start hidden. The trigger holds the panel, and the
        // player controller gets both.
        GameObject gameOverPanel = Obj("GameOverPanel", null, false);
        gameOverPanel.AddComponent<EndlessAdsGameOver>();
        GameObject gameOverTrigger = Obj("GameOverTrigger", null, false);
        gameOverTrigger.AddComponent<GameOverTriggerEvent>().gameOverPanel = gameOverPanel;
        gameOverTrigger.AddComponent<EndlessGAGameOverEvent>();

        var playerController = player.AddComponent<EndlessPlayerController>();
        playerController.playerSR = playerSprite;
        playerController.playerMask = Obj("PlayerMask", player);
        playerController.gameOverTrigger = gameOverTrigger;
        playerController.gameOverPanel = gameOverPanel;
        // The blinking Animator is added to the player object itself.
        playerController.playerBlinkingAnimator = player.AddComponent<Animator>();
        playerController.gameOverParticles = Add<ParticleSystem>("GameOverParticles");
        playerController.potionParticles = Add<ParticleSystem>("PotionParticles");
        playerController.acReference = audio;
        playerController.checkNetAnimator = Animated("CheckNetwork");
        // The network-check holder is the animator's own object, hidden after assignment.
        playerController.checkNetworkHolder = playerController.checkNetAnimator.gameObject;
        playerController.checkNetworkHolder.SetActive(false);

        var timer = Add<EndlessTimerController>("EndlessTimer");
        timer.maxSlowMoUsageTime = 3;
        timer.slowMoSliderImage = Add<Image>("SlowMoBar");
        Add<EndlessSpeedHandler>("SpeedHandler");

        var score = Add<EndlessScoreController>("Score");
        score.currentScoreText = Add<TMP_Text>("ScoreText");
        score.highscoreText = Add<TMP_Text>("HighscoreText");
        score.newHighscorePanel = Obj("NewHighscorePanel", null, false);
        score.newHighscorePanel.AddComponent<NewHighscoreSOundEvent>().acReference = audio;
        score.audioControllerReference = audio;

        // The potion prefab gets the Collectible tag, a collider, a sprite and a glow child that
        // is started right away.
        GameObject potion = Host.Prefab("EndlessPotion");
        potion.tag = "Collectible";
        potion.AddComponent<CircleCollider2D>();
        potion.AddComponent<SpriteRenderer>();
        Add<ParticleSystem>("EndlessPotionGlow", potion).Play();
        // The enemy kinds, in the order in which the score lets them in: two at first, up to six.
        GameObject[] enemies = new[] { "Blob", "Spike", "Mummy", "ArmMonster", "Saw", "Ghost" }.Select(kind =>
        {
            // Each kind is a prefab named after it, with a tagged body child at y 1. Only Mummy
            // and ArmMonster get an extra script; the other four have just the body.
            GameObject enemy = Host.Prefab(kind);
            GameObject body = Contact(kind + "Body", enemy, "Enemy", 0, 1);
            if (kind == "Mummy")
            {
                var mummy = enemy.AddComponent<EndlessMummy>();
                // The mummy moves between -0.6 and 0.6, the same two positions as the player
                // sides.
                mummy.yInsidePos = -0.6f;
                mummy.yOutsidePos = 0.6f;
                mummy.shiftTimeOffset = 0.3f;
                mummy.mummyHolderTransform = body.transform;
                mummy.lerpSpeed = 5;
            }
            else if (kind == "ArmMonster")
            {
                enemy.AddComponent<EndlessRotatingArmMonster>();
            }
            return enemy;
        }).ToArray();
        var pooler = Add<EndlessSineWavePooler>("WavePooler");
        pooler.objectPoolSize = 5;
        pooler.repeatingSpawnRate = 3;
        // Five wave prefabs, Wave0 to Wave4, for a pool of size 5. Each wave gets an enemy spawner
        // holding all six enemy prefabs at y 3, a potion spawner at -3 and a DestroyObject child
        // at 6.
        pooler.sineWavePrefab = Enumerable.Range(0, 5).Select(i =>
        {
            GameObject wave = Host.Prefab("Wave" + i);
            Contact("Wave" + i + "Enemies", wave, null, 0, 3).AddComponent<SpawnEnemiesOnSineWave>().enemyPrefab = enemies;
            Contact("Wave" + i + "Potion", wave, null, 0, -3).AddComponent<SpawnCollectiblesOnSineWave>().collectiblePrefab = potion;
            Contact("Wave" + i + "Bottom", wave, null, 0, 6).AddComponent<DestroyObject>();
            return wave;
        }).ToArray();

        var colors = Add<EndlessColorManager>("EndlessColors");
        colors.mainCamera = mainCamera;
        // The renderers are added onto the two pattern objects created with Animators above, so
        // each carries both components.
        colors.bgPatternRenderer = game.bgPatternAnimator.gameObject.AddComponent<SpriteRenderer>();
        colors.bgPatternRenderer2 = game.sidePatternAnimator.gameObject.AddComponent<SpriteRenderer>();
        // Five background colours, the three theme colours plus two more, line up with the five
        // BgPattern sprites below.
        colors.bgColors = new[] { themeColors[0], themeColors[1], themeColors[2], new Color(0.2f, 0.5f, 0.8f), new Color(0.2f, 0.7f, 0.4f) };
        colors.bgPatternSprites = Sprites("BgPattern", 5);

        // Set up the same way as the level characters: 23 sprites, matching trails, and equal
        // start and end trail colours.
        var customization = Add<EndlessCharacterCustomization>("EndlessCharacter");
        customization.playerSpriteRenderer = playerSprite;
        customization.characters = Sprites("Character", Characters);
        customization.trails = Trails();
        customization.trailParentTransform = trailParent.transform;
        customization.colorLerpSpeed = 10;
        customization.blackTrailStartColor = customization.blackTrailEndColor = black;
        customization.whiteTrailStartColor = customization.whiteTrailEndColor = white;

        var distance = Add<DistanceIndicator>("Distance");
        distance.distanceIndicatorAnimator = Animated("DistanceMarker");
        // The distance text is a child of the animated marker. Both timings are 5.
        distance.distanceInMeterText = Add<TMP_Text>("DistanceText", distance.distanceIndicatorAnimator.gameObject);
        distance.firstTime = 5;
        distance.repeatingTime = 5;

        var buttons = Add<EndlessButtonsController>("EndlessButtons");
        buttons.uiAudioSource = uiAudio;
        buttons.buttonSoundClip = new AudioClip("ButtonClick");
    }
}
