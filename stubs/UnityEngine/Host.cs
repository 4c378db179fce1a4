// Stand-in engine loop (plain, not Unity): the host drives frames with Host.Frame and clears the scene with Host.Reset.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public static class Host
{
    public static int frameCount { get; private set; }

    // Start; physics; Update; coroutines; LateUpdate; OnGUI; destroys.
    public static void Frame(float deltaTime = 1f / 30f)
    {
        frameCount++;
        Time.Advance(deltaTime);
        List<MonoBehaviour> behaviours = GameObject.sceneObjects.Where(go => go.activeInHierarchy)
            .SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList();
        foreach (MonoBehaviour b in behaviours)
        {
            if (b.running && !b.started)
            {
                b.started = true;
                b.Send("Start");
            }
        }
        // Physics steps once per frame with the frame's delta. Unity runs it on a fixed timestep
        // zero or more times per frame, and no FixedUpdate message is sent here.
        Physics2D.Step(Time.deltaTime);
        SendToStarted(behaviours, "Update");
        Coroutine.AdvanceAll();
        SendToStarted(behaviours, "LateUpdate");
        bool anyGui = false;
        foreach (MonoBehaviour b in behaviours)
        {
            if (b.running && b.HasMessage("OnGUI"))
            {
                anyGui = true;
                GUI.BeginFrame();
                b.Send("OnGUI");
            }
        }
        if (anyGui)
        {
            GUI.EndFrame();
        }
        Object.FlushDestroys();
        Input.EndFrame();
    }

    static void SendToStarted(List<MonoBehaviour> behaviours, string message)
    {
        foreach (MonoBehaviour b in behaviours)
        {
            if (b.running && b.started)
            {
                b.Send(message);
            }
        }
    }

    public static void Reset()
    {
        GameObject.ResetAll();
        Object.ClearPendingDestroys();
        Coroutine.ResetAll();
        Time.ResetState();
        Input.ResetState();
        Physics2D.ResetState();
        Camera.ResetState();
        GUI.ResetState();
        Advertisements.Advertisement.ResetState();
        frameCount = 0;
    }
}
