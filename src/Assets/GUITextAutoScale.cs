using UnityEngine;
public class GUITextAutoScale : MonoBehaviour {
public float originalScreenHeight;
private float currentScreenHeight; 
//the size we want to design for the device
public float originalFontSize; 
private float currentFontSize; 
void Start() {
currentScreenHeight = Screen.height;

// Font follows screen height: size 20 designed for 480 becomes 40 at 960.
currentFontSize = Mathf.Round(originalFontSize * (currentScreenHeight / originalScreenHeight));
guiText.fontSize = (int)currentFontSize;
}
}
