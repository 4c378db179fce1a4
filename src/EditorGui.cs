using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEditor;
using UnityEngine;

/// <summary>
/// The level editor window: mode buttons, main buttons, then per mode the cells with the palette, the
/// shift buttons or the options. Every change is saved back to the level's file.
/// </summary>
public abstract class EditorGui : EditorWindow
{
    private const int ButtonsHeight = 40;

    internal LevelConfigAbstract level;
    protected GamePrefabs prefabs;
    protected GUIContent[] brushes;
    protected List<BrushKind> brushKinds;
    protected List<ColorKind> brushColors;
    protected List<ItemKind> brushCandies;
    protected float cellScale = 1f;
    protected LevelEditorMode currentMode;
    protected Vector2 scrollPosition;
    protected BrushKind currentBrush;
    protected ItemKind currentBrushCandy;
    protected ColorKind currentBrushColor;
    private string levelPath;
    private int headerSize;
    private readonly Dictionary<string, Texture2D> textures = new Dictionary<string, Texture2D>();

    public abstract int MaxNumberOfColumns { get; }
    protected abstract Section currentSection { get; }

    /// <summary>
    /// Opens the level file in this window; a file that does not exist yet gets a new level. A file that
    /// does not parse is logged and left as it is, and the window is not opened on it (false).
    /// </summary>
    public bool Open(string path)
    {
        bool exists = File.Exists(path);
        LevelConfig loaded = exists ? LevelConfig.Deserialize(File.ReadAllText(path)) : null;
        if (exists && loaded == null)
        {
            Debug.LogError("Level file " + path + " does not parse as a level's JSON; it is left as it is");
            return false;
        }
        The.editorGui = this;
        levelPath = path;
        prefabs = GamePrefabs.instance;
        if (loaded != null) loaded.Check();
        OnLevelChanged(loaded != null ? loaded : CreateNewLevel());
        FillBrushes();
        return true;
    }

    private void OnGUI()
    {
        GUILayout.BeginHorizontal();
        foreach (LevelEditorMode mode in GetAllowedEditorModes())
        {
            if (GUILayout.Button(mode.ToString())) currentMode = mode;
        }
        GUILayout.EndHorizontal();
        GUILayout.BeginHorizontal();
        DrawMainButtons();
        GUILayout.EndHorizontal();
        headerSize = ButtonsHeight + DrawCustomHeader();

        if (currentMode == LevelEditorMode.Options)
        {
            EditOptionCustom();
            GUILayout.BeginHorizontal();
            foreach (WinCondition condition in Enum.GetValues(typeof(WinCondition)))
            {
                if (GUILayout.Button(condition.ToString()))
                {
                    level.WinCondition = condition;
                    save();
                }
            }
            GUILayout.EndHorizontal();
            EditOptionsPostCustom();
        }
        else
        {
            EditCells(new Vector2(position.width, position.height), headerSize);
        }
    }

    protected void AddBrush(List<GUIContent> brushesList, GameObject prefab, BrushKind brushKind, ItemKind itemKind, ColorKind colorKind, bool colored)
    {
        string label = brushKind != BrushKind.Candy ? brushKind.ToString() : colored ? itemKind + " " + colorKind : itemKind.ToString();
        brushesList.Add(new GUIContent(label) { image = GetTexture(() => prefab, label) });
        brushKinds.Add(brushKind);
        brushCandies.Add(itemKind);
        brushColors.Add(colorKind);
    }

    /// <summary>
    /// The prefab's preview, made once per key; none without a prefab.
    /// </summary>
    protected Texture2D GetTexture(Func<GameObject> getPrefab, string key)
    {
        Texture2D texture;
        if (!textures.TryGetValue(key, out texture))
        {
            GameObject prefab = getPrefab();
            texture = prefab == null ? null : CustomGetTexture2D(prefab) ?? new Texture2D(64, 64) { name = prefab.name };
            textures[key] = texture;
        }
        return texture;
    }

    /// <summary>
    /// The brushes in rows of paletteWidth at the window's right, under the buttons; a click picks one.
    /// </summary>
    protected void DrawPalette(int cellSize, int paletteSize, int paletteWidth, Vector2 rectSize)
    {
        for (int i = 0; i < brushes.Length; i++)
        {
            Rect rect = new Rect(rectSize.x - paletteSize + i % paletteWidth * cellSize, headerSize + i / paletteWidth * cellSize, cellSize, cellSize);
            if (GUI.Button(rect, brushes[i]))
            {
                currentBrush = brushKinds[i];
                currentBrushCandy = brushCandies[i];
                currentBrushColor = brushColors[i];
            }
        }
    }

    /// <summary>
    /// Left, Right, Up and Down, right of the cells: each moves the section's cells one step (what leaves
    /// the board is lost, what comes in is empty) and counts the step in its offset.
    /// </summary>
    protected void ShiftButtons(int cellSize)
    {
        Section section = currentSection;
        string[] labels = { "Left", "Right", "Up", "Down" };
        for (int k = 0; k < labels.Length; k++)
        {
            if (!GUI.Button(new Rect((section.numberOfColumns + 1.5f) * cellSize + 10, k * cellSize, cellSize, cellSize), labels[k])) continue;
            int dx = k < 2 ? 2 * k - 1 : 0;
            int dy = k < 2 ? 0 : 2 * k - 5;
            List<List<CellConfig>> old = section.rows.Select(r => r.cells).ToList();
            for (int i = 0; i < old.Count; i++)
            {
                int from = i - dy;
                section.rows[i].cells = old[i].Select((c, j) => from >= 0 && from < old.Count && j - dx >= 0 && j - dx < old[from].Count ? old[from][j - dx] : new CellConfig()).ToList();
            }
            section.offsetX += dx;
            section.offsetY += dy;
            save();
        }
    }

    /// <summary>
    /// A candy must have board cells under all of it (it spills right and down), and a coloured one takes
    /// Random or one of the level's numberOfColours colours, as the game deals them.
    /// </summary>
    protected bool CheckItem(int column, int row, ItemKind itemKind)
    {
        LevelConfig config = level as LevelConfig;
        int width, height;
        CandyHelper.GetCandyDimensions(itemKind, out width, out height);
        if (config.GetCell(column + width - 1, row + height - 1) == null) return false;
        return !HasColor(itemKind) || (int)currentBrushColor < config.numberOfColours + CellConfig.ColorOffset;
    }

    protected void save()
    {
        File.WriteAllText(levelPath, (level as LevelConfig).Serialize());
    }

    protected void IntField(string label, ref int value, Func<int, int> validate, bool saveChange)
    {
        int changed = validate(EditorGUILayout.IntField(label, value));
        if (changed == value) return;
        value = changed;
        if (saveChange) save();
    }

    protected abstract void FillBrushes();
    protected abstract void EditOptionCustom();
    protected abstract void EditOptionsPostCustom();
    public abstract List<ItemKind> GetAllowedItemKindsForTarget();
    protected abstract void EditCells(Vector2 rectSize, int headerSize);
    public abstract LevelConfigAbstract CreateNewLevel(int rows = 8, int columns = 8);
    protected abstract List<LevelEditorMode> GetAllowedEditorModes();
    protected abstract void DrawMainButtons();
    protected abstract int GetNumberOfColumnsForRow(int row);
    protected abstract bool FixedHeight();
    public abstract void OnLevelChanged(LevelConfigAbstract levelConfig);
    protected abstract int DrawCustomHeader();
    protected abstract void OnPlayCustom(GameLogicAbstract gl);
    protected abstract Texture2D CustomGetTexture2D(GameObject gameObject);
    protected abstract bool HasColor(ItemKind itemKind);
    protected abstract void DrawTutorialHeader();
}
