// Stand-in for UnityEngine.Coroutine (plain, not Unity): a running coroutine; the scheduler Host.Frame advances lives here too.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine;

public sealed class Coroutine : YieldInstruction
{
    static readonly List<Coroutine> active = new List<Coroutine>();
    internal MonoBehaviour owner;
    IEnumerator routine;
    internal bool finished;
    float resumeTime;
    Coroutine waitingFor;
    int lastStepFrame;

    // The first step runs at once, inside StartCoroutine, as in Unity.
    internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
    {
        var coroutine = new Coroutine { owner = owner, routine = routine };
        active.Add(coroutine);
        coroutine.Step();
        return coroutine;
    }

    void Step()
    {
        lastStepFrame = Host.frameCount;
        waitingFor = null;
        bool more;
        try
        {
            more = routine.MoveNext();
        }
        catch (Exception e)
        {
            Debug.LogException(e);
            more = false;
        }
        if (finished)
        {
            return;
        }
        if (!more)
        {
            // A coroutine waiting for this one resumes in the same frame, as in Unity.
            finished = true;
            foreach (Coroutine waiter in active.ToArray())
            {
                if (waiter.waitingFor == this && !waiter.finished)
                {
                    waiter.Step();
                }
            }
            return;
        }
        object yielded = routine.Current;
        // Any other yielded value, null included, resumes on a later Host.Frame. Unity instead
        // resumes WaitForEndOfFrame at the end of the same frame, and WaitForFixedUpdate after the
        // physics step.
        if (yielded is WaitForSeconds wait)
        {
            resumeTime = Time.time + wait.seconds;
        }
        else if (yielded is Coroutine other)
        {
            waitingFor = other;
        }
        else if (yielded is IEnumerator nested)
        {
            waitingFor = owner.StartCoroutine(nested);
        }
    }

    internal static void StopAll(MonoBehaviour owner)
    {
        active.ForEach(c => c.finished |= ReferenceEquals(c.owner, owner));
    }

    internal static void AdvanceAll()
    {
        foreach (Coroutine c in active.ToArray())
        {
            if (c.finished || c.lastStepFrame == Host.frameCount || (c.waitingFor != null && !c.waitingFor.finished)
                || Time.time + 1e-5f < c.resumeTime)
            {
                continue;
            }
            if (c.owner.isDestroyed || !c.owner.gameObject.runs)
            {
                c.finished = true;
                continue;
            }
            c.Step();
        }
        active.RemoveAll(c => c.finished);
    }

    internal static void ResetAll()
    {
        active.Clear();
    }
}
