using System;

/// <summary>
/// One popup prefab of the scene's list; PrefabLibrary registers it by the popup's type.
/// </summary>
[Serializable]
public class PrefabConfig
{
    public IngamePopup popup;
}
