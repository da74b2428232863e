using UnityEngine;

/*\\
The problem we're having is we need scrolling menus that provide visiual feedback.
No scroll bar handles the way we need it to (IE Game Center)

Our DMenu items need the ability to pick up finger swipes and visually show a movement, 
that movement does not have to be physical, but feeling.
\\*/

[RequireComponent(typeof(UIButton))]
public class K_UIButtonSwipe : MonoBehaviour {
    /*\\
    These variables store if we are swipping, the transform, size, and an option if its dynamic
    \\*/
    bool bSwiping = false;
    UIButton Button;
    public bool bDynamic = false;
    Vector3 MyPos;
    Vector2 MySize;

    public void Awake()
    {
        // RequireComponent guarantees a UIButton on this object, so Button is set before
        // UpdateDynamicInfo reads it.
        Button = GetComponent<UIButton>();
        UpdateDynamicInfo();
    }

    private void UpdateDynamicInfo()
    {
        MyPos = Button.gameObject.transform.position;
        MySize = new Vector2(Button.width, Button.height);
        // The hit box spans from the button's position down by its height, so its bottom edge sits
        // at y minus height.
        MyPos.y = (MyPos.y - MySize.y);
    }
    private Vector2 GetInputPosition()
    {
        if (Input.touches.Length > 0)
        {
            Vector2 temp = Input.touches[0].position;
            // Uses the same 768 shift as GetMousePosition, so both inputs land in the space the
            // hit box uses.
            temp.y = temp.y - 768;
            return temp;
        }
        return Vector2.zero;
    }
    private Vector2 GetMousePosition()
    {
        Vector2 Input = UnityEngine.Input.mousePosition;
        Input.y = Input.y - 768;
        return Input;
    }
    private bool TouchDown()
    {

        return false;
    }
    public void Update()
    {
        if (Button.controlIsEnabled)
        {

            Vector2 Input = GetInputPosition();



            // Position and size are re-read each frame only when bDynamic is set; otherwise the
            // values from Awake stay fixed.
            if (bDynamic)
            {
                UpdateDynamicInfo();
            }


            /*\\
            if box is touched.
            \\*/
            if (Input.x >= MyPos.x && Input.y >= MyPos.y && Input.x <= (MyPos.x + MySize.x) && Input.y <= (MyPos.y + MySize.y))
            {
                // The !bSwiping guard limits the send to the first frame inside the box, not every
                // frame the touch stays there.
                if (!bSwiping && TouchDown())
                {
                    this.Button.scriptWithMethodToInvoke.SendMessage(this.Button.methodToInvoke);
                }
                bSwiping = true;
            }
            else
            {
                bSwiping = false;
            }
        }
    }
}
