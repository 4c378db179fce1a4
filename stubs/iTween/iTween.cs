// Stand-in for iTween (small working replacement written from the game's calls): MoveTo slides an object's position linearly in game time.
using System;
using UnityEngine;

public class iTween : MonoBehaviour
{
    private Vector3 start;
    private Vector3 target;
    private float time;
    private float elapsed;

    public static void MoveTo(GameObject target, Vector3 position, float time)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.start = target.transform.position;
        tween.target = position;
        tween.time = time;
    }

    private void Update()
    {
        elapsed += Time.deltaTime;
        float f = time > 0 ? Math.Min(1f, elapsed / time) : 1f;
        transform.position = Vector3.Lerp(start, target, f);
        if (f >= 1f) Destroy(this);
    }
}
