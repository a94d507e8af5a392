/*
 * Switches on every listed PathMovement so that disabled platforms start moving. StageDialogues
 * calls this when its second stage begins.
 */
using MoreMountains.Tools;
using System.Collections.Generic;
using UnityEngine;

public class PlatformController : MonoBehaviour
{
    public List<PathMovement> platforms;

    public void EnablePlatformsMoving()
    {
        foreach(PathMovement pm in platforms)
        {
            pm.enabled = true;
        }
    }
}
