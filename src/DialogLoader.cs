/*
 * Holds dialogue lines set in the inspector and has no behaviour of its own.
 */
using UnityEngine;

public class DialogLoader : MonoBehaviour
{
    public string[] Dialogues;
}
