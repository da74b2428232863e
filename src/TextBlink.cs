/*
 * Toggles the hidden state of the attached SpriteText every blinkRate seconds while the component
 * is enabled; nothing blinks if no SpriteText is attached.
 */
using UnityEngine;
using System.Collections;

[AddComponentMenu("Scripts/Feature/Spin Your Wins/TextBlink")]
public class TextBlink : MonoBehaviour
{
    private SpriteText spriteText;

    public float blinkRate = 1.0f;

    private void OnEnable()
    {
        spriteText = GetComponent<SpriteText>();
        if (spriteText != null)
        {
            // Started by name so that StopCoroutine with the same name in OnDisable can stop it.
            StartCoroutine("Blink");
        }
    }

    private void OnDisable()
    {
        StopCoroutine("Blink");
    }

    private IEnumerator Blink()
    {
        yield return new WaitForSeconds(blinkRate);
        if (spriteText.IsHidden())
        {
            spriteText.Hide(false);
        }
        else
        {
            spriteText.Hide(true);
        }
        // Each pass starts a fresh copy of itself, and OnDisable stops the latest one.
        StartCoroutine("Blink");
    }
}
