/*
 * Rescales every child GUITexture and GUIText once at Start from an 800×480 layout to the current
 * screen, then sets their font and colours.
 */
using Pps;
using UnityEngine;

public class GuiScale : MonoBehaviour
{
    private int fsize;

    public Font font;

    private float width = Screen.width;

    private void Start()
    {
        // Each axis scales on its own; on 1600×960 both factors are 2, so an inset of (10, 20,
        // 100, 50) becomes (20, 40, 200, 100).
        float scaleX = Screen.width / 800f;
        float scaleY = Screen.height / 480f;
        foreach (GUITexture guiTexture in gameObject.GetComponentsInChildren<GUITexture>())
        {
            float x = guiTexture.pixelInset.x * scaleX;
            float y = guiTexture.pixelInset.y * scaleY;
            float width = guiTexture.pixelInset.width * scaleX;
            float height = guiTexture.pixelInset.height * scaleY;
            guiTexture.pixelInset = new Rect(x, y, width, height);
        }
        foreach (GUIText guiText in gameObject.GetComponentsInChildren<GUIText>())
        {
            float x = guiText.pixelOffset.x * scaleX;
            float y = guiText.pixelOffset.y * scaleY;
            guiText.pixelOffset = new Vector2(x, y);
            // Font size follows the horizontal factor only and rounds down, so size 24 at a factor
            // of 1.5 becomes 36.
            fsize = Mathf.FloorToInt(guiText.fontSize * scaleX);
            guiText.font = font;
            guiText.fontSize = fsize;
            // Bold texts become normal white and all others teal-green; "Txt_Count" is then
            // overridden to bold red-orange whatever its earlier style was.
            if (guiText.fontStyle == FontStyle.Bold)
            {
                guiText.fontStyle = FontStyle.Normal;
                guiText.material.color = Color.white;
            }
            else
            {
                guiText.material.color = new Color(0.149f, 0.47f, 0.384f, 1f);
            }
            if (guiText.name == "Txt_Count")
            {
                guiText.material.color = new Color(0.9f, 0.3f, 0.2f, 1f);
                guiText.fontStyle = FontStyle.Bold;
            }
        }
    }

    private void Update()
    {
    }
}
