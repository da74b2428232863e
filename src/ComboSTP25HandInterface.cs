/*
 * Adds no members; all behaviour comes from STPNoSplitHandInterface.
 */
using UnityEngine;
public class ComboSTP25HandInterface : STPNoSplitHandInterface
{
    
}
