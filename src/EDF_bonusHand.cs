/*
 * Holds a bonus prefab's hands, which the dealing system numbers, deals and destroys.
 */
using UnityEngine;

public class EDF_bonusHand : MonoBehaviour
{
    public Hand[] hands;
}
