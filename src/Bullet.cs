using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A ball in the weapon or waiting by it. Launch flies it along its rotation, turning off the side walls,
/// until it hits the ceiling or a candy; there it lands on the board and the bullet is gone.
/// </summary>
public class Bullet : MonoBehaviour
{
    public float speed = 20f;
    private ColorKind color;
    private ItemKind type = ItemKind.Normal;

    public ColorKind Color
    {
        get { return color; }
        set
        {
            color = value;
            GetComponent<SpriteRenderer>().color = EnumHelper.GetColor(value);
        }
    }

    public ItemKind Type
    {
        set { type = value; }
    }

    public bool IsSpecial()
    {
        return type != ItemKind.Normal;
    }

    public void SetInitialPosition(int index)
    {
        transform.position = The.gameLogic.GetBulletPosition(index);
    }

    public void Launch()
    {
        float angle = transform.rotation.eulerAngles.z;
        Debug.Log("Shot " + (IsSpecial() ? type.ToString() : color.ToString()) + " at " + Mathf.RoundToInt(angle > 180 ? angle - 360 : angle) + " degrees");
        SoundUtils.PlaySound(SoundFxManager.instance.ballShoot);
        StartCoroutine(Fly(transform.rotation * Vector3.up * speed));
    }

    private IEnumerator Fly(Vector2 velocity)
    {
        Vector2 position = transform.position;
        while (true)
        {
            yield return null;
            GameObject hit;
            bool turned = The.gameLogic.MoveAndReflect(position, velocity * Time.deltaTime, out position, out hit);
            transform.position = position;
            if (hit != null)
            {
                The.gameLogic.LandCandy(position, color, type, hit, velocity);
                Destroy(gameObject);
                yield break;
            }
            if (turned)
            {
                velocity.x = -velocity.x;
            }
        }
    }
}
