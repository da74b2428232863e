/*
 * Shows or hides a sign on demand and, every flashTime seconds, alternates its sprite material
 * between a blink material and OriginalMaterial.
 */
using UnityEngine;

public class BuildAWheel_FlashingSign : MonoBehaviour
{
    bool isVisible = false; 
    public Material BlinkStateMaterial_ALL;
    public Material BlinkStateMaterial;
    public Material OriginalMaterial;
 
    float LastTime;
    bool allMode = false; 

    public float flashTime = 1;
    bool Blinking = true;
    public PackedSprite sprite; 


    /// <summary>
    /// Resetting LastTime delays the next material swap by a full flashTime; allMode chooses the
    /// ALL blink material at the next blinking swap.
    /// </summary>
    public void setVisible(bool isVis, bool isAllMode)
    {
        allMode = isAllMode; 
        isVisible = isVis;
        LastTime = Time.time;
    }

    void Update()
    {
        // Swaps keep running while the sign is hidden, so the material phase carries on across
        // visibility changes.
        float timeToEval = Time.time - LastTime;
        if (timeToEval >= flashTime)
        {
            swapImages();
            LastTime = Time.time;
        }

        if (isVisible)
        {
            renderer.enabled = true;
        }
        else
        {
            renderer.enabled = false;
        }

      
    }

    void swapImages()
    {
        // Blinking starts true, so the first swap applies a blink material.
        if (Blinking)
        {
            if(allMode)
                sprite.SetMaterial(BlinkStateMaterial_ALL);
            else
                sprite.SetMaterial(BlinkStateMaterial);
        }
        else
        {

            sprite.SetMaterial(OriginalMaterial);
        }

        Blinking = !Blinking;

    }
}
