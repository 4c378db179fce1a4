/*
 * Callback that an ad provider's Show receives, told whether the ad succeeded.
 */
using System;

public delegate void OnAdFinished(bool success);
