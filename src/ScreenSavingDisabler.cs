/*
 * Keeps the device screen awake when disableSleeping is set, and otherwise restores the system
 * sleep setting.
 */
using UnityEngine;

public class ScreenSavingDisabler : MonoBehaviour
{
    public bool disableSleeping = true;

    void Start()
    {
        if (disableSleeping)
            Screen.sleepTimeout = SleepTimeout.NeverSleep;
        else Screen.sleepTimeout = SleepTimeout.SystemSetting;
    }
}
