/*
 * Returns one pay table by index from the inherited PayTables collection.
 */
using UnityEngine;

public class EDF_paytableInterface : NewCreditsAndPaytablesInterfaceBehaviour
{
    public PayTableBehaviour getPaytable(int index)
    {
        return PayTables[index];
    }
}
