/*
 * Slides a panel horizontally between a collapsed and an expanded x position.
 * CollapseExpandLoginPanel only starts movement; Update then eases the panel toward the target
 * chosen by panelState and, on arrival, flips panelState so the next call moves it back.
 */
using UnityEngine;

public class LoginPanelExpandCollapse : MonoBehaviour
{
    [SerializeField]
    GameObject LoginPanel;
    /// <summary>
    /// Starts at 0, so the first call expands the panel.
    /// </summary>
    int panelState;
    bool moving;
    float collapsedXPos = -12.37f;
    float expandedXPos = -2.8f;

	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
        if (moving)
        {
            UpdatePanelPosition();
        }
	}

    /// <summary>
    /// Updates the position of the panel.
    /// </summary>
    void UpdatePanelPosition()
    {
        Vector3 objPos = LoginPanel.transform.position;

        //collapse the panel
        if (panelState == 1)
        {
            // Each frame covers deltaTime*3 of the remaining gap, about 5% at 60 frames per
            // second, so the panel slows near the target and stops once within 0.1 without
            // snapping.
            objPos.x = Mathf.Lerp(objPos.x, collapsedXPos, Time.deltaTime * 3);
            LoginPanel.transform.position = new Vector3(objPos.x, objPos.y, objPos.z);
            if (Mathf.Abs(objPos.x - collapsedXPos) < 0.1f)
            {
                moving = false;
                panelState = 0;
            }
        }
        else if (panelState == 0)
        {
            objPos.x = Mathf.Lerp(objPos.x, expandedXPos, Time.deltaTime * 3);
            LoginPanel.transform.position = new Vector3(objPos.x, objPos.y, objPos.z);
            if (Mathf.Abs(objPos.x - expandedXPos) < 0.1f)
            {
                moving = false;
                panelState = 1;
            }
        }
    }

    public void CollapseExpandLoginPanel()
    {
        moving = true;
    }
}
