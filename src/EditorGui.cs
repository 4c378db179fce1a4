using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class EditorGui
{
    internal LevelConfigAbstract level;
    protected GamePrefabs prefabs;
    protected GUIContent[] brushes;
    protected List<BrushKind> brushKinds;
    protected List<ColorKind> brushColors;
    protected List<ItemKind> brushCandies;
    protected float cellScale;
    protected LevelEditorMode currentMode;
    protected Vector2 scrollPosition;
    protected BrushKind currentBrush;
    protected ItemKind currentBrushCandy;
    protected ColorKind currentBrushColor;
    public abstract int MaxNumberOfColumns { get; }
    protected abstract Section currentSection { get; }
    protected void AddBrush(List<GUIContent> brushesList, GameObject prefab, BrushKind brushKind, ItemKind itemKind, ColorKind colorKind, bool colored) { }
    protected Texture2D GetTexture(Func<GameObject> getPrefab, string key) { return default; }
    protected void DrawPalette(int cellSize, int paletteSize, int paletteWidth, Vector2 rectSize) { }
    protected void ShiftButtons(int cellSize) { }
    protected bool CheckItem(int column, int row, ItemKind itemKind) { return default; }
    protected void save() { }
    protected void IntField(string label, ref int value, Func<int, int> validate, bool x) { }
    protected abstract void FillBushes();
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
