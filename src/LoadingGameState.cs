/*
 * Loading screen state. On entry it turns all input maps off, adds the Loading scene, and caches
 * the main camera's clear flags and culling mask before changing the mask. On exit it sets the
 * gameplay rule set, unloads Loading and restores both camera values.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;

public class LoadingGameState : GameState
{
    CameraClearFlags cachedFlags;
    int cachedMask;

    public override void Enter()
    {
        base.Enter();
        PlayerInput.SetAllMapEnablerRuleSets(owner.pc, false);
        SceneManager.LoadScene("Loading", LoadSceneMode.Additive);

        //freeze the scene in it's last state
        cachedFlags = Camera.main.clearFlags;
        cachedMask = Camera.main.cullingMask;
        Camera.main.cullingMask = 5;
    }

    public override void Exit()
    {
        base.Exit();
        PlayerInput.SetMapEnablerRuleSetByTag(owner.pc, "gameplay", true);
        SceneManager.UnloadSceneAsync("Loading");

        Camera.main.clearFlags = cachedFlags;
        Camera.main.cullingMask = cachedMask;
    }

    private IEnumerator FreezeCam()
    {
        yield return null;
    }
}
