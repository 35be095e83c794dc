/*
 * Holds texture references assigned in the editor; Gui reads statTexture for the final all-levels
 * screen. Its Unity callbacks have empty bodies and draw nothing.
 */
using UnityEngine;

public class GuiTextures : MonoBehaviour
{
    public Texture2D ringTexture;

    public Texture2D planeTexture;

    public Texture2D statTexture;

    public Texture2D arrowLeft;

    public Texture2D arrowRight;

    public Texture2D arrowUp;

    public Texture2D arrowDown;

    public Texture2D arrowLeftUp;

    public Texture2D arrowLeftDown;

    public Texture2D arrowRightUp;

    public Texture2D arrowRightDown;

    public Texture2D buttonLeft;

    public Texture2D buttonRight;

    public Texture2D buttonUp;

    public Texture2D buttonDown;

    private float width;

    private float height;

    private Rect init;

    private GameLogic gamelogic;

    private void Start()
    {
    }

    private void Update()
    {
    }

    private void OnGUI()
    {
    }
}
