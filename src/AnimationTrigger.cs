/*
 * Sets the "Hit" trigger on an Animator whenever this object's 2D collider collides with or
 * overlaps another.
 */
using UnityEngine;

public class AnimationTrigger : MonoBehaviour
{
    private Animator animator;

    private void Start()
    {
        animator = GetComponent<Animator>();
        // Falls back to the parent's Animator, and with neither both handlers do nothing.
        if (animator == null && transform.parent != null)
        {
            animator = transform.parent.GetComponent<Animator>();
        }
    }

    public void OnCollisionEnter2D(Collision2D coll)
    {
        if (animator != null)
        {
            animator.SetTrigger("Hit");
        }
    }

    public void OnTriggerEnter2D(Collider2D coll)
    {
        if (animator != null)
        {
            animator.SetTrigger("Hit");
        }
    }
}
