/*
 * Uses the assigned help text asset for the pay-table description, falling back to the base text.
 */
using UnityEngine;

public class SpinFeverPayTableHelpInterfaceBehaviour : PayTableHelpInterfaceBehaviour {

    public TextAsset helpTextAsset;

    protected override string GetDescriptionText() {
        string description;

        if (helpTextAsset != null) {
            description = helpTextAsset.text;
        } else {
            description = base.GetDescriptionText();
        }

        return description;
    }
}
