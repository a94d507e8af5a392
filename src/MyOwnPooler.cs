/*
 * Extends ObjectPooler with an object to pool and shell-colour settings, adding no behaviour of
 * its own.
 */
using MoreMountains.Tools;
using UnityEngine;

public class MyOwnPooler : ObjectPooler
{
    public GameObject GameObjectToPool;
    public Color shellColor;
    public bool rememberShellColor;
}
