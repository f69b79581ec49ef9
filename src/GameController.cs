/*
 * Singleton that finds the game's managers at startup and drives additive scene loading around a
 * persistent Bootstrap scene. Every level change goes through LoadNewLevel: it parks the player in
 * Bootstrap, enters the loading state, unloads other scenes, loads the target additively, makes it
 * active and moves the player in. The spawn-point, seamless and altar variants wait for that and
 * then place the player and switch to gameplay. Menu and demo-end scenes hide the player and free
 * the cursor.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

//note: it is recommended to use a GameController like this... or GameManager...if you haven't hacks are of course possible anyways

public class GameController : MonoBehaviour
{
    /// <summary>
    /// Set in Awake to the first controller; any later copy destroys its own GameObject and leaves
    /// this unchanged.
    /// </summary>
    private static GameController _instance;
    public static GameController Instance { get { return _instance; } }


    public GameStateManager state;
    public PlayerController pc;
    public UIManager ui;
    public MessageLog log;
    public MusicManager music;
    public DebugManager debug;
    public ResetWorld reset;

    private void Awake()
    {
        if (_instance != null && _instance != this)
        {
            Destroy(this.gameObject);
        }
        else
        {
            _instance = this;
        }

        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;

        // The state manager and reset component must be on this GameObject, and the debug manager
        // on it or a child. The other managers are searched for in every open scene.
        state = GetComponent<GameStateManager>();
        pc = FindObjectOfType<PlayerController>();
        ui = FindObjectOfType<UIManager>();
        music = FindObjectOfType<MusicManager>();
        log = FindObjectOfType<MessageLog>();
        debug = GetComponentInChildren<DebugManager>();
        reset = GetComponent<ResetWorld>();
    }

    void Start()
    {
        //isopting for additive and loading game scene seperately makes more sense (to me at least...yields more control at any rate)
        if (SceneManager.sceneCount > 1)//if bootstrap + loaded scene == 2
        {
            for (int i = 0; i < SceneManager.sceneCount; i++)
            {
                Debug.Log(SceneManager.GetSceneAt(i).name);
            }

            // Scene 1 is already loaded, so LoadNewLevel only makes it active and moves the player
            // in before its first yield; the player is then placed at the "default" spawn point.
            StartCoroutine(LoadNewLevelViaSpawnPoint(SceneManager.GetSceneAt(1).name, "default"));//set active scene to the loaded scene
        }
        else
        {
            // With only one scene open, the main menu is loaded additively instead.
            StartCoroutine(LoadMainMenu());
        }

        // In the two-scene case, scene 1 is already active here. In the menu case the load is
        // still pending, so the else branch enables the player, and InitMainMenu disables it again
        // once the menu has loaded.
        if (SceneManager.GetActiveScene().name == "MainMenu")//if main menu
        {
            InitMainMenu();
        }
        else if (SceneManager.GetActiveScene().name == "DemoEnd")//if end of demo scene
        {
            InitDemoEndScene();
        }
        else
        {
            EnablePlayer();
            Cursor.visible = false;
            Cursor.lockState = CursorLockMode.Locked;
        }
    }

    /// <summary>
    /// Always starts in the Valley scene at its "default" spawn point, showing the player and
    /// locking the cursor before the load begins.
    /// </summary>
    public void NewGame()
    {
        EnablePlayer();
        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;
        string sceneName = "Valley";

        StartCoroutine(LoadNewLevelViaSpawnPoint(sceneName, "default"));
    }

    //load a new scene async
    public IEnumerator LoadNewLevel(string sceneName)
    {
        Debug.Log("Enter LoadNewLevel");

        // An already open scene is only made active and given the player; no loading state is
        // entered and nothing is unloaded.
        if (SceneManager.GetSceneByName(sceneName).isLoaded)
        {
            SceneManager.SetActiveScene(SceneManager.GetSceneByName(sceneName));
            SceneManager.MoveGameObjectToScene(pc.gameObject, SceneManager.GetSceneByName(sceneName));
            yield break;
        }

        //move player to Bootstrap temporarily to avoid unloading
        SceneManager.MoveGameObjectToScene(pc.gameObject, SceneManager.GetSceneByName("Bootstrap"));

        //change to loading state
        state.ChangeState<LoadingGameState>();

        //unload all scenes other than the bootstrap and the new one, if there are any
        for (int i = SceneManager.sceneCount - 1; i >= 0; i--)
        {
            // Counts down because each unload lowers sceneCount; counting up would skip the scene
            // that follows each removed one.
            string name = SceneManager.GetSceneAt(i).name;

            if (name != "Bootstrap" && name != sceneName)
            {
                // Runs once for each scene about to be unloaded.
                reset.ClearResettableObjects();
                AsyncOperation unloading = SceneManager.UnloadSceneAsync(SceneManager.GetSceneAt(i));
                // Yielding the AsyncOperation resumes this coroutine once the unload has finished.
                yield return unloading;
                if (unloading.isDone)
                {
                    Debug.Log("unloading complete");
                }
                else
                {
                    Debug.Log("unloading: " + unloading.progress);
                }
            }
        }

        // Additive mode keeps Bootstrap, where the player is parked, open.
        AsyncOperation loading = SceneManager.LoadSceneAsync(sceneName, LoadSceneMode.Additive);
        yield return loading;
        if (loading.isDone)
        {
            Debug.Log("loading complete");
        }
        else
        {
            Debug.Log("loading: " + loading.progress);
        }

        SceneManager.SetActiveScene(SceneManager.GetSceneByName(sceneName));
        // Each later load parks the player in Bootstrap again first, so the unload loop never
        // takes the player with the old scene.
        SceneManager.MoveGameObjectToScene(pc.gameObject, SceneManager.GetSceneByName(sceneName));

        // Fades in only when the overlay has any opacity left. The fade runs as its own coroutine,
        // so this method ends before the fade does.
        if(ui.fadeToBlack.color.a > 0)
        {
            StartCoroutine(ui.FadeFromBlack(1f));
        }
        Debug.Log("Exit LoadNewLevel");
    }

    /// <summary>
    /// Waits for the whole load, places the player, then waits one more frame before entering
    /// gameplay, whose Enter turns the gameplay input maps on.
    /// </summary>
    public IEnumerator LoadNewLevelViaSpawnPoint(string sceneName, string spawnPointID)
    {
        yield return StartCoroutine(LoadNewLevel(sceneName));
        SpawnPlayer(spawnPointID);
        yield return null;
        state.ChangeState<GameplayGameState>();
    }

    public IEnumerator LoadNewLevelSeamless(string newSceneName, string prevSceneName, Vector3 spawnOffset)
    {
        Debug.Log("Enter LoadNewLevelSeamless");

        yield return StartCoroutine(LoadNewLevel(newSceneName));

        Level newLevel = FindObjectOfType<Level>();
        Debug.Log("Found " + newLevel.name);
        // The player lands at the new level's landmark for the scene being left, shifted by
        // spawnOffset. Example: a landmark at (100, 0, 5) with offset (2, 0, 0) gives (102, 0, 5).
        Vector3 spawnLoc = newLevel.FindTransitionLandmarkPosition(prevSceneName) + spawnOffset;

        Debug.Log(spawnLoc);
        pc.transform.position = spawnLoc;
        // SyncTransforms pushes the teleport to physics straight away, so colliders and triggers
        // use the new position before the next simulation step.
        Physics.SyncTransforms();

        Debug.Log("Exit LoadNewLevelSeamless");
        yield return null;
        state.ChangeState<GameplayGameState>();
    }

    public IEnumerator LoadNewLevelViaAltar(string sceneName, string altarID)
    {
        // The test uses the player's recorded altar scene, not sceneName; DeadGameState passes
        // that same value as sceneName.
        if (pc.lastAltarScene != SceneManager.GetActiveScene().name)
        {
            yield return StartCoroutine(LoadNewLevel(sceneName));
        }
        state.ChangeState<GameplayGameState>();

        Altar[] altars = FindObjectsOfType<Altar>();
        for (int i = 0; i < altars.Length; i++)
        {
            // The first altar with a matching id wins. The player goes to its child spawn point,
            // the current weapon's object is reactivated, and the altar's own RespawnPlayer runs.
            if (altars[i].id == altarID)
            {
                Altar altar = altars[i];
                pc.transform.position = altar.GetComponentInChildren<PlayerSpawnPoint>().transform.position;
                Physics.SyncTransforms();
                pc.inventory.currentWeapon.gameObject.SetActive(true);
                altar.RespawnPlayer();
                yield break;
            }
        }
        // Reached only when no open altar has the id; the player then keeps their position.
        Debug.Log("altar ID not found!");
    }

    /// <summary>
    /// Loads MainMenu alongside whatever is open, without unloading anything or entering the
    /// loading state, then hides the player through InitMainMenu.
    /// </summary>
    public IEnumerator LoadMainMenu()
    {
        AsyncOperation loading = SceneManager.LoadSceneAsync("MainMenu", LoadSceneMode.Additive);
        yield return loading;
        if (loading.isDone)
        {
            Debug.Log("loading complete");
        }
        else
        {
            Debug.Log("loading: " + loading.progress);
        }

        SceneManager.SetActiveScene(SceneManager.GetSceneByName("MainMenu"));
        SceneManager.MoveGameObjectToScene(pc.gameObject, SceneManager.GetSceneByName("MainMenu"));
        Debug.Log("Main Menu Loaded");

        InitMainMenu();
    }

    private void InitMainMenu()
    {
        // Expects a UIMainMenu in an open scene.
        FindObjectOfType<UIMainMenu>().LoadMainMenu();

        DisablePlayer();

        Cursor.visible = true;
        Cursor.lockState = CursorLockMode.None;
    }

    private void InitDemoEndScene()
    {
        DisablePlayer();

        Cursor.visible = true;
        Cursor.lockState = CursorLockMode.None;
    }

    /// <summary>
    /// Places the player at the first spawn point whose id matches exactly. With no match the
    /// player stays where it was and only a log line is written.
    /// </summary>
    public void SpawnPlayer(string spawnPointID)
    {
        PlayerSpawnPoint[] spawns = FindObjectsOfType<PlayerSpawnPoint>();

        for (int i = 0; i < spawns.Length; i++)
        {
            if (spawns[i].id == spawnPointID)
            {
                pc.transform.position = spawns[i].transform.position;
                Physics.SyncTransforms();
                Debug.Log("placed player at spawn point: " + pc.transform.position);
                return;
            }
        }

        Debug.Log("No Spawn Point found by that name!");
    }

    /// <summary>
    /// Sets the camera to clear with the skybox, then shows the player and the gameplay UI;
    /// DisablePlayer undoes the last two but leaves the camera unchanged.
    /// </summary>
    public void EnablePlayer()
    {
        Camera.main.clearFlags = CameraClearFlags.Skybox;
        pc.gameObject.SetActive(true);
        ui.EnableGameplayUI();
    }

    public void DisablePlayer()
    {
        pc.gameObject.SetActive(false);
        ui.DisableAllUI();
    }
}
