/*
 * Stores the colour of the last ice-cream picked up. IcecreamSmall writes it on the "Level
 * Manager" object.
 */
using UnityEngine;

public class IcecreamColor : MonoBehaviour
{
    public Color iceCreamColor;
}
