/*
 * Shows and scores a per-hand bonus multiplier for three hands while the bonus bet is on.
 * HyperBonusListener reacts to messages. A pay table view selects the Multiplier table for that
 * game family. Each alternate-deal result other than Nothing draws one random multiplier per hand,
 * spawns its arrow and color sprites with sounds, and passes the values to DealingSystem for
 * scoring. Once the three arrow animations finish, it broadcasts that evaluation may resume.
 * Before the next deal, interceptDeal hides the hand indicators, plays the closing animations,
 * resets the multipliers to zero and only then calls the game state controller's deal.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class HyperBonusListener : MonoBehaviour
{
	public HyperBonusGameStateController gameStateController;
	public AudioSource audioSource;
	/// <summary>
	/// Holds the open arrow and color sprites spawned by showMultipliers. hideMultipliers destroys
	/// them and rollupAnimations stops their animations.
	/// </summary>
	public ArrayList multiplierSprites = new ArrayList();
	public PackedSprite HBLogo;
	/// <summary>
	/// openArrows and closeArrows are indexed by getArrowsAnimationIndex, so each needs nine
	/// entries, one per multiplier value 1, 2, 3, 4, 5, 7, 8, 10 and 12.
	/// </summary>
	public PackedSprite[] openArrows;
	public PackedSprite[] closeArrows;
	/// <summary>
	/// Indexed by the tier from getNonArrowAnimationIndex, so it needs three entries.
	/// </summary>
	public PackedSprite[] colorOpen;
	public PackedSprite colorClose;
	public AudioClip mutliplierClose;
	/// <summary>
	/// Chosen by the same three-way tier as colorOpen, so it needs three clips.
	/// </summary>
	public AudioClip[] multiplierOpenSounds;
	public AudioClip[] multiplierCloseSounds;
	/// <summary>
	/// Entry 0 is the x offset of the color sprites and entry 1 that of the arrow sprites. Both are
	/// added to this object's position.
	/// </summary>
	public float[] multiplierXCoords;
	/// <summary>
	/// Needs six offsets: even entries place the arrows and odd entries the color sprites, for
	/// hands 0, 1 and 2 in turn.
	/// </summary>
	public float[] multiplierYCoords;
	
	/// <summary>
	/// Keyed by the integer value of PublicConstants.GameFamily. A family with no entry makes the
	/// lookups in onPaytable and onAltDealReceived throw KeyNotFoundException.
	/// </summary>
	private Dictionary<int, Multiplier> multipliers = new Dictionary<int, Multiplier>();
	/// <summary>
	/// Set only in onPaytable, so it stays null until a ViewPayTable message has arrived.
	/// </summary>
	private Multiplier multiplierGenerator;
	/// <summary>
	/// Current multiplier of hands 0, 1 and 2, where zero means none is shown. Both showMultipliers
	/// and hideMultipliers read these values, and hideMultipliers resets them to zero.
	/// </summary>
	private int[] multiplicands = new int[3];
	private Dictionary<string, int> winIndexDictionary = new Dictionary<string, int>();
	private bool isBonus = false;
	private PublicConstants.GameFamily paytableFamily;
	private int currentHandIndex = 0;
	private SpriteBase.AnimCompleteDelegate animComplete = null;
	/// <summary>
	/// Counts finished arrow animations and is reset each time it reaches three.
	/// </summary>
	private int animationCompleteCount = 0;
	
	private void Awake ()
	{
		// Built once, so the same delegate instance is attached to every arrow sprite.
		animComplete = new SpriteBase.AnimCompleteDelegate(multiplierAnimationComplete);
		
		// Each table pairs three rows of nine cumulative percent thresholds, one row per hand,
		// with the multiplier drawn when the roll is at or under that threshold. For key 0, hand
		// 0: a roll of 0 to 27 gives 1, 28 to 56 gives 2, and 99 gives 12. Rows for hands 1 and 2
		// start at 2. Add throws on a repeated key, so each family key may appear only once.
		multipliers.Add(0, new Multiplier(
			new[,] 
			{
				{27, 56, 74, 81, 85, 89, 93, 96, 99},
				{59, 78, 85, 89, 92, 95, 97, 99, 99},
				{59, 78, 85, 89, 92, 95, 97, 99, 99}
			},
			new[,] 
			{
				{1, 2, 3, 4, 5, 7, 8, 10, 12},
				{2, 3, 4, 5, 7, 8, 10, 12, 12},
				{2, 3, 4, 5, 7, 8, 10, 12, 12}
			})
		);
		multipliers.Add(2, new Multiplier(
			new[,] 
			{
				{27, 56, 74, 81, 85, 89, 93, 96, 99},
				{59, 78, 85, 89, 92, 95, 97, 99, 99},
				{59, 78, 85, 89, 92, 95, 97, 99, 99}
			},
			new[,] 
			{
				{1, 2, 3, 4, 5, 7, 8, 10, 12},
				{2, 3, 4, 5, 7, 8, 10, 12, 12},
				{2, 3, 4, 5, 7, 8, 10, 12, 12}
			})
		);
		multipliers.Add(3, new Multiplier(
			new[,] 
			{
				{26, 55, 73, 81, 85, 89, 93, 96, 99},
				{57, 77, 85, 89, 92, 95, 97, 99, 99},
				{57, 77, 85, 89, 92, 95, 97, 99, 99}
			},
			new[,] 
			{
				{1, 2, 3, 4, 5, 7, 8, 10, 12},
				{2, 3, 4, 5, 7, 8, 10, 12, 12},
				{2, 3, 4, 5, 7, 8, 10, 12, 12}
			})
		);
		multipliers.Add(11, new Multiplier(
			new[,] 
			{
				{26, 56, 75, 81, 85, 89, 93, 96, 99},
				{59, 78, 85, 89, 92, 95, 97, 99, 99},
				{59, 78, 85, 89, 92, 95, 97, 99, 99}
			},
			new[,] 
			{
				{1, 2, 3, 4, 5, 7, 8, 10, 12},
				{2, 3, 4, 5, 7, 8, 10, 12, 12},
				{2, 3, 4, 5, 7, 8, 10, 12, 12}
			})
		);
		multipliers.Add(12, new Multiplier(
			new[,] 
			{
				{25, 55, 75, 81, 85, 89, 93, 96, 99},
				{56, 79, 85, 89, 92, 95, 97, 99, 99},
				{56, 79, 85, 89, 92, 95, 97, 99, 99}
			},
			new[,] 
			{
				{1, 2, 3, 4, 5, 7, 8, 10, 12},
				{2, 3, 4, 5, 7, 8, 10, 12, 12},
				{2, 3, 4, 5, 7, 8, 10, 12, 12}
			})
		);
		multipliers.Add(14, new Multiplier(
			new[,] 
			{
				{29, 59, 75, 81, 85, 89, 93, 96, 99},
				{63, 80, 85, 89, 92, 95, 97, 99, 99},
				{63, 80, 85, 89, 92, 95, 97, 99, 99}
			},
			new[,] 
			{
				{1, 2, 3, 4, 5, 7, 8, 10, 12},
				{2, 3, 4, 5, 7, 8, 10, 12, 12},
				{2, 3, 4, 5, 7, 8, 10, 12, 12}
			})
		);
		multipliers.Add(15, new Multiplier(
			new[,] 
			{
				{29, 59, 75, 81, 85, 89, 93, 96, 99},
				{63, 80, 85, 89, 92, 95, 97, 99, 99},
				{63, 80, 85, 89, 92, 95, 97, 99, 99}
			},
			new[,] 
			{
				{1, 2, 3, 4, 5, 7, 8, 10, 12},
				{2, 3, 4, 5, 7, 8, 10, 12, 12},
				{2, 3, 4, 5, 7, 8, 10, 12, 12}
			})
		);
		multipliers.Add(16, new Multiplier(
			new[,] 
			{
				{29, 59, 75, 81, 85, 89, 93, 96, 99},
				{63, 80, 85, 89, 92, 95, 97, 99, 99},
				{63, 80, 85, 89, 92, 95, 97, 99, 99}
			},
			new[,] 
			{
				{1, 2, 3, 4, 5, 7, 8, 10, 12},
				{2, 3, 4, 5, 7, 8, 10, 12, 12},
				{2, 3, 4, 5, 7, 8, 10, 12, 12}
			})
		);
		multipliers.Add(20, new Multiplier(
			new[,] 
			{
				{28, 57, 75, 81, 85, 89, 93, 96, 99},
				{61, 79, 85, 89, 92, 95, 97, 99, 99},
				{61, 79, 85, 89, 92, 95, 97, 99, 99}
			},
			new[,] 
			{
				{1, 2, 3, 4, 5, 7, 8, 10, 12},
				{2, 3, 4, 5, 7, 8, 10, 12, 12},
				{2, 3, 4, 5, 7, 8, 10, 12, 12}
			})
		);
		multipliers.Add(21, new Multiplier(
			new[,] 
			{
				{28, 57, 75, 81, 85, 89, 93, 96, 99},
				{61, 79, 85, 89, 92, 95, 97, 99, 99},
				{61, 79, 85, 89, 92, 95, 97, 99, 99}
			},
			new[,] 
			{
				{1, 2, 3, 4, 5, 7, 8, 10, 12},
				{2, 3, 4, 5, 7, 8, 10, 12, 12},
				{2, 3, 4, 5, 7, 8, 10, 12, 12}
			})
		);
		multipliers.Add(25, new Multiplier(
			new[,] 
			{
				{28, 58, 75, 82, 86, 90, 93, 96, 99},
				{62, 82, 86, 89, 92, 95, 97, 99, 99},
				{62, 82, 86, 89, 92, 95, 97, 99, 99}
			},
			new[,] 
			{
				{1, 2, 3, 4, 5, 7, 8, 10, 12},
				{2, 3, 4, 5, 7, 8, 10, 12, 12},
				{2, 3, 4, 5, 7, 8, 10, 12, 12}
			})
		);
		multipliers.Add(26, new Multiplier(
			new[,] 
			{
				{29, 59, 76, 82, 86, 90, 93, 96, 99},
				{65, 82, 86, 89, 92, 95, 97, 99, 99},
				{65, 82, 86, 89, 92, 95, 97, 99, 99}
			},
			new[,] 
			{
				{1, 2, 3, 4, 5, 7, 8, 10, 12},
				{2, 3, 4, 5, 7, 8, 10, 12, 12},
				{2, 3, 4, 5, 7, 8, 10, 12, 12}
			})
		);
		multipliers.Add(1000, new Multiplier(
			new[,] 
			{
				{28, 58, 76, 82, 86, 90, 93, 96, 99},
				{63, 82, 86, 89, 92, 95, 97, 99, 99},
				{63, 82, 86, 89, 92, 95, 97, 99, 99}
			},
			new[,] 
			{
				{1, 2, 3, 4, 5, 7, 8, 10, 12},
				{2, 3, 4, 5, 7, 8, 10, 12, 12},
				{2, 3, 4, 5, 7, 8, 10, 12, 12}
			})
		);
		
		multipliers.Add(27, new Multiplier(
			new[,] 
			{
				{27, 57, 76, 82, 86, 90, 93, 96, 99},
				{61, 82, 86, 89, 92, 95, 97, 99, 99},
				{61, 82, 86, 89, 92, 95, 97, 99, 99}
			},
			new[,] 
			{
				{1, 2, 3, 4, 5, 7, 8, 10, 12},
				{2, 3, 4, 5, 7, 8, 10, 12, 12},
				{2, 3, 4, 5, 7, 8, 10, 12, 12}
			})
		);
		multipliers.Add(29, new Multiplier(
			new[,] 
			{
				{32, 60, 76, 82, 86, 90, 93, 96, 99},
				{69, 82, 86, 89, 92, 95, 97, 99, 99},
				{69, 82, 86, 89, 92, 95, 97, 99, 99}
			},
			new[,] 
			{
				{1, 2, 3, 4, 5, 7, 8, 10, 12},
				{2, 3, 4, 5, 7, 8, 10, 12, 12},
				{2, 3, 4, 5, 7, 8, 10, 12, 12}
			})
		);
		multipliers.Add(30, new Multiplier(
			new[,] 
			{
				{32, 60, 76, 82, 86, 90, 93, 96, 99},
				{69, 82, 86, 89, 92, 95, 97, 99, 99},
				{69, 82, 86, 89, 92, 95, 97, 99, 99}
			},
			new[,] 
			{
				{1, 2, 3, 4, 5, 7, 8, 10, 12},
				{2, 3, 4, 5, 7, 8, 10, 12, 12},
				{2, 3, 4, 5, 7, 8, 10, 12, 12}
			})
		);
		multipliers.Add(31, new Multiplier(
			new[,] 
			{
				{32, 60, 76, 82, 86, 90, 93, 96, 99},
				{69, 82, 86, 89, 92, 95, 97, 99, 99},
				{69, 82, 86, 89, 92, 95, 97, 99, 99}
			},
			new[,] 
			{
				{1, 2, 3, 4, 5, 7, 8, 10, 12},
				{2, 3, 4, 5, 7, 8, 10, 12, 12},
				{2, 3, 4, 5, 7, 8, 10, 12, 12}
			})
		);
		multipliers.Add(36, new Multiplier(
			new[,] 
			{
				{28, 57, 75, 81, 85, 90, 93, 96, 99},
				{61, 79, 85, 89, 92, 95, 97, 99, 99},
				{61, 79, 85, 89, 92, 95, 97, 99, 99}
			},
			new[,] 
			{
				{1, 2, 3, 4, 5, 7, 8, 10, 12},
				{2, 3, 4, 5, 7, 8, 10, 12, 12},
				{2, 3, 4, 5, 7, 8, 10, 12, 12}
			})
		);
		multipliers.Add(37, new Multiplier(
			new[,] 
			{
				{28, 58, 76, 81, 85, 89, 93, 96, 99},
				{62, 80, 85, 89, 92, 95, 97, 99, 99},
				{62, 80, 85, 89, 92, 95, 97, 99, 99}
			},
			new[,] 
			{
				{1, 2, 3, 4, 5, 7, 8, 10, 12},
				{2, 3, 4, 5, 7, 8, 10, 12, 12},
				{2, 3, 4, 5, 7, 8, 10, 12, 12}
			})
		);
		multipliers.Add(39, new Multiplier(
			new[,] 
			{
				{28, 58, 77, 82, 86, 90, 93, 96, 99},
				{66, 81, 85, 89, 92, 95, 97, 99, 99},
				{66, 81, 85, 89, 92, 95, 97, 99, 99}
			},
			new[,] 
			{
				{1, 2, 3, 4, 5, 7, 8, 10, 12},
				{2, 3, 4, 5, 7, 8, 10, 12, 12},
				{2, 3, 4, 5, 7, 8, 10, 12, 12}
			})
		);
		multipliers.Add(6, new Multiplier(
			new[,] 
			{
				{28, 60, 77, 82, 86, 90, 93, 96, 99},
				{66, 82, 86, 89, 92, 95, 97, 99, 99},
				{66, 82, 86, 89, 92, 95, 97, 99, 99}
			},
			new[,] 
			{
				{1, 2, 3, 4, 5, 7, 8, 10, 12},
				{2, 3, 4, 5, 7, 8, 10, 12, 12},
				{2, 3, 4, 5, 7, 8, 10, 12, 12}
			})
		);
		multipliers.Add(7, new Multiplier(
			new[,] 
			{
				{28, 62, 78, 82, 86, 90, 93, 96, 99},
				{69, 82, 86, 89, 92, 95, 97, 99, 99},
				{69, 82, 86, 89, 92, 95, 97, 99, 99}
			},
			new[,] 
			{
				{1, 2, 3, 4, 5, 7, 8, 10, 12},
				{2, 3, 4, 5, 7, 8, 10, 12, 12},
				{2, 3, 4, 5, 7, 8, 10, 12, 12}
			})
		);
		multipliers.Add(8, new Multiplier(
			new[,] 
			{
				{28, 63, 78, 82, 86, 90, 93, 96, 99},
				{70, 82, 86, 89, 92, 95, 97, 99, 99},
				{70, 82, 86, 89, 92, 95, 97, 99, 99}
			},
			new[,] 
			{
				{1, 2, 3, 4, 5, 7, 8, 10, 12},
				{2, 3, 4, 5, 7, 8, 10, 12, 12},
				{2, 3, 4, 5, 7, 8, 10, 12, 12}
			})
		);
	}
	
	private void OnEnable()
	{
		// Every subscription here is removed in OnDisable, so a disabled listener gets no
		// messages.
		PublicMessenger<bool>.AddListener(PublicMessengerMessageType.BonusBetChanges, onBonusBetChanges);
		Messenger<PayTableBehaviour>.AddListener(MessengerMessageType.ViewPayTable, onPaytable);
		PublicMessenger<EvalManagerBehaviour.HandResultType>.AddListener(PublicMessengerMessageType.AltDealEvaluationReceived, onAltDealReceived);
		PublicMessenger<int>.AddListener(PublicMessengerMessageType.HideWinIndicators, onHideWinIndicators);
		PublicMessenger<float>.AddListener(PublicMessengerMessageType.VolumeChanged, onVolumeChanged);
	}
	
	private void OnDisable()
	{
		PublicMessenger<bool>.RemoveListener(PublicMessengerMessageType.BonusBetChanges, onBonusBetChanges);
		Messenger<PayTableBehaviour>.RemoveListener(MessengerMessageType.ViewPayTable, onPaytable);
		PublicMessenger<EvalManagerBehaviour.HandResultType>.RemoveListener(PublicMessengerMessageType.AltDealEvaluationReceived, onAltDealReceived);
		PublicMessenger<int>.RemoveListener(PublicMessengerMessageType.HideWinIndicators, onHideWinIndicators);
		PublicMessenger<float>.RemoveListener(PublicMessengerMessageType.VolumeChanged, onVolumeChanged);
	}
	
	private void Start()
	{
		// These arrays act as templates for Instantiate. Hiding the originals leaves only the
		// copies, which showMultipliers unhides.
		foreach (PackedSprite sprite in openArrows)
		{
			sprite.Hide(true);
		}
		
		foreach (PackedSprite sprite in colorOpen)
		{
			sprite.Hide(true);
		}
	}
	
	private void onVolumeChanged(float volume)
	{
		audioSource.volume = volume;
	}
	
	private void onAltDealReceived(EvalManagerBehaviour.HandResultType result)
	{
		// Each draw replaces all three multiplicands. getRandomMultiplier never returns less than
		// 1, so every hand gets a visible multiplier.
		if (isBonus && result != EvalManagerBehaviour.HandResultType.Nothing)
		{
			if ((paytableFamily == PublicConstants.GameFamily.F4SF3) && (result == EvalManagerBehaviour.HandResultType.ThreeOfAKind))
			{
				Multiplier threeOfAKindMultiplier = multipliers[(int)paytableFamily];
				multiplicands[0] = threeOfAKindMultiplier.getRandomMultiplier(0);
				multiplicands[1] = threeOfAKindMultiplier.getRandomMultiplier(1);
				multiplicands[2] = threeOfAKindMultiplier.getRandomMultiplier(2);
			}
			else // Alt deal is a regular hand
			{
				multiplicands[0] = multiplierGenerator.getRandomMultiplier(0);
				multiplicands[1] = multiplierGenerator.getRandomMultiplier(1);
				multiplicands[2] = multiplierGenerator.getRandomMultiplier(2);
			}

			// Must come after the three draws, since showMultipliers reads multiplicands to decide
			// what to spawn.
			showMultipliers();
		}
	}
	
	private void onBonusBetChanges(bool enabled)
	{
		// The flag gates onAltDealReceived. The logo animates while it is set and stops when it is
		// cleared.
		isBonus = enabled;
		if (isBonus)
		{
			HBLogo.PlayAnim(0, 1);
		}
		else
		{
			HBLogo.StopAnim();
		}
	}
	
	private void onPaytable(PayTableBehaviour paytable)
	{
		paytableFamily = paytable.Family;
		// Throws if the family has no table in multipliers.
		multiplierGenerator = multipliers[(int)paytableFamily];
	}

	private void onHideWinIndicators(int hand)
	{
		// Only the multiplier rollups are added to this listener.
		rollupAnimations();
	}
	
	/// <summary>
	/// Returns true only when multipliers were on screen, and continueDeal uses that result to wait
	/// for the closing animations. Checking hand 0 alone matches how values are set: they are drawn
	/// for all three hands together and zeroed together.
	/// </summary>
	public bool hideMultipliers()
	{
		bool multiplierClosed = false;
		if (multiplicands[0] > 0)
		{
			// The open sprites are destroyed before the close animations are spawned at the same
			// offsets.
			foreach (PackedSprite itemToDestroy in multiplierSprites)
			{
				GameObject.Destroy(itemToDestroy.gameObject);
			}
			multiplierSprites.Clear();
			
			float xCoord = multiplierXCoords[1];
			float yCoord = 0.0f;
			float XCoord = multiplierXCoords[0];
			float YCoord = 0.0f;
			int index = 0;
			
			yCoord = multiplierYCoords[0];
			index = getArrowsAnimationIndex(multiplicands[0]);
			// Each close arrow uses the arrow index of that hand's value and the same x and y
			// offsets as its open arrow.
			PackedSprite temp = (PackedSprite)Instantiate(closeArrows[index], transform.position, transform.rotation);
			temp.transform.localPosition = new Vector3(transform.position.x + xCoord, transform.position.y + yCoord, transform.position.z);
			temp.Hide(false);
			temp.PlayAnim(0);

			YCoord = multiplierYCoords[1];
			index = getNonArrowAnimationIndex(multiplicands[0]);
			
			temp = (PackedSprite)Instantiate(colorClose);
			temp.transform.localPosition = new Vector3(transform.position.x + XCoord, transform.position.y + YCoord, transform.position.z);
			temp.Hide(false);
			temp.PlayAnim(0);
			// The close clip plays once per hand, giving three overlapping one-shots.
			audioSource.PlayOneShot(mutliplierClose);

			yCoord = multiplierYCoords[2];
			index = getArrowsAnimationIndex(multiplicands[1]);
			temp = (PackedSprite)Instantiate(closeArrows[index], transform.position, transform.rotation);
			temp.transform.localPosition = new Vector3(transform.position.x + xCoord, transform.position.y + yCoord, transform.position.z);
			temp.Hide(false);
			temp.PlayAnim(0);

			YCoord = multiplierYCoords[3];
			index = getNonArrowAnimationIndex(multiplicands[1]);

			temp = (PackedSprite)Instantiate(colorClose);
			temp.transform.localPosition = new Vector3(transform.position.x + XCoord, transform.position.y + YCoord, transform.position.z);
			temp.Hide(false);
			temp.PlayAnim(0);
			audioSource.PlayOneShot(mutliplierClose);

			yCoord = multiplierYCoords[4];
			index = getArrowsAnimationIndex(multiplicands[2]);
			temp = (PackedSprite)Instantiate(closeArrows[index], transform.position, transform.rotation);
			temp.transform.localPosition = new Vector3(transform.position.x + xCoord, transform.position.y + yCoord, transform.position.z);
			temp.Hide(false);
			temp.PlayAnim(0);

			YCoord = multiplierYCoords[5];
			index = getNonArrowAnimationIndex(multiplicands[2]);
			
			temp = (PackedSprite)Instantiate(colorClose);
			temp.transform.localPosition = new Vector3(transform.position.x + XCoord, transform.position.y + YCoord, transform.position.z);
			temp.Hide(false);
			temp.PlayAnim(0);
			audioSource.PlayOneShot(mutliplierClose);
			
			// Zeroing the values and sending them to DealingSystem removes the scoring multipliers
			// before the next deal. It also makes a repeated call return false.
			multiplicands[0] = 0;
			multiplicands[1] = 0;
			multiplicands[2] = 0;
			DealingSystem.GetInstance().SetHandMultiplier(0, multiplicands[0]);
			DealingSystem.GetInstance().SetHandMultiplier(1, multiplicands[1]);
			DealingSystem.GetInstance().SetHandMultiplier(2, multiplicands[2]);
			multiplierClosed = true;
		}
		return multiplierClosed;
	}
	
	/// <summary>
	/// Spawns the open sprites for each hand with a positive multiplicand, records the value with
	/// DealingSystem and plays the tier's open sound. For example, multiplicand 7 picks
	/// openArrows[5], colorOpen[1] and multiplierOpenSounds[1].
	/// </summary>
	private void showMultipliers()
	{
		float xCoord = multiplierXCoords[1];
		float yCoord = 0.0f;
		float XCoord = multiplierXCoords[0];
		float YCoord = 0.0f;
		int index = 0;
		PackedSprite temp;
		
		if (multiplicands[0] > 0)
		{
			yCoord = multiplierYCoords[0];
			index = getArrowsAnimationIndex(multiplicands[0]);
			temp = (PackedSprite)Instantiate(openArrows[index]);
			temp.transform.localPosition = new Vector3(transform.position.x + xCoord, transform.position.y + yCoord, transform.position.z);
			temp.Hide(false);
			temp.PlayAnim(0);
			// Only arrow sprites report completion, so multiplierAnimationComplete counts one call
			// per shown hand.
			temp.SetAnimCompleteDelegate(animComplete);
			multiplierSprites.Add(temp);

			YCoord = multiplierYCoords[1];
			index = getNonArrowAnimationIndex(multiplicands[0]);

			temp = (PackedSprite)Instantiate(colorOpen[index]);
			temp.transform.localPosition = new Vector3(transform.position.x + XCoord, transform.position.y + YCoord, transform.position.z);
			temp.Hide(false);
			temp.PlayAnim(0);
			multiplierSprites.Add(temp);
			
			// Let DealingSystem know what the multiplier is, so scoring can be
			// handled correctly
			DealingSystem.GetInstance().SetHandMultiplier(0, multiplicands[0]);
			// At this point index holds the tier from getNonArrowAnimationIndex, so the sound
			// follows the color tier, not the arrow.
			audioSource.PlayOneShot(multiplierOpenSounds[index]);
		}
		
		if (multiplicands[1] > 0)
		{
			yCoord = multiplierYCoords[2];
			index = getArrowsAnimationIndex(multiplicands[1]);
			temp = (PackedSprite)Instantiate(openArrows[index]);
			temp.transform.localPosition = new Vector3(transform.position.x + xCoord, transform.position.y + yCoord, transform.position.z);
			temp.Hide(false);
			temp.PlayAnim(0);
			temp.SetAnimCompleteDelegate(animComplete);
			multiplierSprites.Add(temp);

			YCoord = multiplierYCoords[3];
			index = getNonArrowAnimationIndex(multiplicands[1]);

			temp = (PackedSprite)Instantiate(colorOpen[index]);
			temp.transform.localPosition = new Vector3(transform.position.x + XCoord, transform.position.y + YCoord, transform.position.z);
			temp.Hide(false);
			temp.PlayAnim(0);
			multiplierSprites.Add(temp);
			
			// Let DealingSystem know what the multiplier is, so scoring can be
			// handled correctly
			DealingSystem.GetInstance().SetHandMultiplier(1, multiplicands[1]);
			audioSource.PlayOneShot(multiplierOpenSounds[index]);
		}
		
		if (multiplicands[2] > 0)
		{
			yCoord = multiplierYCoords[4];
			index = getArrowsAnimationIndex(multiplicands[2]);
			temp = (PackedSprite)Instantiate(openArrows[index]);
			temp.transform.localPosition = new Vector3(transform.position.x + xCoord, transform.position.y + yCoord, transform.position.z);
			temp.Hide(false);
			temp.PlayAnim(0);
			temp.SetAnimCompleteDelegate(animComplete);
			multiplierSprites.Add(temp);

			YCoord = multiplierYCoords[5];
			index = getNonArrowAnimationIndex(multiplicands[2]);

			temp = (PackedSprite)Instantiate(colorOpen[index]);
			temp.transform.localPosition = new Vector3(transform.position.x + XCoord, transform.position.y + YCoord, transform.position.z);
			temp.Hide(false);
			temp.PlayAnim(0);
			multiplierSprites.Add(temp);
			
			// Let DealingSystem know what the multiplier is, so scoring can be
			// handled correctly
			DealingSystem.GetInstance().SetHandMultiplier(2, multiplicands[2]);
			audioSource.PlayOneShot(multiplierOpenSounds[index]);
		}
	}
	
	/// <summary>
	/// Maps the nine possible multiplier values to positions 0 to 8, matching the columns of the
	/// Multiplier tables. Any other value, including 0, gives 0.
	/// </summary>
	private int getArrowsAnimationIndex(int multiplier)
	{
		int animIndex = 0;
		switch(multiplier)
		{
		case 1:
			animIndex = 0;
			break;
		case 2:
			animIndex = 1;
			break;
		case 3:
			animIndex = 2;
			break;
		case 4:
			animIndex = 3;
			break;
		case 5:
			animIndex = 4;
			break;
		case 7:
			animIndex = 5;
			break;
		case 8:
			animIndex = 6;
			break;
		case 10:
			animIndex = 7;
			break;
		case 12:
			animIndex = 8;
			break;
		}
		return animIndex;
	}
	
	/// <summary>
	/// Groups multipliers into three tiers: 1 to 5 give 0; 7, 8 and 10 give 1; 12 gives 2. Any
	/// other value gives 0.
	/// </summary>
	private int getNonArrowAnimationIndex(int multiplier)
	{
		int animIndex = 0;
		switch(multiplier)
		{
		case 1:
		case 2:
		case 3:
		case 4:
		case 5:
			animIndex = 0;
			break;
		case 7:
		case 8:
		case 10:
			animIndex = 1;
			break;
		case 12:
			animIndex = 2;
			break;
		}
		return animIndex;
	}
	
	/// <summary>
	/// Runs each time an arrow animation ends. After three completions, one per hand, it resets the
	/// count and broadcasts ResumeProspectiveEvaluation, so evaluation waits for all three arrows.
	/// </summary>
	private void multiplierAnimationComplete(SpriteBase sprite)
	{
		// This is how we will handle the delay between dealing and softstop
		animationCompleteCount ++;
		if (animationCompleteCount >= 3)	// Wait for 3 multipliers to finish animating
		{
			animationCompleteCount = 0;
			PublicMessenger<bool>.Broadcast(PublicMessengerMessageType.ResumeProspectiveEvaluation, true);
		}
	}

    /// <summary>
    /// Stops the animation of every open sprite and all audio on audioSource, including one-shots
    /// still playing. It is called when win indicators are hidden and by the play screen on jam and
    /// draw.
    /// </summary>
    public void rollupAnimations()
    {
        foreach (PackedSprite temp in multiplierSprites)
        {
            temp.StopAnim();
        }
        audioSource.Stop();
    }
	
	/// <summary>
	/// Hides the hand indicator and the held indicators of cards 0 to 4 on every hand. It then
	/// continues in a coroutine so the closing animations can play before the deal.
	/// </summary>
	public void interceptDeal()
	{	
		for (int i = 0; i < DealingSystem.GetInstance().Hands.Length; i++)
		{
			DealingSystem.GetInstance().Hands[i].Interface.HideHandIndicator();
			for (int j = 0; j < 5; j++)
			{
				DealingSystem.GetInstance().Hands[i].Interface.HideHeldIndicators(j);
			}
		}
		StartCoroutine(continueDeal());
	}
	
	private IEnumerator continueDeal()
	{
		// The one-second wait happens only when multipliers were closed. Otherwise deal runs at
		// once, inside the StartCoroutine call.
		if (hideMultipliers())
		{
			yield return new WaitForSeconds(1.0f);
		}
		
		gameStateController.deal();
	}
}

/// <summary>
/// Holds the weighted multiplier tables for one game family. Both arrays are indexed [hand, column]
/// and must have three rows of at least nine columns: range rows hold rising percent thresholds,
/// and multipliers rows hold the value chosen at each threshold.
/// </summary>
class Multiplier
{
	private int[,] familyRange;
	private int[,] familyMultipliers;
	
	public Multiplier (int[,] range, int[,] multipliers)
	{
		familyRange = range;
		familyMultipliers = multipliers;
	}
	
	/// <summary>
	/// Rolls a whole number from 0 to 99, since Random.Range with int arguments excludes 100. It
	/// returns the multiplier of the first column whose threshold is at or above the roll. For
	/// example, with key 0 and hand 1, a roll of 80 passes 59 and 78, stops at 85 and returns 4. If
	/// no threshold matches, the result stays 1; every row set up in Awake ends at 99, so a column
	/// always matches.
	/// </summary>
	public int getRandomMultiplier(int hand)
	{
		float percent = Random.Range(0, 100);
		int index = 1;
		
		for (int i = 0; i < 9; i++)
		{
			if (percent <= familyRange[hand, i])
			{
				index = familyMultipliers[hand, i];
				break;
			}
		}
		
		return index;
	}
}
