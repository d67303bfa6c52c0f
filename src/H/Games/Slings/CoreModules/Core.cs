/*
 * Acts as the scene's central hub. It holds references to the gameplay modules and exposes them as
 * static accessors through the singleton Instance, along with the difficulty config from the
 * common game config. On Start it resets the score, starts the music and purring, shows the
 * tutorial and opens the start window. It listens to the common game events for gameplay start,
 * continue and restart. In LoseGame it decides whether a fall ends the run or only restarts the
 * tutorial.
 */
using H.Common;
using H.Games.Slings.Baskets;
using H.Games.Slings.Configs;
using H.Games.Slings.Customisation;
using H.Games.Slings.Drag;
using H.Games.Slings.Player;
using H.Games.Slings.Utilities;
using UnityEngine;
using UnityEngine.Events;

namespace H.Games.Slings.CoreModules {
    public class Core : SlingsSingleton<Core> {
        [SerializeField] private GameMaster gameMaster;
        [SerializeField] private Cat player;
        [SerializeField] private ScoreController scoreController;

        [SerializeField] private SwipeController swipeController;
        [SerializeField] private BasketSpawner basketSpawner;
        [SerializeField] private CoinSpawner coinSpawner;

        [SerializeField] private BounduaryController bounduary;
        [SerializeField] private InputController inputController;
        [SerializeField] private AudioController audioController;
        [SerializeField] private UiController uiController;

        [SerializeField] private BackgroundController bgController;
        [SerializeField] private SlingsCustomisation customAsset;

        /// <summary>
        /// Only ever set to true in this class.
        /// </summary>
        [HideInInspector] public bool isGameplayStarted;
        /// <summary>
        /// Each accessor goes through Instance, so none of them can be used before the singleton
        /// exists.
        /// </summary>
        public static GameMaster Game => Instance.gameMaster;
        public static Cat Player => Instance.player;
        public static ScoreController ScoreController => Instance.scoreController;
        public static SwipeController SwipeController => Instance.swipeController;
        public static BasketSpawner BasketSpawner => Instance.basketSpawner;
        public static CoinSpawner CoinSpawner => Instance.coinSpawner;
        public static BounduaryController Bounduary => Instance.bounduary;
        public static InputController GameInput => Instance.inputController;
        public static AudioController Audio => Instance.audioController;
        public static UiController UI => Instance.uiController;
        public static BackgroundController Background => Instance.bgController;
        public static SlingsCustomisation Customisation => Instance.customAsset;

        /// <summary>
        /// Null if the custom config is not a SlingsDifficultyConfig.
        /// </summary>
        public static SlingsDifficultyConfig Difficulty => HCommon.Config.GetGameConfig().CustomConfig as SlingsDifficultyConfig;

        private void Awake() {
            // Reuses a PauseListener already on this object, or adds one.
            PauseListener pauseListener = gameObject.GetOrAddComponent<PauseListener>();
            pauseListener.AddPauseAction(OnGamePaused);
        }

        private void OnEnable() {
            // These subscriptions are removed again in OnDisable.
            HCommon.Game.OnGameplayStart += OnGameplayStart;
            HCommon.Game.OnGameContinue += OnGameContinue;
            HCommon.Game.OnGameRestart += OnGameRestart;
        }

        private void Start() {
            PrepareGame();
        }

        private void PrepareGame() {
            ScoreController.ResetScore();
            Audio.PlayBackground();
            Audio.PlayPurring();
            UI.ActivateTutorial();
            HCommon.Game.GameStart();
            HCommon.Windows.OpenStart();
            HCommon.GameplayInterface.Create(HCommon.Config.GetGameConfig().Font);
        }

        private void OnGameplayStart() {
            isGameplayStarted = true;
            // Input is unlocked only once gameplay starts, and the purring fades out at the same
            // time.
            GameInput.Unlock();
            Audio.StopPurring();
        }

        private void OnGamePaused(bool isPaused) {
            // Only pausing opens a window; resuming does nothing here.
            if (isPaused) {
                HCommon.Windows.OpenPause();
            }
        }

        private void OnGameContinue() {
            Game.Continue();
        }

        public void LoseGame() {
            // A fall with no score counts as a tutorial retry: play continues, the score resets
            // and the first tutorial step is shown, with no loss reported.
            if (ScoreController.CurrentScore.Equals(0)) {
                Game.Continue();
                ScoreController.ResetScore();
                UI.ShowTutorialFirstStep();
            } else {
                // The loss is reported first, then the best score is offered, then the death sound
                // plays, the player is killed and input is locked.
                HCommon.Game.GameLost();
                GamestateController.Instance.TrySetBestScore(ScoreController.CurrentScore);
                Audio.PlayDeath();
                Player.Kill();
                GameInput.Lock();
            }
        }

        private void OnGameRestart() {
            // A restart reloads the startup scene rather than resetting state in place.
            HCommon.Scenes.LoadStartupScene();
        }

        private void OnDisable() {
            // Unsubscribing is skipped while the app is quitting.
            if (!GameController.IsQuitting) {
                HCommon.Game.OnGameplayStart -= OnGameplayStart;
                HCommon.Game.OnGameContinue -= OnGameContinue;
                HCommon.Game.OnGameRestart -= OnGameRestart;
            }
        }
    }
}
