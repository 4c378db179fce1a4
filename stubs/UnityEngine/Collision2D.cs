// Stand-in for UnityEngine's Collision2D (plain, not Unity): the other collider of an OnCollisionEnter2D contact.
namespace UnityEngine;

public class Collision2D
{
    public Collider2D collider { get; internal set; }
}
