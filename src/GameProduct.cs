/*
 * Keeps the set of unlocked product identifiers in PlayerPrefs under the "products" key, as one
 * string with each identifier followed by a semicolon. GetUnlockedProducts parses that string into
 * a list. IsGameUnlocked, AddUnlockedProduct and RemoveUnlockedProduct each call it first, so each
 * call starts from the stored string and not from a cached copy. Add and Remove then rebuild the
 * whole string and write it back.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class GameProduct
{    
    public static List< string > GetUnlockedProducts()
    {
        string strProducts          =   PlayerPrefs.GetString( "products" );
        // A missing key reads as an empty string, so a fresh install returns null here rather than
        // an empty list.
        if ( strProducts == null || strProducts == string.Empty )
        {
            return null;
        }

        List< string >              Products    =   new List< string >();
            
        // Empty pieces are kept: "a;b;" splits into "a", "b" and a trailing "", so the list is
        // never empty once this point is reached.
        string[] Results            =   strProducts.Split( ";".ToCharArray() );
        foreach ( string item in Results )
        {
            Products.Add( item );     
        }

        return Products;
    }
    
    public static bool IsGameUnlocked( string productIdentifier )
    {
        List< string > listProducts    =   GetUnlockedProducts();
        // A null list means nothing is stored yet; either way the answer is false.
        if ( listProducts == null || listProducts.Count == 0 )
        {
            return false;
        }
        
        foreach ( string item in listProducts )
        {
            // Plain string equality, so the match is case-sensitive and exact.
            if ( item == productIdentifier )
            {
                return true;
            }
        }
        
        return false;
    }
    
    public static void AddUnlockedProduct( string productIdentifier )
    {
        List< string > listProducts =   GetUnlockedProducts();
        if ( listProducts == null )
        {
            listProducts            =   new List< string >();
        }
                
        // A duplicate identifier returns before anything is written or logged.
        if ( listProducts.Contains( productIdentifier ) )
        {
            return;
        }
        	
        listProducts.Add( productIdentifier );
        
        System.Text.StringBuilder   str =   new System.Text.StringBuilder();
        foreach ( string item in listProducts )
        {
            // Every entry, including the new one, gets a trailing semicolon, matching the format
            // that GetUnlockedProducts splits.
            str.Append( item + ";" );   
        }
        
        Debug.Log( "Adding product : " + productIdentifier );
        // The built string is ";" only when the sole entry is an empty string; that case is stored
        // as empty instead.
        if ( str.ToString() == ";" )
        {
            PlayerPrefs.SetString( "products", string.Empty );
        }
        else
        {
            PlayerPrefs.SetString( "products", str.ToString() );
        }
    }

    public static void RemoveUnlockedProduct( string productIdentifier )
    {
        List< string > listProducts            =   GetUnlockedProducts();
        // With nothing stored, the method returns without writing anything.
        if ( listProducts != null && listProducts.Count > 0 )
        {
            System.Text.StringBuilder       strProducts     =   new System.Text.StringBuilder();
            
            foreach( string item in listProducts )
            {
                // Every matching entry is skipped, so duplicates are removed together.
                if ( item != productIdentifier )
                {
                    strProducts.Append( item + ";" );    
                }
                else
                {
                    Debug.Log( "Removing product : " + productIdentifier );
                }
            }
        
            // Example: stored "a;" parses to "a" and ""; removing "a" leaves just ";", which is
            // saved as an empty string.
            if ( strProducts.ToString() == ";" )
            {
                PlayerPrefs.SetString( "products", string.Empty );
            }
            else
            {
                PlayerPrefs.SetString( "products", strProducts.ToString() );
            }
        }
    }
}
