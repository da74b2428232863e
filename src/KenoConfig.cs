/*
 * Loads a keno pay table from an XML text asset and looks up the payout rows for a given bet
 * amount and marked-spot count. Start parses the asset once into a node tree, so GetPayTable works
 * only after Start has run; each lookup walks the bet, mark and entry levels by building path
 * strings and turns every matching entry into a PayTableEntry.
 */
using UnityEngine;
using System.Collections;

public class KenoConfig : MonoBehaviour
{

    public TextAsset xmlPayTable;
    private XMLNode _xmlNode;
    private XMLParser _xmlParser = new XMLParser();

    /// <summary>
    /// Limits exposed for other components; nothing in this class reads them.
    /// </summary>
    public int numBalls = 80;
    public int minimumSpots = 2;
    public int maximumSpots = 10;

    void Start()
    {
        _xmlNode = _xmlParser.Parse(xmlPayTable.text);
    }

    /// <summary>
    /// Returns null when the tree has no bet list, no bet value equals bet, or the matching bet has
    /// no mark value equal to marked. The index found at each level is appended to the path, e.g. a
    /// bet of 5 at position 1 and 10 marks at position 3 give
    /// "keno&gt;0&gt;bet&gt;1&gt;mark&gt;3&gt;entry".
    /// </summary>
    public ArrayList GetPayTable(int bet, int marked)
    {

        // Verify our keno bet amounts
        string betsKey = "keno>0>bet";
        XMLNodeList bets = _xmlNode.GetNodeList(betsKey);
        if (bets == null)
        {
            return null;
        }

        for (int i = 0; i < bets.Count; i++)
        {
            XMLNode betNode = bets[i] as XMLNode;
            int value = int.Parse(betNode["@value"] as string);
            if (value == bet)
            {
                // Verify mark amounts
                betsKey = betsKey + ">" + i + ">mark";
                XMLNodeList marks = _xmlNode.GetNodeList(betsKey);
                for (int j = 0; j < marks.Count; j++)
                {
                    XMLNode markNode = marks[j] as XMLNode;
                    int markValue = int.Parse(markNode["@value"] as string);
                    if (markValue == marked)
                    {
                        betsKey = betsKey + ">" + j + ">entry";
                        XMLNodeList paytable = _xmlNode.GetNodeList(betsKey);
                        ArrayList paytableCollection = new ArrayList();

                        for (int k = 0; k < paytable.Count; k++)
                        {
                            XMLNode paytableNode = paytable[k] as XMLNode;

                            paytableCollection.Add(new PayTableEntry(paytableNode["@hits"] as string, paytableNode["@pay"] as string, paytableNode["@multiply"] as string));
                       
                        }

                        return paytableCollection;
                       
                    }
                }

                return null;           
            }
        }
        return null; 
    }
}
