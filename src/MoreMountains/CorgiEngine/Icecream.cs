using UnityEngine;

namespace MoreMountains.CorgiEngine
{
    /// <summary>
    /// Base of the ice-creams: what a pick gives, read by IcecreamSmall's Pick().
    /// </summary>
    public class Icecream : PickableItem
    {
        public int icecreamToAdd;
        public int pointsToAdd;
        public int healthToGive;
        public Color iceCreamColor;
    }
}
