using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// What every test starts from: a clean engine, a fresh PlayerPrefs file, the project settings, and a
/// GUI scene holder with its UI root and camera, as the game's scenes hold them.
/// </summary>
public static class TestScene
{
    public static GuiBasePrefabs Ui()
    {
        Host.Reset();
        PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), "game-tests-" + System.Guid.NewGuid().ToString("N") + ".json");
        PlayerPrefs.DeleteAll();
        The.config = null;
        GlobalSetup.projectConfig = null;
        GlobalSetup.CheckProjectSettings();
        return GameScene.Ui();
    }

    /// <summary>
    /// A popup prefab of type T, registered in PrefabLibrary as the game scene's prefabConfig list would.
    /// </summary>
    public static T Popup<T>() where T : IngamePopup
    {
        T popup = GameObject.CreatePrefab(typeof(T).Name).AddComponent(typeof(T)) as T;
        PrefabLibrary.Add(new System.Collections.Generic.List<PrefabConfig> { new PrefabConfig { popup = popup } });
        return popup;
    }

    public static T Child<T>(GameObject parent, string name) where T : Component
    {
        return GameScene.Child<T>(parent, name);
    }

    public static void Frames(int count, float deltaTime = 1f / 30f)
    {
        for (int i = 0; i < count; i++) Host.Frame(deltaTime);
    }
}
