/*
 * Shows one drawn keno number as a ball. On Start it clones the controller's hit and drawn ball
 * prefabs at the placeholder sprite's position and size, destroys the placeholder, and hides
 * itself. SetBall then writes the number and points ballSprite at whichever clone matches the
 * prefab's tag. Show and Hide toggle the game object together with the sprites and the label.
 */
using UnityEngine;

public class KenoBall : MonoBehaviour
{
    public KenoBallController kenoBallController;
    public PackedSprite ballSprite;
    public SpriteText ballText;

    GameObject _hitBall;
    PackedSprite _hitSprite;
    
    GameObject _drawnBall;
    PackedSprite _drawnSprite;

    /// <summary>
    /// Chooses the hit look with yellow text when the passed prefab is tagged Hit, and the drawn
    /// look with black text otherwise. The other clone is hidden, so only one face shows.
    /// </summary>
    public void SetBall(int newValue, GameObject ball)
    {
        ballText.Text = newValue.ToString();
        if (ball.tag == "Hit")
        {
            ballSprite = _hitSprite;
            _drawnSprite.Hide(true);
			ballText.SetColor(Color.yellow);            
        }
        else
        {
            ballSprite = _drawnSprite;
            _hitSprite.Hide(true);
			ballText.SetColor(Color.black);            
        }

        ballSprite.Hide(false);
    }

    public void Hide()
    {
        _hitSprite.Hide(true);
        _drawnSprite.Hide(true);
        ballText.Hide(true);
        gameObject.active = false;
    }

    public void Show()
    {
        gameObject.active = true;
        _hitSprite.Hide(true);
        _drawnSprite.Hide(true);
        ballSprite.Hide(false);
        ballText.Hide(false);
    }

    void Start()
    {
        _hitBall = Instantiate(kenoBallController.ballHit) as GameObject;
        _hitSprite = _hitBall.GetComponent<PackedSprite>();
        
        _hitSprite.width = ballSprite.width;
        _hitSprite.height = ballSprite.height;
        _hitSprite.transform.position = ballSprite.transform.position;
        
        _hitBall.transform.position = ballSprite.gameObject.transform.position;

        _drawnBall = Instantiate(kenoBallController.ballDrawn) as GameObject;
        _drawnSprite = _drawnBall.GetComponent<PackedSprite>();
        
        _drawnSprite.width = ballSprite.width;
        _drawnSprite.height = ballSprite.height;
        _drawnSprite.transform.position = ballSprite.transform.position;
        
        _drawnBall.transform.position = ballSprite.gameObject.transform.position;

        Destroy(ballSprite.gameObject);

        Hide();
    } 
}
