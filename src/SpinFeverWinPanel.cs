/*
 * A results panel for the three-colour spin feature, showing for each colour the base value, its
 * multiplier with an "X" suffix and their product, plus a grand total. Setters write text only for
 * positive inputs. A colour with a zero multiplier therefore keeps whatever text it already had,
 * so clear should be called before filling a new result. show and hide toggle only the renderers
 * of the panel and its ten labels and leave their text unchanged.
 */
using UnityEngine;

[AddComponentMenu("Scripts/Feature/Spin Your Wins/SpinFeverWinPanel")]
public class SpinFeverWinPanel : PackedSprite
{
    public SpriteText RedValueText;
    public SpriteText RedMultiplierText;
    public SpriteText RedTotalText;

    public SpriteText YellowValueText;
    public SpriteText YellowMultiplierText;
    public SpriteText YellowTotalText;

    public SpriteText BlueValueText;
    public SpriteText BlueMultiplierText;
    public SpriteText BlueTotalText;

    public SpriteText TotalWinText;

    // Methods
    public void show()
    {
        // Turns on the panel's own renderer and every label's renderer.
        gameObject.renderer.enabled = true;
        RedValueText.renderer.enabled = true;
        RedMultiplierText.renderer.enabled = true;
        RedTotalText.renderer.enabled = true;
        YellowValueText.renderer.enabled = true;
        YellowMultiplierText.renderer.enabled = true;
        YellowTotalText.renderer.enabled = true;
        BlueValueText.renderer.enabled = true;
        BlueMultiplierText.renderer.enabled = true;
        BlueTotalText.renderer.enabled = true;
        TotalWinText.renderer.enabled = true;
    }

    public void hide()
    {
        gameObject.renderer.enabled = false;
        RedValueText.renderer.enabled = false;
        RedMultiplierText.renderer.enabled = false;
        RedTotalText.renderer.enabled = false;
        YellowValueText.renderer.enabled = false;
        YellowMultiplierText.renderer.enabled = false;
        YellowTotalText.renderer.enabled = false;
        BlueValueText.renderer.enabled = false;
        BlueMultiplierText.renderer.enabled = false;
        BlueTotalText.renderer.enabled = false;
        TotalWinText.renderer.enabled = false;
    }

    public void setRed(int value, int multiplier)
    {
        // A multiplier of zero or less leaves all three red labels untouched. For example, value
        // 25 with multiplier 3 shows "25", "3X" and "75".
        if (multiplier > 0)
        {
            int winnings = value * multiplier;
            RedValueText.Text = value.ToString();
            RedMultiplierText.Text = multiplier.ToString() + "X";
            RedTotalText.Text = winnings.ToString();
        }
    }

    public void setYellow(int value, int multiplier)
    {
        if (multiplier > 0)
        {
            // Same rule as setRed: for example, value 40 with multiplier 2 shows "40", "2X" and
            // "80".
            int winnings = value * multiplier;
            YellowValueText.Text = value.ToString();
            YellowMultiplierText.Text = multiplier.ToString() + "X";
            YellowTotalText.Text = winnings.ToString();
        }
    }

    public void setBlue(int value, int multiplier)
    {
        if (multiplier > 0)
        {
            // Same rule as setRed, applied to the blue labels.
            int winnings = value * multiplier;
            BlueValueText.Text = value.ToString();
            BlueMultiplierText.Text = multiplier.ToString() + "X";
            BlueTotalText.Text = winnings.ToString();
        }
    }

    public void setTotal(int value)
    {
        // A total of zero or less keeps the previous total text.
        if (value > 0)
        {
            TotalWinText.Text = value.ToString();
        }
    }

    public void clear()
    {
        // Blanks every label, including the total, so values from an earlier spin cannot linger
        // under zero multipliers.
        RedValueText.Text = string.Empty;
        RedMultiplierText.Text = string.Empty;
        RedTotalText.Text = string.Empty;
        YellowValueText.Text = string.Empty;
        YellowMultiplierText.Text = string.Empty;
        YellowTotalText.Text = string.Empty;
        BlueValueText.Text = string.Empty;
        BlueMultiplierText.Text = string.Empty;
        BlueTotalText.Text = string.Empty;
        TotalWinText.Text = string.Empty;
    }
}
