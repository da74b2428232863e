/*
 * Spawns the login panel prefab at the world origin with no rotation when the scene starts,
 * logging an error and spawning nothing if no prefab is assigned.
 */
using UnityEngine;

public class LoginPanel : MonoBehaviour
{
    #region PUBLIC PROPERTIES
    #endregion

    #region INSPECTOR ATTRIBUTES
    [SerializeField]
    GameObject _loginPanelPrefab;
    #endregion

    #region UNITY CALLS

    void Start()
    {
        // Check the initialization from the inspector. 
        if (_loginPanelPrefab == null)
        {
            Debug.LogError("Loginpanel is not set");
            return;
        }

        Instantiate(_loginPanelPrefab, Vector3.zero, Quaternion.identity);   
    }
    #endregion
}
