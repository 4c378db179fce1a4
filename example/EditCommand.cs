using System;
using System.Globalization;
using UnityEditor;
using UnityEngine;

/// <summary>
/// `edit <level file> <clicks...>`: opens the level editor window on the file and delivers each click, a
/// position "x,y" in the window or a button's label (Row+, Options...), then draws the window as the
/// Unity editor would; "label=value" types a value into that field. Every edit is saved to the file.
/// </summary>
public static class EditCommand
{
    public static int Run(string levelFile, string[] clicks)
    {
        GameScene.Prefabs().Back = GameObject.CreatePrefab("Back");
        EditorGuiWitch window = EditorWindow.GetWindow<EditorGuiWitch>();
        if (!window.Open(levelFile))
        {
            return 1;
        }
        window.DrawGUI();
        foreach (string click in clicks)
        {
            string[] typed = click.Split('=');
            string[] xy = click.Split(',');
            float x, y;
            if (typed.Length == 2)
            {
                EditorGUILayout.Type(typed[0], int.Parse(typed[1], CultureInfo.InvariantCulture));
            }
            else if (xy.Length == 2 && float.TryParse(xy[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x)
                && float.TryParse(xy[1], NumberStyles.Float, CultureInfo.InvariantCulture, out y))
            {
                GUI.Click(new Vector2(x, y));
            }
            else
            {
                GUI.ClickButton(click);
            }
            window.DrawGUI();
        }
        if (!System.IO.File.Exists(levelFile))
        {
            Console.WriteLine("edit: " + levelFile + ": nothing saved");
            return 1;
        }
        LevelConfig level = LevelConfig.Deserialize(System.IO.File.ReadAllText(levelFile));
        Console.WriteLine("edit: " + levelFile + ": " + level.numberOfRows + " rows, TargetEmptyCells " + level.TargetEmptyCells);
        return 0;
    }
}
