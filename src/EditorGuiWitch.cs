/*
 * A level editor for a board whose odd rows are drawn shifted by half a cell, built on EditorGui.
 * FillBrushes builds the palette of brushes. EditCells draws each cell's layered textures inside a
 * scroll view and, in Palette mode, paints the clicked cell with the current brush and saves at
 * once. Section is a thin view that forwards offsets, rows and counts to the LevelConfig held by
 * The.editorGui. OnLevelChanged sets the typed level field that the drawing and option methods
 * read, so it must run before them.
 */
using System.Collections.Generic;
using UnityEditor;
using UnityEngine;
using System.Linq;
using System;

public class Section
{
    /// <summary>
    /// Reads The.editorGui.level on every access, so Section follows whichever level is loaded. The
    /// cast gives null when that level is not a LevelConfig.
    /// </summary>
    private static LevelConfig level
    {
        get
        {
            return The.editorGui.level as LevelConfig;
        }
    }

    public int offsetX
    {
        get { return level.offsetX; }
        set { level.offsetX = value; }
    }

    public int offsetY
    {
        get { return level.offsetY; }
        set { level.offsetY = value; }
    }

    /// <summary>
    /// Comes from the editor's MaxNumberOfColumns rather than from the level itself.
    /// </summary>
    public int numberOfColumns
    {
        get { return The.editorGui.MaxNumberOfColumns; }
    }

    public int numberOfRows
    {
        get { return level.numberOfRows; }
    }

    public List<Row> rows
    {
        get { return level.rows; }
    }
}

public class EditorGuiWitch : EditorGui
{
    /// <summary>
    /// Hides the base level field with the LevelConfig type; OnLevelChanged assigns both so they
    /// stay in step.
    /// </summary>
    internal new LevelConfig level;

    /// <summary>
    /// One Section serves every call; it stores nothing itself and reads through to the current
    /// level.
    /// </summary>
    Section section = new Section();

    protected override Section currentSection
    {
        get
        {
            return section;
        }
    }

    /// <summary>
    /// Builds brushes in a fixed order: every available color for each colorable kind, then each
    /// special kind in Random color, then the Empty brush. The three brush lists are replaced
    /// first, so a repeated call starts from empty lists.
    /// </summary>
    protected override void FillBrushes()
    {
        List<GUIContent> brushesList = new List<GUIContent>();
        brushKinds = new List<BrushKind>();
        brushColors = new List<ColorKind>();
        brushCandies = new List<ItemKind>();

        List<ItemKind> colorableKinds = new List<ItemKind>
        {
            ItemKind.Normal,
            ItemKind.Bomb,
            ItemKind.Lock,
            ItemKind.Linked,
        };
        foreach (ItemKind itemKind in colorableKinds)
        {
            foreach (ColorKind colorKind in Enum.GetValues(typeof(ColorKind)))
            {
                // ColorKind.Random is enumerated too and goes through the same availability check
                // as the named colors.
                if (!ColorHelper.Available(colorKind)) continue;
                AddBrush(brushesList, prefabs.GetPrefab(itemKind, colorKind, false), BrushKind.Candy, itemKind, colorKind, true);
            }
        }

        List<ItemKind> specialKinds = new List<ItemKind>
        {
            ItemKind.Infected,
            ItemKind.HiddenColor,
            ItemKind.Death,
            ItemKind.Obstacle,
            ItemKind.AnyColor,
        };
        foreach (ItemKind itemKind in specialKinds)
        {
            AddBrush(brushesList, prefabs.GetPrefab(itemKind, ColorKind.Random, false), BrushKind.Candy, itemKind, ColorKind.Random, false);
        }

        // The Empty brush has no prefab, so null is passed in its place.
        AddBrush(brushesList, null, BrushKind.Empty, ItemKind.None, ColorKind.Random, false);

        brushes = brushesList.ToArray();
    }

    /// <summary>
    /// The color is written for every brush, including Empty. Empty clears only the item and keeps
    /// the cell kind. For example, Empty with Red1 gives startItem None and startColor Red1 with
    /// cellKind unchanged.
    /// </summary>
    private static void PaintCell(CellConfig cell, BrushKind brush, ItemKind candy, ColorKind color)
    {
        cell.startColor = color;
        switch (brush)
        {
            case BrushKind.Empty:
                cell.startItem = ItemKind.None;
                break;

            case BrushKind.Candy:
                cell.startItem = candy;
                cell.cellKind = CellKind.Normal;
                break;

            case BrushKind.NoBackground:
                cell.cellKind = CellKind.Normal;
                break;

            default:
                Debug.LogError("Unknown currentBrush " + brush);
                break;
        }
    }

    protected override void EditOptionCustom()
    {
        // Each lambda limits its field: TargetEmptyCells is clamped to 0..20 (25 becomes 20), and
        // colours go through LimitNumberOfColors to 4..6. MoveLimit and TargetScore pass
        // unchanged.
        IntField("TargetEmptyCells", ref level.TargetEmptyCells, x => Mathf.Clamp(x, 0, 20), true);
        IntField("MoveLimit", ref level.MoveLimit, x => x, true);
        IntField("TargetScore", ref level.TargetScore, x => x, true);
        IntField("numberOfColours", ref level.numberOfColours, LimitNumberOfColors, true);
    }

    protected override void EditOptionsPostCustom()
    {
    }

    /// <summary>
    /// Only Normal items may be chosen as a level target.
    /// </summary>
    public override List<ItemKind> GetAllowedItemKindsForTarget()
    {
        return new List<ItemKind> { ItemKind.Normal };
    }

    protected override void EditCells(Vector2 rectSize, int headerSize)
    {
        // A 50 pixel cell is scaled and rounded; e.g. cellScale 1.2 gives 60, and the seven-cell
        // palette then takes 420 pixels.
        int cellSize = Mathf.RoundToInt(50 * cellScale);

        int paletteWidth = 7;
        int paletteSize = cellSize * paletteWidth;

        // In Palette mode the scroll view is narrowed by paletteSize to leave room for
        // DrawPalette. Otherwise it spans the full width and its content is widened by 1.5 cells,
        // the 10 pixel margin and the palette width.
        if (currentMode == LevelEditorMode.Palette)
        {
            DrawPalette(cellSize, paletteSize, paletteWidth, rectSize);

            scrollPosition = GUI.BeginScrollView(new Rect(0, headerSize, rectSize.x - paletteSize, rectSize.y - headerSize),
                scrollPosition, new Rect(0, 0, level.MaxNumberOfColumns * cellSize, level.numberOfRows * cellSize));
        }
        else
        {
            scrollPosition = GUI.BeginScrollView(new Rect(0, headerSize, rectSize.x, rectSize.y - headerSize),
                scrollPosition, new Rect(0, 0, (level.MaxNumberOfColumns + 1.5f) * cellSize + 10 + paletteSize, level.numberOfRows * cellSize));
        }

        if (currentMode == LevelEditorMode.Shift)
        {
            ShiftButtons(cellSize);
        }

        // The loop variable i is the row and j the column; GetCell takes the column first.
        for (int i = 0; i < level.numberOfRows; i++)
        {
            int numberOfColumnsForRow = GetNumberOfColumnsForRow(i);

            for (int j = 0; j < numberOfColumnsForRow; j++)
            {
                CellConfig cell = level.GetCell(j, i);

                int xPosition = j * cellSize + 10;
                int yPosition = i * cellSize + 10;
                // Odd rows shift right by half a cell; with 50 pixel cells, row 1 column 0 starts
                // at x = 0 + 10 + 25 = 35.
                if (i % 2 == 1)
                {
                    xPosition += cellSize / 2;
                }

                // The overlay and candy keys combine item, color, kind and mode, so cells in
                // different states pass different keys to GetTexture.
                Texture2D background = GetTexture(() => prefabs.Back, "back");
                Texture2D cellOverlay = GetTexture(() => prefabs.GetPrefab(cell.cellKind, true), string.Format("{0}x{1}x{2}x{3}xJelly", cell.startItem, cell.startColor, cell.cellKind, currentMode));
                Texture2D candyBackground = GetTexture(() => prefabs.GetPrefab(cell.startItem, cell.startColor, true), string.Format("{0}x{1}x{2}x{3}xCandy", cell.startItem, cell.startColor, cell.cellKind, currentMode));
                // The background is made clear for the labels and the blank button drawn over the
                // cell, so only the textures show. It is restored at the end of each cell.
                Color tmpColor = GUI.backgroundColor;

                GUI.backgroundColor = Color.clear;
                var cellRect = new Rect(xPosition, yPosition, cellSize, cellSize);
                int horizontalCount, verticalCount;
                // A multi-cell candy gets a wider or taller label; e.g. dimensions 2 by 1 with 50
                // pixel cells draw a 100 by 50 label from the cell's corner.
                CandyHelper.GetCandyDimensions(cell.startItem, out horizontalCount, out verticalCount);

                GUI.Label(cellRect, new GUIContent(background));
                GUI.Label(cellRect, new GUIContent(cellOverlay));
                // IsCellOverCandy always returns false, so the candy layer is drawn for every
                // cell.
                if (!cell.IsCellOverCandy())
                {
                    GUI.Label(new Rect(xPosition, yPosition, cellSize * horizontalCount, cellSize * verticalCount), new GUIContent(candyBackground));
                }
                switch (currentMode)
                {
                    case LevelEditorMode.Palette:
                        if (GUI.Button(new Rect(xPosition, yPosition, cellSize, cellSize), string.Empty))
                        {
                            // Candy brushes paint only when CheckItem accepts that item at this
                            // column and row; every other brush paints unconditionally. Each
                            // accepted click is saved immediately.
                            if (currentBrush != BrushKind.Candy || CheckItem(j, i, currentBrushCandy))
                            {
                                PaintCell(cell, currentBrush, currentBrushCandy, currentBrushColor);
                                save();
                            }
                        }
                        break;
                }

                GUI.backgroundColor = tmpColor;
            }
        }
        GUI.EndScrollView();
    }

    /// <summary>
    /// Creates a new "Level" GameObject holding the config. Each Row gets MaxNumberOfColumns, so if
    /// LevelConfig.Columns were 8, the rows would hold 8, 7, 8, 7 cells and so on.
    /// </summary>
    public override LevelConfigAbstract CreateNewLevel(int rows = 8, int columns = 8)
    {
        GameObject level = new GameObject("Level");
        LevelConfig cfg = level.AddComponent<LevelConfig>();

        cfg.rows = new List<Row>();
        for (int i = 0; i < rows; i++)
        {
            Row row = new Row(i, MaxNumberOfColumns);

            cfg.rows.Add(row);
        }

        return cfg;
    }

    protected override List<LevelEditorMode> GetAllowedEditorModes()
    {
        var modes = new List<LevelEditorMode>();
        modes.Add(LevelEditorMode.Palette);
        modes.Add(LevelEditorMode.Shift);
        modes.Add(LevelEditorMode.Options);
        // The Special mode is offered only while ServerLevels.admin is set.
        if (ServerLevels.admin) modes.Add(LevelEditorMode.Special);
        return modes;
    }

    /// <summary>
    /// Each row button changes the level and saves right away.
    /// </summary>
    protected override void DrawMainButtons()
    {
        if (GUILayout.Button("Row+"))
        {
            level.AddRow();
            save();
        }
        if (GUILayout.Button("Row-"))
        {
            level.RemoveRow();
            save();
        }
    }

    public static int LimitNumberOfColors(int x)
    {
        return Mathf.Clamp(x, 4, 6);
    }

    /// <summary>
    /// Uses LevelConfig's static rule, so EditCells draws exactly that many cells for each row.
    /// </summary>
    protected override int GetNumberOfColumnsForRow(int row)
    {
        return LevelConfig.GetNumberOfColumnsForRow(row);
    }

    protected override bool FixedHeight()
    {
        return false;
    }

    public override int MaxNumberOfColumns
    {
        get
        {
            return LevelConfig.Columns;
        }
    }

    /// <summary>
    /// Keeps the base level and the typed level together; the typed one becomes null when
    /// levelConfig is not a LevelConfig.
    /// </summary>
    public override void OnLevelChanged(LevelConfigAbstract levelConfig)
    {
        base.level = levelConfig;
        level = levelConfig as LevelConfig;
    }

    protected override int DrawCustomHeader()
    {
        return 0;
    }

    protected override void OnPlayCustom(GameLogicAbstract gl)
    {
    }

    protected override Texture2D CustomGetTexture2D(GameObject gameObject)
    {
        return null;
    }

    /// <summary>
    /// Only Normal and Bomb count as colored in the editor.
    /// </summary>
    protected override bool HasColor(ItemKind itemKind)
    {
        return (itemKind == ItemKind.Normal || itemKind == ItemKind.Bomb);
    }

    protected override void DrawTutorialHeader()
    {
    }
}
