/*
 * Builds the game's objects in code under two inactive roots, then opens the main menu. Awake
 * creates the camera, the board, the NGUI root and the UI camera. It adds the managers under one
 * Managers object and hands each the objects it needs, building screens under the UI camera and
 * dialog, tile and badge templates under the Prefabs root. Nothing runs while Scene is inactive.
 * Activating it at the end starts the components with their fields already set; the Prefabs root
 * is never activated here.
 */
using System.Collections.Generic;
using Com.Cyvotix.FlipTheBoard.BoardView;
using Com.Cyvotix.FlipTheBoard.InputHandlers;
using Com.Cyvotix.FlipTheBoard.Integration;
using Com.Cyvotix.FlipTheBoard.Managers;
using Com.Cyvotix.FlipTheBoard.Moves;
using Com.Cyvotix.FlipTheBoard.Sound;
using Com.Cyvotix.FlipTheBoard.Static;
using Com.Cyvotix.FlipTheBoard.Storage;
using Com.Cyvotix.FlipTheBoard.Tutorial;
using Com.Cyvotix.FlipTheBoard.UI;
using Com.Cyvotix.Managers;
using UnityEngine;

namespace Com.Cyvotix.FlipTheBoard
{
    /// <summary>
    /// Builds in code what the scene would hold and opens the main menu. Everything is built under
    /// an inactive root and wired first, so every Awake sees its fields, as in a loaded scene.
    /// </summary>
    public class GameStarter : MonoBehaviour
    {
        /// <summary>
        /// Read once in Awake and handed to BuildManager, so it has to be set while this object is
        /// still inactive.
        /// </summary>
        public BuildTypes buildType;

        /// <summary>
        /// Root of the live hierarchy; it stays inactive until the end of Awake.
        /// </summary>
        GameObject _scene;
        /// <summary>
        /// Inactive root of the objects passed to managers as prefabs, so none of their components
        /// run here.
        /// </summary>
        GameObject _prefabs;
        /// <summary>
        /// The UI camera's object, which is the parent of every panel and serves as dialogParent
        /// and storyParent.
        /// </summary>
        GameObject _ui;

        void Awake() {
            // Created inactive, so every component added under it waits for its Awake until Scene
            // is activated at the end.
            _scene = Root("Scene");
            _prefabs = Root("Prefabs");

            GameObject mainCamera = Make("Main Camera", _scene);
            mainCamera.tag = "MainCamera";
            // Placed at z 10 and turned half round about y, the camera looks down -z at the board
            // at the origin, so screen right is world -x.
            mainCamera.AddComponent<Camera>();
            mainCamera.transform.position = new Vector3(0, 0, 10);
            mainCamera.transform.rotation = Quaternion.Euler(0, 180, 0);
            GameObject board = Make("Board", _scene);
            // Host finds the board by this tag, both to read tiles and to wait for BoardRotator to
            // settle.
            board.tag = "Board";
            BoardRotator boardRotator = board.AddComponent<BoardRotator>();
            // An empty object that is only tagged.
            Make("Storage", _scene).tag = "Storage";

            GameObject uiRoot = Make("UI Root", _scene);
            // Puts the UI 1000 units along x, away from the board at the origin.
            uiRoot.transform.position = new Vector3(1000, 0, 0);
            UIRoot root = uiRoot.AddComponent<UIRoot>();
            root.manualHeight = 1280;
            _ui = Make("Camera", uiRoot);
            _ui.AddComponent<UICamera>();

            GameObject managers = Make("Managers", _scene);
            // Each Add makes a separate child of Managers, named after the component type.
            GameManager gameManager = Add<GameManager>(managers);
            gameManager.boardParent = board;
            gameManager.boardConstructor = Add<BoardConstructor>(managers);
            // StoryManager is fetched from GameManager's own object, not added here; storyParent
            // and storyPrefab are set on whatever that call returns.
            StoryManager storyManager = gameManager.GetComponent<StoryManager>();
            storyManager.storyParent = _ui;
            // A story template under Prefabs, with a cancel button and an empty LabelStory.
            storyManager.storyPrefab = Dialog("PanelStory");
            Label(storyManager.storyPrefab, "LabelStory", "");
            // A sound path with no resource behind it loads as null.
            Add<AchievementManager>(managers).moveClip = Load<AudioClip>("Sounds/Move");
            Add<MoveManager>(managers);
            Add<MoveStorage>(managers);
            Add<TubesPool>(managers);
            Add<PathFinder>(managers);
            Add<BubbleConnectorMouseInput>(managers);
            Add<RotationInput>(managers);
            Add<AdsManager>(managers);
            Add<AnalyticsManager>(managers);
            Add<AndroidAppRater>(managers);
            Add<AndroidBonusManager>(managers);
            // The build type set on this starter before it was activated.
            Add<BuildManager>(managers).buildType = buildType;
            Add<SoundManager>(managers).music = Load<AudioClip>("Sounds/Music");
            // Each storage is filled right after it is added, still before any Awake runs.
            BuildMaterials(Add<MaterialStorage>(managers));
            BuildPhrases(Add<PhrasesStorage>(managers));
            BuildAtlases(Add<AtlasSwitcher>(managers));

            DialogManager dialogManager = Add<DialogManager>(managers);
            dialogManager.dialogParent = _ui;
            // Dialog templates live under Prefabs. Their labels start empty, except the rate-us
            // text.
            dialogManager.resetProgressDialogPrefab = Dialog("DialogResetProgress");
            Label(dialogManager.resetProgressDialogPrefab, "LabelTitle", "");
            Label(dialogManager.resetProgressDialogPrefab, "LabelText", "");
            Button<ButtonConfirmResetProgress>(dialogManager.resetProgressDialogPrefab, "ButtonConfirmReset");
            dialogManager.rateUsDialogPrefab = Dialog("DialogRateUs");
            Label(dialogManager.rateUsDialogPrefab, "LabelText", "Enjoying the game? Rate it!");
            Button<ButtonConfirmRate>(dialogManager.rateUsDialogPrefab, "ButtonConfirmRate");

            TutorialManager tutorialManager = Add<TutorialManager>(managers);
            // Starts disabled, so its Update does not run until something enables it.
            tutorialManager.enabled = false;
            tutorialManager.uiRoot = root;
            GameObject tutorial = Make("Tutorial", _ui);
            tutorialManager.stepNameLabel = Label(tutorial, "LabelTutStepName", "");
            tutorialManager.stepDescriptionLabel = Label(tutorial, "LabelTutStepDescription", "");
            // The hint sprite starts inactive.
            tutorialManager.hint = Sprite(tutorial, "TutorialHint", false).gameObject;
            InputValidator inputValidator = Add<InputValidator>(managers);
            inputValidator.boardRotator = boardRotator;
            inputValidator.tutorialManager = tutorialManager;

            UIManager uiManager = Add<UIManager>(managers);
            uiManager.backgroundController = BuildBackgrounds();
            // ExternalAchievementManager is added inside this call so that BuildMainMenu can hand
            // it the achievement and leaderboard buttons.
            uiManager.mainMenu = BuildMainMenu(Add<ExternalAchievementManager>(managers));
            // Added after the main menu's QuitButtonAction, so a back key that opens the main menu
            // is not also taken there as the quit key in the same frame.
            Add<BackButtonAction>(managers);
            // Panel builds every screen inactive; UIManager holds all of them.
            uiManager.levelPacksList = BuildLevelPacksList();
            uiManager.levelPackGrid = BuildLevelPackGrid(uiManager);
            uiManager.gameScreen = BuildGameScreen(uiManager, tutorialManager);
            uiManager.levelComplete = BuildLevelComplete(uiManager, tutorialManager);
            uiManager.settings = BuildSettings();
            // The about screen needs no builder of its own: it has one label and a back button.
            uiManager.about = Panel("PanelAbout");
            Label(uiManager.about, "LabelAbout", "A puzzle of pipes on both sides of a board.");
            Button<ButtonToMainMenu>(uiManager.about, "ButtonBackFromAbout");

            // Activates the live hierarchy, so every Awake and OnEnable under it runs now, with
            // all the wiring above in place.
            _scene.SetActive(true);
            // Called only after activation, so UIManager's own Awake has already run.
            uiManager.ShowMainMenu();
        }

        GameBackgroundController BuildBackgrounds() {
            // Unlike the panels, this parent starts active; each background sprite under it starts
            // inactive.
            GameObject backgrounds = Make("Backgrounds", _ui);
            backgrounds.tag = "ShakePanel";
            GameBackgroundController controller = backgrounds.AddComponent<GameBackgroundController>();
            controller.menuBackground = Sprite(backgrounds, "BackgroundMenu", false).gameObject;
            controller.cityBackground = Sprite(backgrounds, "BackgroundCity", false).gameObject;
            controller.factoryBackground = Sprite(backgrounds, "BackgroundFactory", false).gameObject;
            controller.labBackground = Sprite(backgrounds, "BackgroundLaboratory", false).gameObject;
            controller.cottageTownBackground = Sprite(backgrounds, "BackgroundCottageTown", false).gameObject;
            // Only the factory background gets steam: a SteamController fed by two particle
            // systems, Steam1 and Steam2, built as its children.
            controller.factoryBackground.AddComponent<SteamController>().steamSources = new List<ParticleSystem> {
                Add<ParticleSystem>(controller.factoryBackground, "Steam1"), Add<ParticleSystem>(controller.factoryBackground, "Steam2")
            };
            return controller;
        }

        GameObject BuildMainMenu(ExternalAchievementManager externalAchievementManager) {
            GameObject panel = Panel("PanelMainMenu");
            // QuitButtonAction sits on the menu panel itself, so its updates run only while the
            // menu is active.
            panel.AddComponent<QuitButtonAction>();
            Button<ButtonPlay>(panel, "ButtonPlay");
            Button<ButtonToSettings>(panel, "ButtonSettings");
            Button<ButtonToAbout>(panel, "ButtonAbout");
            externalAchievementManager.achievementsButton = Button<ButtonShowAch>(panel, "ButtonAchievements");
            externalAchievementManager.leaderboardsButton = Button<ButtonShowLB>(panel, "ButtonLeaderboards");
            // Both external-service buttons start hidden.
            externalAchievementManager.achievementsButton.SetActive(false);
            externalAchievementManager.leaderboardsButton.SetActive(false);
            Button<ButtonLightomania>(panel, "ButtonPromo");
            UISprite banner = Sprite(panel, "PromoBanner", true);
            // The banner sits 590 units below the panel centre and is scaled to 720 by 100.
            banner.transform.localPosition = new Vector3(0, -590, 0);
            banner.transform.localScale = new Vector3(720, 100, 1);
            PromoBannerController promo = banner.gameObject.AddComponent<PromoBannerController>();
            promo.banner = banner;
            // The banner's controller gets the sprite and a TweenPosition on the same object.
            promo.tween = banner.gameObject.AddComponent<TweenPosition>();
            return panel;
        }

        GameObject BuildLevelPacksList() {
            GameObject panel = Panel("PanelLevelPacks");
            LevelPackManager packManager = panel.AddComponent<LevelPackManager>();
            // Only the laboratory and cottage town buttons are kept by LevelPackManager, which
            // also gets their unlock labels below.
            PackButton(panel, LevelPackNames.City);
            PackButton(panel, LevelPackNames.Factory);
            packManager.labButton = PackButton(panel, LevelPackNames.Laboratory);
            packManager.cottageTownButton = PackButton(panel, LevelPackNames.CottageTown);
            // The stars left to unlock show with the locked look only.
            packManager.labButton.levelPackAdditionalInfo = Label(packManager.labButton.levelPackIconDisabled, "LabelUnlockLaboratory", "");
            packManager.cottageTownButton.levelPackAdditionalInfo = Label(packManager.cottageTownButton.levelPackIconDisabled, "LabelUnlockCottageTown", "");
            packManager.labelCollectedStarsCity = Label(panel, "LabelStarsCity", "");
            packManager.labelCollectedStarsFactory = Label(panel, "LabelStarsFactory", "");
            packManager.labelCollectedStarsLab = Label(panel, "LabelStarsLaboratory", "");
            packManager.labelCollectedStarsCottageTown = Label(panel, "LabelStarsCottageTown", "");
            Button<ButtonToMainMenu>(panel, "ButtonBackToMainMenu");
            return panel;
        }

        /// <summary>
        /// The button's object is named Button plus the pack name. Its enabled icon starts active
        /// and its disabled icon inactive.
        /// </summary>
        ButtonToSpecificLevelPack PackButton(GameObject panel, string packName) {
            GameObject go = Button<ButtonToSpecificLevelPack>(panel, "Button" + packName);
            ButtonToSpecificLevelPack button = go.GetComponent<ButtonToSpecificLevelPack>();
            button.levelPackName = packName;
            button.levelPackIconEnabled = Sprite(go, "IconEnabled", true).gameObject;
            button.levelPackIconDisabled = Sprite(go, "IconDisabled", false).gameObject;
            return button;
        }

        GameObject BuildLevelPackGrid(UIManager uiManager) {
            GameObject panel = Panel("PanelLevelGrid");
            DIsplayPackNameController packName = panel.AddComponent<DIsplayPackNameController>();
            packName.cityName = Label(panel, "PackNameCity", "City").gameObject;
            packName.factoryName = Label(panel, "PackNameFactory", "Factory").gameObject;
            packName.labName = Label(panel, "PackNameLaboratory", "Laboratory").gameObject;
            packName.cottageTownName = Label(panel, "PackNameCottageTown", "Cottage Town").gameObject;
            // Level tiles go under this empty Grid; the tile template itself is built under
            // Prefabs below.
            uiManager.levelTilesParent = Make("Grid", panel);
            Button<ButtonToLevelPacksListFromGrid>(panel, "ButtonBackToPacks");

            GameObject tile = Button<ButtonLevelTile>(_prefabs, "LevelTile");
            DisplayAchievementController display = tile.AddComponent<DisplayAchievementController>();
            // All eight state sprites start inactive, and both labels are switched off as well.
            display.locked = Sprite(tile, "Locked", false);
            display.greyStar1 = Sprite(tile, "GreyStar1", false);
            display.greyStar2 = Sprite(tile, "GreyStar2", false);
            display.greyStar3 = Sprite(tile, "GreyStar3", false);
            display.goldStar1 = Sprite(tile, "GoldStar1", false);
            display.goldStar2 = Sprite(tile, "GoldStar2", false);
            display.goldStar3 = Sprite(tile, "GoldStar3", false);
            display.superAchievement = Sprite(tile, "Super", false);
            display.greyLabel = Label(tile, "LabelGrey", "");
            display.blueLabel = Label(tile, "LabelBlue", "");
            display.greyLabel.gameObject.SetActive(false);
            display.blueLabel.gameObject.SetActive(false);
            uiManager.levelTilePrefab = tile;
            return panel;
        }

        GameObject BuildGameScreen(UIManager uiManager, TutorialManager tutorialManager) {
            GameObject panel = Panel("PanelGame");
            uiManager.timerLabel = Label(panel, "LabelTimer", "");
            uiManager.pairLabel = Label(panel, "LabelPairs", "");
            // The move count starts at 0; the other game labels start empty.
            uiManager.moveCountLabel = Label(panel, "LabelMoves", "0");
            uiManager.messageLabel = Label(panel, "LabelMessage", "");
            uiManager.shoutLabel = Label(panel, "LabelShout", "");
            // Each reload button is given the same tutorialManager, here and on the level-complete
            // screen.
            Button<ButtonReloadCurrentLevel>(panel, "ButtonReload").GetComponent<ButtonReloadCurrentLevel>().tutorialManager = tutorialManager;
            Button<ButtonBackToCurrentLevelPackGrid>(panel, "ButtonBackToGrid");
            return panel;
        }

        GameObject BuildLevelComplete(UIManager uiManager, TutorialManager tutorialManager) {
            GameObject panel = Panel("PanelLevelComplete");
            GameObject stars = Make("Stars", panel);
            ShowLevelCompleteController controller = stars.AddComponent<ShowLevelCompleteController>();
            // Four empty slots for the items earned on a level.
            controller.achievementItemParents = new List<GameObject> {
                Make("Slot1", stars), Make("Slot2", stars), Make("Slot3", stars), Make("Slot4", stars)
            };
            // Star and super-badge templates built under Prefabs; see AchievementItem.
            controller.achievementStar = AchievementItem("Star");
            controller.achievementSuper = AchievementItem("SuperBadge");
            UILabel praise = Label(panel, "LabelPraise", "");
            // The praise label gets its controller and an Animation on the same object.
            controller.praiseLabel = praise.gameObject.AddComponent<PraiseLabelController>();
            controller.praiseLabel.label = praise;
            praise.gameObject.AddComponent<Animation>();
            uiManager.levelCompleteController = controller;
            // The Next button's object is also handed to the PanelLevelCompleteController on the
            // panel.
            panel.AddComponent<PanelLevelCompleteController>().buttonNext = Button<ButtonLoadNextLevel>(panel, "ButtonNext");
            Button<ButtonToGridFromWinningScreen>(panel, "ButtonWinToGrid");
            Button<ButtonReloadCurrentLevel>(panel, "ButtonWinReload").GetComponent<ButtonReloadCurrentLevel>().tutorialManager = tutorialManager;
            return panel;
        }

        /// <summary>
        /// A star or the super badge: its animation's event calls AchievementBehaviour.PlaySound.
        /// </summary>
        GameObject AchievementItem(string name) {
            GameObject item = Sprite(_prefabs, name, true).gameObject;
            // The same star sound is assigned to both the star and the badge.
            item.AddComponent<AchievementBehaviour>().sound = Load<AudioClip>("Sounds/Star");
            Add<ParticleSystem>(item, "Particles");
            AnimationClip clip = new AnimationClip();
            // This event, at the default time of 0, is the only content the clip holds.
            AnimationEvent playSound = new AnimationEvent();
            playSound.functionName = "PlaySound";
            clip.AddEvent(playSound);
            Animation animation = item.AddComponent<Animation>();
            animation.clip = clip;
            // Nothing plays on activation; the clip runs only when started from code.
            animation.playAutomatically = false;
            return item;
        }

        GameObject BuildSettings() {
            GameObject panel = Panel("PanelSettings");
            Toggle(panel, "ToggleMusic", AudioType.Music);
            Toggle(panel, "ToggleSound", AudioType.Sound);
            Button<ButtonResetProgress>(panel, "ButtonResetProgress");
            Button<ButtonToMainMenu>(panel, "ButtonBackFromSettings");
            return panel;
        }

        void Toggle(GameObject panel, string name, AudioType audioType) {
            GameObject go = Button<ToggleButtonController>(panel, name);
            ToggleButtonController toggle = go.GetComponent<ToggleButtonController>();
            // The disabled look starts inactive.
            toggle.disabledSprite = Sprite(go, "Disabled", false);
            toggle.label = Label(go, "Label", "");
            toggle.audioType = audioType;
            // The texts come from the enum name: AudioType.Music gives "Music on" and "Music off".
            toggle.enabledText = audioType + " on";
            toggle.disabledText = audioType + " off";
        }

        void BuildMaterials(MaterialStorage storage) {
            // One texture, Art/Blank, serves as every pack's tile and hole texture.
            Texture texture = Load<Texture>("Art/Blank");
            storage.tileShader = Shader.Find("Diffuse");
            storage.cityTileTexture = storage.cityHoleTexture = storage.factoryTileTexture = storage.factoryHoleTexture = texture;
            storage.labTileTexture = storage.labHoleTexture = storage.cottageTownTileTexture = storage.cottageTownHoleTexture = texture;
            storage.defaultTintColor = Color.white;
            storage.redTintColor = Color.red;
            storage.greenTintColor = Color.green;
            storage.blueTintColor = Color.blue;
            // Brown is mixed from 0.6 red, 0.4 green and 0.2 blue, and the same value colours
            // brownMaterial.
            storage.brownTintColor = new Color(0.6f, 0.4f, 0.2f);
            storage.magentaTintColor = Color.magenta;
            storage.yellowTintColor = Color.yellow;
            // Eight materials from the Diffuse shader, each named and coloured; obstacles are
            // grey.
            storage.defaultMaterial = NewMaterial(storage.tileShader, "Default", Color.white);
            storage.obstacleMaterial = NewMaterial(storage.tileShader, "Obstacle", Color.grey);
            storage.redMaterial = NewMaterial(storage.tileShader, "Red", Color.red);
            storage.greenMaterial = NewMaterial(storage.tileShader, "Green", Color.green);
            storage.blueMaterial = NewMaterial(storage.tileShader, "Blue", Color.blue);
            storage.brownMaterial = NewMaterial(storage.tileShader, "Brown", storage.brownTintColor);
            storage.magentaMaterial = NewMaterial(storage.tileShader, "Magenta", Color.magenta);
            storage.yellowMaterial = NewMaterial(storage.tileShader, "Yellow", Color.yellow);
        }

        static Material NewMaterial(Shader shader, string name, Color color) {
            // A new Material is made on each call, so no two colours share one.
            Material material = new Material(shader);
            material.name = name;
            material.color = color;
            return material;
        }

        static void BuildPhrases(PhrasesStorage phrases) {
            phrases.noStarPraises = new List<string> {"Done. Try it faster, with fewer moves."};
            phrases.oneStarPraises = new List<string> {"Not bad!", "It flows."};
            phrases.twoStarPraises = new List<string> {"Good job!", "Nice plumbing!"};
            phrases.allStarPraises = new List<string> {"Great!", "Excellent!"};
            phrases.perfectPraises = new List<string> {"Perfect!", "Master of pipes!"};
            phrases.unhappyShouts = new List<string> {"Oh no!", "Hmm..."};
            phrases.notAllTilesOccupiedText = "Every tile must be covered by a pipe.";
            phrases.resetProgressTitle = "Reset progress";
            phrases.resetProgressText = "All your stars and unlocked levels will be lost. Are you sure?";
            phrases.startCityStory = "The city's pipes are broken. Connect the hydrants to bring the water back.";
            phrases.startFactoryStory = "The factory needs water to run. Join its pipes.";
            phrases.startLabStory = "The laboratory's pipes are a maze. Mind the holes.";
            phrases.startCottageTownStory = "The cottage town waits for its water. One last job.";
            phrases.endCityStory = "The city has water again. The factory calls for you.";
            phrases.endFactoryStory = "The factory is running. On to the laboratory.";
            phrases.endLabStory = "The laboratory works again. The cottage town is next.";
            phrases.endCottageTownStory = "Every house has water. The water flows everywhere!";
            // The tutorial names and descriptions pair by index, four of each.
            phrases.tutStepNames = new List<string> {"Connect", "Through the hole", "Flip", "Finish"};
            phrases.tutStepDescriptions = new List<string> {
                "Drag from the top-left green hydrant to the other green hydrant.",
                "Lead the red pipe into the hole.",
                "Swipe sideways to flip the board.",
                "Lead the red pipe from the hole to the red hydrant."
            };
        }

        void BuildAtlases(AtlasSwitcher switcher) {
            // Two reference atlases, each a UIAtlas on its own object under Prefabs.
            switcher.referenceAtlas_1 = Add<UIAtlas>(_prefabs, "ReferenceAtlas1");
            switcher.referenceAtlas_2 = Add<UIAtlas>(_prefabs, "ReferenceAtlas2");
            switcher.availableAtalses_1 = AtlasVariants("Atlas1");
            switcher.availableAtalses_2 = AtlasVariants("Atlas2");
        }

        static List<AtlasSwitcher.AtlasInfo> AtlasVariants(string atlasName) {
            List<AtlasSwitcher.AtlasInfo> variants = new List<AtlasSwitcher.AtlasInfo>();
            // Each atlas name gets two variants: SD with cutOffHeight 0 and HD with 960.
            foreach (string qualifier in new[] {"SD", "HD"}) {
                AtlasSwitcher.AtlasInfo info = new AtlasSwitcher.AtlasInfo();
                info.cutOffHeight = qualifier == "SD" ? 0 : 960;
                info.qualifier = qualifier;
                info.atlasName = atlasName;
                variants.Add(info);
            }
            return variants;
        }

        /// <summary>
        /// A dialog prefab with the cancel button that closes it.
        /// </summary>
        GameObject Dialog(string name) {
            // Built under Prefabs, so the template stays inactive.
            GameObject dialog = Make(name, _prefabs);
            Button<ButtonDialogCancel>(dialog, "ButtonCancel");
            return dialog;
        }

        GameObject Panel(string name) {
            GameObject panel = Make(name, _ui);
            // Deactivated on its own, so it stays hidden after Scene is activated.
            panel.SetActive(false);
            return panel;
        }

        static GameObject Root(string name) {
            GameObject root = new GameObject(name);
            // Roots have no parent and start inactive.
            root.SetActive(false);
            return root;
        }

        static GameObject Make(string name, GameObject parent) {
            GameObject go = new GameObject(name);
            // A null parent leaves the object at the scene's top level.
            if (parent != null) {
                go.transform.parent = parent.transform;
                // Setting parent keeps the world position, so the local position is reset
                // afterwards to put the child at its parent's origin.
                go.transform.localPosition = Vector3.zero;
            }
            return go;
        }

        static T Add<T>(GameObject parent) where T : Component {
            // Names the child after the type; for example, Add<MoveManager> gives a child named
            // MoveManager.
            return Add<T>(parent, typeof (T).Name);
        }

        static T Add<T>(GameObject parent, string name) where T : Component {
            return Make(name, parent).AddComponent<T>();
        }

        static GameObject Button<T>(GameObject parent, string name) where T : Component {
            GameObject button = Make(name, parent);
            button.AddComponent<T>();
            // NGUI adds a BoxCollider, and Host.DescribeScreen lists any object that has one as a
            // button.
            NGUITools.AddWidgetCollider(button);
            return button;
        }

        static UILabel Label(GameObject parent, string name, string text) {
            UILabel label = Add<UILabel>(parent, name);
            label.text = text;
            return label;
        }

        static UISprite Sprite(GameObject parent, string name, bool active) {
            UISprite sprite = Add<UISprite>(parent, name);
            sprite.gameObject.SetActive(active);
            return sprite;
        }

        static T Load<T>(string path) where T : Object {
            // Resources.Load returns null for a missing path, and the cast passes that null
            // through.
            return (T) Resources.Load(path, typeof (T));
        }
    }
}
