/*
 * Acts as a transition scene. On Start it waits for unused assets to unload, forces a garbage
 * collection, and then loads the scene named in the static NextLevel field.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using GameAnalyticsSDK;

public class LoadLevel :  MenuBaseScreen
{
    public static string NextLevel;
	
	#region Unity Functions
	private void Awake()
	{
		base.Awake();
	}
	#endregion

	IEnumerator Start()
	{
		base.Start();

		yield return Resources.UnloadUnusedAssets();

        System.GC.Collect();

        Invoke("LoadNewLevel", 0.0f);
	}

    private void Update()
    {
        base.Update();
    }

    private void LoadNewLevel()
    {
        var currLevelName = NextLevel;

        // The Contains check avoids a double suffix: "arena_ld" stays as it is. NextLevel must be
        // set first, because a null value throws here.
        if (Globals.IsLDDevice && !currLevelName.Contains("_ld"))
        {
            currLevelName += "_ld";
        }

        Application.LoadLevel(currLevelName);
    }
}
