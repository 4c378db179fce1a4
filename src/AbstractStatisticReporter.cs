/*
 * Declares the contract for a statistics backend: initialization, user id, writing game updates
 * and shutdown.
 */
using Boomlagoon.JSON;
using Firebase;

public abstract class AbstractStatisticReporter {

    public abstract void Write(GameUpdate gameUpdate);

    public abstract void Init();
 
    public abstract void Shutdown();

    public abstract void SetUserId(string userId);
}
