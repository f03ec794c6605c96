/*
 * Rescales a GUITexture once at startup so the texture keeps its pixel proportions on the current
 * screen. It reads the width-to-height ratio of the texture and of the screen, keeps one axis of
 * the authored local scale and derives the other axis from the two ratios; the chosen orientation
 * decides which axis stays fixed.
 */
using UnityEngine;
public class GUITextureAspectRatio : MonoBehaviour
{
    public TextureOrientation textureOrientation = TextureOrientation.widthOrientated;
    private float textureHeightInPixels;
    private float textureWidthInPixels;
    private float textureRatio ; // textureXSize / textureYSize
    private float screenWidthInPixels;
    private float screenHeightInPixels;
    private float screenAspectRatio; // screenWidthInPixels / screenHeightInPixels

    private Vector3 guiScale;

    public enum TextureOrientation {
        widthOrientated, heightOrientated
    };

    void Start() {

        textureWidthInPixels = guiTexture.texture.width;
        textureHeightInPixels = guiTexture.texture.height;

        screenWidthInPixels = Screen.width;
        screenHeightInPixels = Screen.height;

        guiScale = new Vector3(transform.localScale.x,transform.localScale.y,transform.localScale.z);

        screenAspectRatio = screenWidthInPixels / screenHeightInPixels;
        textureRatio = textureWidthInPixels / textureHeightInPixels;

        switch(textureOrientation){
            case TextureOrientation.heightOrientated:
                // Height stays fixed: x = y * textureRatio / screenAspect; e.g. a 2:1 texture at y
                // 0.5 on a 16:9 screen gives 0.5 * 2 / 1.78 ≈ 0.56.
                guiScale.x = guiScale.y * textureRatio * (1/screenAspectRatio);
                break;

            case TextureOrientation.widthOrientated:
                guiScale.y = guiScale.x / textureRatio * screenAspectRatio;
                break;
        }

        transform.localScale = guiScale;

    }
}
