/*
 * Sets this object's RectTransform anchors every frame, in edit mode too, from a rect given in
 * percent of the parent.
 */
using UnityEngine;

[ExecuteInEditMode]
public class UICanvasScale : MonoBehaviour
{
    public bool screenRatioScale;
    RectTransform rectTransform;
    public Rect rect = new Rect(0, 0, 100, 100);
    // Start is called before the first frame update
    void Start()
    {
        rectTransform = this.GetComponent<RectTransform>();
        // Runs Update once here so the anchors are right before the first frame.
        this.Update();
    }

    // Update is called once per frame
    void Update()
    {
        if (screenRatioScale)
        {
            Rect workingRect = rect;
            // At 1920x1080 the factor is about 1.78, so a height of 20 becomes about 35.6, and the
            // next line lowers y by about 8.9.
            workingRect.height *= Screen.width / (float)Screen.height;
            workingRect.y -= workingRect.height / 4;
            rectTransform.anchorMin = workingRect.min / 100f;
            rectTransform.anchorMax = workingRect.max / 100f;

        }
        else
        {
            rectTransform.anchorMin = rect.min / 100f;
            rectTransform.anchorMax = rect.max / 100f;
        }
    }
}
