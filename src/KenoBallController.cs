/*
 * Feeds drawn and hit numbers into a fixed row of KenoBall slots in draw order and plays a sound
 * for each. A running count picks the next slot and stops at 20. Hide remembers which slots were
 * active so that Show restores just those, and ClearBalls empties the slots and resets that
 * memory. Awake sizes the memory to the slot array, so it must run before any of these.
 */
using UnityEngine;
using System.Collections;

public class KenoBallController : MonoBehaviour
{

    public GameObject ballHit;
	public GameObject ballDrawn;
	public GameObject ballBackground;
	
    public KenoPanelInterface kenoPokerInterface;
    
    public float xNudge = 1;
    public float yNudge = 1;
    
    public KenoBall[] kenoBalls;
    int iBallCount = 0;

    ArrayList _ballQueue = new ArrayList();

    bool []_priorBallStates;
    
    public void ClearBalls()
    {
        for(int i = 0; i < kenoBalls.Length; i++)
        {
            // Forgetting the remembered state keeps a later Show from bringing back balls from the
            // previous draw.
            _priorBallStates[i] = false;
            kenoBalls[i].Hide();
        }
        iBallCount = 0;
    }

    public void Hide()
    {
        for (int i = 0; i < kenoBalls.Length; i++)
        {
            _priorBallStates[i] = kenoBalls[i].active;
            kenoBalls[i].Hide();
        }
        ballBackground.active = false;
    }

    public void Show()
    {
        for (int i = 0; i < kenoBalls.Length; i++)
        {
            if (_priorBallStates[i])
            {
                kenoBalls[i].Show();
            }
        }
        ballBackground.active = true;
    	
    }    
        
    public void AddDrawn(int ballValue)
    {    	
        // Each call writes kenoBalls[iBallCount], so the slot array needs an entry for every count
        // below 20.
        if (iBallCount == 20)
        {
            Debug.Log("Too many balls drawn");
            return;
        }
        KenoAudioManager.PlayKenoMissSound();
        kenoBalls[iBallCount].SetBall(ballValue, ballDrawn);

        // While the keno screen is open, the ball is filled in but stays hidden.
        if (!kenoPokerInterface.kenoScreenOpen)
        {
            kenoBalls[iBallCount].Show();
        }

        iBallCount++;
    }
    
    public void AddHit(int ballValue)
    {
        if (iBallCount == 20)
        {
            Debug.Log("Too many balls hit");            
            return;
        }
        KenoAudioManager.PlayKenoHitSound();
        kenoBalls[iBallCount].SetBall(ballValue, ballHit);

        if (!kenoPokerInterface.kenoScreenOpen)
        {
            kenoBalls[iBallCount].Show();
        }

        iBallCount++;
    }

    void Awake()
    {
        _priorBallStates = new bool[kenoBalls.Length];
    }
    
    void OnDrawGizmosSelected()
    {
        int startX = 0;
        int startY = 0;
        
        float gizmoX = transform.position.x;
        float gizmoY = transform.position.y;
        float gizmoZ = transform.position.z - 1;
        
        for (int i = 0; i < kenoBalls.Length; i++)
        {
            PackedSprite sprite = kenoBalls[i].ballSprite.GetComponent<PackedSprite>();

            Vector3 pos = new Vector3(gizmoX, gizmoY, gizmoZ);
            kenoBalls[i].gameObject.transform.position = pos;
            
            // Lays the balls out five to a row. Each step right is the sprite width less xNudge,
            // so a width of 40 with an xNudge of 1 gives 39. Each ball sits 0.1 lower in z than
            // the one before, and after every fifth ball x resets and y drops by height less
            // yNudge.
            gizmoX += sprite.width - xNudge;
            gizmoZ-=.1f;

            startX++;
            
            if (startX == 5)
            {
                startX = 0;               
                startY++;

                gizmoX = transform.position.x;  
                gizmoY -= sprite.height - yNudge;
            }
        }             
    }  
}
