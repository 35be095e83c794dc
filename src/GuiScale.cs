using Pps;
using UnityEngine;

/// <summary>
/// Rescales child GUITextures and GUITexts once, from an 800x480 layout to the current screen.
/// </summary>
public class GuiScale : MonoBehaviour
{
    private int fsize;

    public Font font;

    private float width = (float)Screen.width;

    private void Start()
    {
        // On 1600x960 both factors are 2, so an inset of (10, 20, 100, 50) becomes (20, 40, 200,
        // 100).
        float x = (float)Screen.width / 800f;
        float y = (float)Screen.height / 480f;
        GUITexture[] componentsInChildren = base.gameObject.GetComponentsInChildren<GUITexture>();
        GUITexture[] array = componentsInChildren;
        foreach (GUITexture gUITexture in array)
        {
            float x2 = gUITexture.pixelInset.x * x;
            float y2 = gUITexture.pixelInset.y * y;
            float width = gUITexture.pixelInset.width * x;
            float height = gUITexture.pixelInset.height * y;
            gUITexture.pixelInset = new Rect(x2, y2, width, height);
        }
        GUIText[] componentsInChildren2 = base.gameObject.GetComponentsInChildren<GUIText>();
        GUIText[] array2 = componentsInChildren2;
        foreach (GUIText gUIText in array2)
        {
            float x3 = gUIText.pixelOffset.x * x;
            float y3 = gUIText.pixelOffset.y * y;
            gUIText.pixelOffset = new Vector2(x3, y3);
            // Font size follows the width factor only, rounded down: 20 at 1.5 gives 30, and at
            // 1.33 gives 26.
            fsize = Mathf.FloorToInt((float)gUIText.fontSize * x);
            gUIText.font = font;
            gUIText.fontSize = fsize;
            if (gUIText.fontStyle == FontStyle.Bold)
            {
                gUIText.fontStyle = FontStyle.Normal;
                gUIText.material.color = Color.white;
            }
            else
            {
                gUIText.material.color = new Color(0.149f, 0.47f, 0.384f, 1f);
            }
            // This runs after the bold check, so Txt_Count ends up bold and red whatever its
            // starting style.
            if (gUIText.name == "Txt_Count")
            {
                gUIText.material.color = new Color(0.9f, 0.3f, 0.2f, 1f);
                gUIText.fontStyle = FontStyle.Bold;
            }
        }
    }

    private void Update()
    {
    }
}
