/*
 * Declares IcecreamsMediumMethods with two options, Add (value zero) and Set (value one).
 */
using UnityEngine;
using MoreMountains.CorgiEngine;
namespace MoreMountains.CorgiEngine
{
    public enum IcecreamsMediumMethods
    {
        Add,
        Set
    }
}
