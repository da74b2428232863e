/*
 * Inherits all help-screen behaviour from HelpScreenInterfaceBehaviour, adding nothing.
 */
using UnityEngine;

using P31RestKit.MiniJSON;

public class PocketPokerHelpScreen : HelpScreenInterfaceBehaviour
{
}
