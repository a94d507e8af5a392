/*
 * Slides the comic strip left through its Rigidbody2D at speed until its x position reaches -29,
 * then stops it and shows canvasToShow.
 */
using UnityEngine;

public class ComicsScroller : MonoBehaviour
{

    public Camera mainCam;
    public RectTransform comicsRect;
    public CanvasFadingController canvasToShow;
    public float speed = 1;

    void Start() {}

    void Update()
    {
        if (comicsRect.transform.position.x > -29)
        {
            comicsRect.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(-speed, 0);
        }
        else
        {
            comicsRect.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
            // Once the strip has stopped, this runs every frame, so MakeVisible is called again
            // and again.
            canvasToShow.MakeVisible();
        }
    }
}
