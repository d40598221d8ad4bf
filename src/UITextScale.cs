using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class UITextScale : MonoBehaviour
{
    Text text;
    RectTransform rectTransform;
    public float ratio = 10f;
    public Rect rect = new Rect(0, 0, 100, 100);
    
    // Start is called before the first frame update
    void Start()
    {
        text = this.GetComponent<Text>();
        rectTransform = this.GetComponent<RectTransform>();
        this.Update();
    }

    // Update is called once per frame
    void Update()
    {
        // Font size is ratio percent of screen height, truncated; e.g. height 1080 with ratio 10
        // gives 108.
        text.fontSize =  (int)(Screen.height * (ratio / 100f));
        rectTransform.anchorMin = rect.min / 100f;
        rectTransform.anchorMax = rect.max / 100f;
    }
}
