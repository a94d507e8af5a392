/*
 * Each frame, eases a UI Text's colour toward colorAfterSelection while selected, or back to its
 * starting colour when deselected. Select and Deselect only flip the flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextSelectionController : MonoBehaviour
{
    public Color colorAfterSelection;

    private Text text;
    private bool isSelected;
    private Color defaultColor;

    public float speed = 4.5f;

    private void Start()
    {
        try
        {
            text = GetComponent<Text>();
            defaultColor = text.color;
        }
        catch (UnityException ex)
        {
            Debug.Log(ex.Message);
        }
    }

    private void Update()
    {
        if (isSelected)
        {
            // Lerping by speed * deltaTime closes a fixed share of the gap each frame, about 7.5%
            // at 60 fps with the default 4.5. The colour therefore approaches the target but never
            // exactly reaches it.
            text.color = Color.Lerp(text.color, colorAfterSelection, speed * Time.deltaTime);
        }
        else
        {
            text.color = Color.Lerp(text.color, defaultColor, speed * Time.deltaTime);
        }
    }

    public void Select()
    {
        isSelected = true;
    }

    public void Deselect()
    {
        isSelected = false;
    }
}
