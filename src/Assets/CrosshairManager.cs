using UnityEngine;
using UnityEngine.UI;

public class CrosshairManager : MonoBehaviour
{
    public Image crosshairImage; // Reference to the crosshair UI image

    // Shows or hides the crosshair
    public void showCrossHair(bool show)
    {
        // crosshairImage must be assigned before this is called.
        crosshairImage.enabled = show;
    }
}
