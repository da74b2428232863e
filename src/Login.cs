/*
 * Drives the login panel: PostLogin sends the entered username and password through LoginUser,
 * shows a result message, and on success saves both to PlayerPrefs, swaps the status icon, hides
 * the entry fields, shows the points labels and collapses the panel after a delay. PostStatsUpdate
 * posts a fixed point value and reports the result in the same label.
 */
using UnityEngine;
using System.Collections;

public class Login : MonoBehaviour
{
    #region PUBLIC PROPERTIES
    #endregion

    #region INSPECTOR ATTRIBUTES
    [SerializeField]
    SpriteText LabelMessage;
    [SerializeField]
    UITextField TextFieldUserName;
    [SerializeField]
    UITextField TextFieldPassword;
    [SerializeField]
    GameObject LabelUsername;
    [SerializeField]
    GameObject LabelPassword;
    [SerializeField]
    GameObject LoggedInStatusIcon;
    [SerializeField]
    Material StatusMaterialLoggedIn;
    [SerializeField]
    Material StatusMaterialNotLoggedIn;
    [SerializeField]
    LoginPanelExpandCollapse ObjLoginPanelExpandCollapse;
    [SerializeField]
    GameObject LabelTodaysPoints;
    [SerializeField]
    GameObject LabelCurrentPoints;
    #endregion

    #region UNITY CALLS
    void Start()
    {
        // The points labels stay hidden until a login succeeds.
        LabelTodaysPoints.gameObject.active = false;
        LabelCurrentPoints.gameObject.active = false;
    }
    #endregion

    #region EVENT HANDLERS
    /// <summary>
    /// Handles the Click event of the Login control. Does login verification
    /// </summary>
    public void PostLogin()
    {
        Debug.Log("Login button pressed");

        string loginResponse = LoginUser.PostLoginRequest(this.TextFieldUserName.text, this.TextFieldPassword.text);

        string msg = string.Empty;

        // Only the exact response "success=0" counts as failure; any other response takes the
        // success path.
        if (loginResponse == "success=0")
        {
            msg = "Incorrect username/password";
        } 
        else
        {
            msg = "Login success!";

            PlayerPrefs.SetString("login_username", this.TextFieldUserName.text);
            PlayerPrefs.SetString("login_password", this.TextFieldPassword.text);

            this.LoggedInStatusIcon.renderer.material = StatusMaterialLoggedIn;
			LoginUser loginUser = LoginUser.AssignUserSessionDetails(loginResponse);

            
            TextFieldUserName.gameObject.SetActiveRecursively(false);
            TextFieldPassword.gameObject.SetActiveRecursively(false);
            LabelUsername.gameObject.active = false;
            LabelPassword.gameObject.active = false;


            LabelTodaysPoints.gameObject.active = true;
            LabelCurrentPoints.gameObject.active = true;
            // Runs as a coroutine so PostLogin returns without waiting for the delay.
            StartCoroutine(CollapseLoginPanel());
        }

        LabelMessage.Text = msg;
    }

    public void PostStatsUpdate()
    {
        Debug.Log("Post stats button pressed");
        // Posts a fixed 100 points; only "success=0" is treated as an error.
        string response = LoginUser.PostStatsUpdate(100);
        string msg = string.Empty;

        Debug.Log("Post stats response = " + response);

        if (response == "success=0")
        {
            msg = "An error occurred while posting your session points";
        }
        else
        {
            msg = "Stats posted successfully";
        }
        LabelMessage.Text = msg;
    }

    private void AssignSessionLoginDetails(LoginUser loginUser)
    {


    }

    private IEnumerator CollapseLoginPanel()
    {
        // The delay leaves the success message visible before the panel starts sliding.
        yield return new WaitForSeconds(1.50f);
        ObjLoginPanelExpandCollapse.CollapseExpandLoginPanel();
    }
    #endregion
}
