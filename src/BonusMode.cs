/*
 * Runs a pick-a-card bonus round. It shows a banner, then a welcome screen with the number of
 * picks, then a 53-card grid dealt face up in deck order, dimmed, with a card back over each card.
 * A shuffle starts from a button tap, any key, or a 10-second timer; it gathers every back at the
 * centre, sends each back to its slot, and deals a random card beneath it. Each tapped back is
 * destroyed to reveal its card, which adds that card's credits to the bonus total and uses one
 * pick. When picks reach zero the remaining cards are shown, the total rolls up into credits, a
 * won screen shows the amount, and endBonusMode resets state and calls controller.MoveOn.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BonusMode : MonoBehaviour {

private const int NumDigits = 5;

public GameObject bonusInitiatedBanner;
public GameObject bonusWelcomeScreen;
public GameObject bonusWonScreen;
public GameObject bonusMainScreen;

public PublicConstants.GameType gameMode;
public GameObject[] BonusSprites;
public GameObject bonusDeck;
public GameObject bonusCardBack;

private GameObject currentScreen;
private int totalPicks;
private UIButton shuffleDealButton;
private PackedSprite pickCardSprite;
private SpriteText credits;
private SpriteText wins;
private SpriteText bet;
private SpriteText bonusWin;
private SpriteText bonusTotalWin;
private SpriteText picks;

/// <summary>
/// Deck indices already drawn by GetRandomCardPosition this round; endBonusMode replaces it with an
/// empty list so the next round can draw all 53 again.
/// </summary>
private System.Collections.Generic.List<int> usedNumbers = new System.Collections.Generic.List<int>();

/// <summary>
/// Base-game win last received through the RollUpWinnings message; the rollup starts the wins label
/// from it, and endBonusMode reports it plus totalPickWin.
/// </summary>
private int currentWin;

/// <summary>
/// Credits of the most recent pick and the running sum of all picks this round; both return to zero
/// in endBonusMode after the final total is broadcast.
/// </summary>
private int lastPickWin;
private int totalPickWin;

/// <summary>
/// dealYet blocks a second shuffle; waitingForShuffle and rollingUpBonus tell Update which phase a
/// key press belongs to.
/// </summary>
private bool dealYet;
private bool waitingForShuffle;
private bool rollingUpBonus;

/// <summary>
/// Rollup length taken from DealingSystem; setting it to zero ends the rollup loop on its next
/// check.
/// </summary>
private float fDuration;

public UkMHGameStateController controller;

/// <summary>
/// 53 entries, one per grid slot: five rows of nine plus a row of eight. Cards, amount sprites and
/// credits are indexed by deck index and backs by slot; in the unshuffled deal the two indices are
/// equal.
/// </summary>
private GameObject[] cardsOnScreen = new GameObject[53];
private GameObject[] cardBacksOnScreen = new GameObject[53];
private GameObject[] amountSpritesOnScreen = new GameObject[53];
private Vector3[] cardPositions = new Vector3[53];
private int[] cardCredits = new int[53];

public static bool bonusAudioRepeat = false;
public static bool bonusAudioPlayed = false;
public static BonusMode instance;
public AudioClip[] cardPickWin = new AudioClip[4];
public AudioClip[] shuffleAndDealAudio = new AudioClip[3];
public AudioClip[] rollUpAudio = new AudioClip[2];
public AudioClip bonusIndicatorSound;
public AudioClip bonusInitAudio;
public AudioClip bonusLoopAudio;
public AudioClip bonusEndAudio;

public Object[] OrangeNumberSprites;
protected GameObject[] NumberSprites;

void Awake()
{
instance = this;
}

// Use this for initialization
void Start () {

}

// Update is called once per frame
void Update () {

// Any key acts as the shuffle button while waiting, and as a skip while the bonus rolls up.
if(waitingForShuffle && Input.anyKeyDown)
{
ShuffleAndDeal();
}

if(rollingUpBonus && Input.anyKeyDown)
{
JamBonusWins();
}

}

void OnEnable(){
// Tracks the base-game win so the bonus total can be added to it.
Messenger<WinningsInfo>.AddListener(MessengerMessageType.RollUpWinnings, GetWinnings);
}

void OnDisable(){
Messenger<WinningsInfo>.RemoveListener(MessengerMessageType.RollUpWinnings, GetWinnings);
}


public void Activate()
{
StartCoroutine(LoadBonusScreen());
}

public void endBonusMode()
{
bonusAudioPlayed = false;
bonusAudioRepeat = false;
rollingUpBonus = false;
waitingForShuffle = false;
dealYet = false;
//Reset count for the next Bonus mode to start with zero used numbers
usedNumbers = new System.Collections.Generic.List<int>();
BonusManager.GetInstance().ResetTotalPicks();
// Broadcast before totalPickWin is cleared below, so the win label gets the base win plus the
// bonus total.
Messenger<int>.Broadcast(MessengerMessageType.SetWinLabel, currentWin + totalPickWin);
DestroyObject(currentScreen);
lastPickWin = 0;
totalPickWin = 0;
//Remove the bonusMode indicator on the base game
PublicMessenger<bool>.Broadcast(PublicMessengerMessageType.RemoveBonusIndicator, true);
controller.MoveOn();
}

private void GetWinnings(WinningsInfo I){
currentWin = I.Win;
}

private void SetButtonCallbacks(){
if(shuffleDealButton != null){
// Tapping the button calls ShuffleAndDeal by name on this component.
shuffleDealButton.scriptWithMethodToInvoke = this;
shuffleDealButton.methodToInvoke = "ShuffleAndDeal";
shuffleDealButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
}
}


/// <summary>
/// Looks up the labels by object name, so it must run after the main bonus screen is instantiated.
/// The pick banner stays hidden until BlinkPickCardSprite starts showing it after the shuffle.
/// </summary>
private void GetBonusScreenElements(){
pickCardSprite = GameObject.Find("PickCardSprite").GetComponent<PackedSprite>();
pickCardSprite.Hide(true);
shuffleDealButton = GameObject.Find("ShuffleDeal").GetComponent<UIButton>();
SetButtonCallbacks();
credits = GameObject.Find("CreditsLabel").GetComponent<SpriteText>();
credits.Text = GameStateManagerBehaviour.GetCash().ToString();
wins = GameObject.Find("WinsLabel").GetComponent<SpriteText>();
wins.Text = currentWin.ToString();
bet = GameObject.Find("TotalBetLabel").GetComponent<SpriteText>();
bet.Text = GameStateManagerBehaviour.GetTotalBet().ToString();
bonusWin = GameObject.Find("BonusWinLabel").GetComponent<SpriteText>();
bonusWin.Text = "0";
bonusTotalWin = GameObject.Find("TotalBonusWinLabel").GetComponent<SpriteText>();
bonusTotalWin.Text = "0";
picks = GameObject.Find("PicksLabel").GetComponent<SpriteText>();
picks.Text = totalPicks.ToString();
}

public void UpdateCounters(){
bonusWin.Text = lastPickWin.ToString();
bonusTotalWin.Text = totalPickWin.ToString();
picks.Text = totalPicks.ToString();
}


/// <summary>
/// Draws an unused deck index in 0..52 by repeating Random.Range, whose upper bound is excluded,
/// until the result is not in usedNumbers. A randomized deal makes exactly 53 draws and
/// endBonusMode clears the list, so a free index exists on each draw.
/// </summary>
public int GetRandomCardPosition() {
int randy = Random.Range(0,53);
while(usedNumbers.Contains(randy)){
randy = Random.Range(0,53);
}
usedNumbers.Add(randy);
return randy;
}

/// <summary>
/// Starts or stops the shared audio source as a looping clip; stopping also clears its clip.
/// </summary>
private void PlayAudioLoop(bool play, AudioClip loop){
if(play){
AudioManagerBehaviour.Instance.Source.clip = loop;
AudioManagerBehaviour.Instance.Source.loop = true;
AudioManagerBehaviour.Instance.Source.Play();
}else{
AudioManagerBehaviour.Instance.Source.loop = false;
AudioManagerBehaviour.Instance.Source.clip = null;
AudioManagerBehaviour.Instance.Source.Stop();
}
}

/// <summary>
/// Runs a 1.8 s banner, then a 1.5 s welcome screen showing the pick count in large digits. It then
/// builds the main screen dealt face up in deck order and waits for a shuffle.
/// </summary>
public IEnumerator LoadBonusScreen()
{
//Bonus mode starts with an init animation
GameObject bonusBanner = (GameObject)Object.Instantiate(bonusInitiatedBanner);
AudioManagerBehaviour.Instance.PlayClip(bonusInitAudio);
yield return new WaitForSeconds(1.8f);
DestroyObject(bonusBanner);
//Get total number of picks for animation
totalPicks = BonusManager.GetInstance().GetTotalPicks();

//Start the countdown screen

currentScreen = (GameObject)Object.Instantiate(bonusWelcomeScreen);
ShowNumbers(totalPicks);
PlayAudioLoop(true,bonusLoopAudio);
yield return new WaitForSeconds(1.5f);
DestroyObject(currentScreen);
// The digits made by ShowNumbers are separate objects and are not removed with the welcome screen.
DeleteNumbeSprites();

//Deal the BonusMode game
currentScreen = (GameObject)Object.Instantiate(bonusMainScreen);

GetBonusScreenElements();
DealToPositions(false);
waitingForShuffle = true;

//Start the 10 second timer for auto-shuffle
StartCoroutine("CountTenAndShuffle");
}

public IEnumerator CountTenAndShuffle(){
yield return new WaitForSeconds(10f);
// A manual shuffle within the ten seconds sets dealYet, so the timer then does nothing.
if(!dealYet){
ShuffleAndDeal();
}
}

/// <summary>
/// Builds the 53-slot grid. With randomize false, card i goes to slot i, dimmed to half brightness,
/// with a new back over it. With randomize true, each slot takes a random undrawn card, and the
/// existing back at that slot is rebound to it. Example: row i=1, column n=2 puts the card at
/// (267,-132,-180), its back at (311,-184,-179) and its amount sprite at (310,-210,-185).
/// </summary>
private void DealToPositions(bool randomize){
Vector3 pos;
Vector3 pos2;
GameObject newDeal;
GameObject newBack;
GameObject newDealSprite;
int randyShmandy = 0;
int j=0;
int k=0;
for(int i=0; i<5; i++){
for(int n=0; n<9; n++){
pos = new Vector3(67+(100*n),-22-(110*i),-180);
pos2 = new Vector3(pos.x+44,pos.y-52,pos.z+1);
if(randomize){
randyShmandy = GetRandomCardPosition();
}
newDeal = bonusDeck.GetComponent<BonusDeck>().Deck[randyShmandy];
newDeal = (GameObject)Object.Instantiate(newDeal, pos, Quaternion.identity);
newDeal.GetComponent<PackedSprite>().width = 88;
newDeal.GetComponent<PackedSprite>().height = 102;

int iCredits = GetCredits(newDeal);
// Picks the amount sprite for the card's credit value, so GetCredits and GetArrayPosFromCredits
// must agree on the values used.
int spritePos = GetArrayPosFromCredits(iCredits);
pos.x = pos.x + 43;
pos.y = pos.y - 78;
pos.z = pos.z - 5;

newDealSprite = (GameObject)Object.Instantiate(BonusSprites[spritePos], pos, Quaternion.identity);

if(!randomize){
newBack = bonusCardBack;
newBack = (GameObject)Object.Instantiate(newBack, pos2, Quaternion.identity);
cardBacksOnScreen[randyShmandy] = newBack;
newDeal.GetComponent<PackedSprite>().SetColor(new Color(.5f,.5f,.5f,1));
newDealSprite.GetComponent<PackedSprite>().SetColor(new Color(.5f,.5f,.5f,1));
}
// The back at slot k carries the credits, card and amount sprite that CardBackClicked and
// NoMorePicks read later.
cardBacksOnScreen[k].GetComponent<CardBackCredits>().SetCredits(iCredits);
cardBacksOnScreen[k].GetComponent<CardBackCredits>().SetCard(newDeal);
cardBacksOnScreen[k].GetComponent<CardBackCredits>().SetBonusSprite(newDealSprite);
cardsOnScreen[randyShmandy] = newDeal;
amountSpritesOnScreen[randyShmandy] = newDealSprite;
cardCredits[randyShmandy] = iCredits;
randyShmandy++;
k++;
}
}
// The bottom row of eight sits 50 units right of the nine-wide rows and completes 45 + 8 = 53
// slots.
for(int i=0; i<8; i++){
pos = new Vector3(117+(100*i),-573,-180);
pos2 = new Vector3(pos.x+44,pos.y-52,pos.z+1);
if(randomize){
randyShmandy = GetRandomCardPosition();
}
newDeal = bonusDeck.GetComponent<BonusDeck>().Deck[randyShmandy];
newDeal = (GameObject)Object.Instantiate(newDeal, pos, Quaternion.identity);
newDeal.GetComponent<PackedSprite>().width = 88;
newDeal.GetComponent<PackedSprite>().height = 102;

int iCredits = GetCredits(newDeal);
int spritePos = GetArrayPosFromCredits(iCredits);
pos.x = pos.x + 43;
pos.y = pos.y - 78;
pos.z = pos.z - 5;
newDealSprite = (GameObject)Object.Instantiate(BonusSprites[spritePos], pos, Quaternion.identity);
if(!randomize){
newBack = bonusCardBack;
newBack = (GameObject)Object.Instantiate(newBack, pos2, Quaternion.identity);
cardBacksOnScreen[randyShmandy] = newBack;
newDeal.GetComponent<PackedSprite>().SetColor(new Color(.5f,.5f,.5f,1));
newDealSprite.GetComponent<PackedSprite>().SetColor(new Color(.5f,.5f,.5f,1));
}
cardBacksOnScreen[k].GetComponent<CardBackCredits>().SetCredits(iCredits);
cardBacksOnScreen[k].GetComponent<CardBackCredits>().SetCard(newDeal);
cardBacksOnScreen[k].GetComponent<CardBackCredits>().SetBonusSprite(newDealSprite);
cardsOnScreen[randyShmandy] = newDeal;
amountSpritesOnScreen[randyShmandy] = newDealSprite;
cardCredits[randyShmandy] = iCredits;
randyShmandy++;
k++;
}
}

/// <summary>
/// If the tap lands within the pick banner's bounds, widened by 30 on each side and 20 above and
/// below, the banner moves down one row of 111 units. It wraps to y = -73 once it is below -600.
/// From -73 it steps to -184, -295, -406, -517 and -628, then back to -73.
/// </summary>
private void CheckPickCardBanner(Vector3 pos){
Vector3 bMin = new Vector3(pickCardSprite.renderer.bounds.min.x, pickCardSprite.renderer.bounds.min.y, pickCardSprite.transform.position.z);
Rect container = new Rect(
bMin.x-30,
bMin.y-20,
pickCardSprite.width*pickCardSprite.transform.lossyScale.x+60,
pickCardSprite.height*pickCardSprite.transform.lossyScale.y+40
);
if(container.Contains(pos)){
Vector3 newPos = pickCardSprite.transform.position;
if(newPos.y < -600){
newPos.y = -73;
}else{
newPos.y = newPos.y - 111;
}
pickCardSprite.transform.position = newPos;
}
}

private void CardBackClickedCallback(ref POINTER_INFO Ptr){
// Only a completed tap counts; the banner check uses the hit point before the back is destroyed.
if(Ptr.isTap && Ptr.evt == POINTER_INFO.INPUT_EVENT.TAP){
CheckPickCardBanner(Ptr.hitInfo.point);
GameObject button = Ptr.targetObj.gameObject;
CardBackClicked(button);
}
}

public void CardBackClicked(GameObject button){
GameObject currentCard = button.GetComponent<CardBackCredits>().GetCard();
// A back not yet bound to a card is ignored.
if(currentCard == null){
return;
}
AudioManagerBehaviour.Instance.PlayClip(GetAudioToPlay(currentCard));
int cin = button.GetComponent<CardBackCredits>().GetCredits();
// The credits come from the back, so they are the value set when the shuffled card was dealt under
// it.
lastPickWin = cin;
totalPickWin += cin;
Debug.Log("DestroyCardBack");
Object.DestroyObject(button.gameObject);
// Destroying the back reveals the card below; the pick used here may start NoMorePicks.
UpdatePicks(-1);
UpdateCounters();
}


/// <summary>
/// Sound tiers match GetCredits: Joker, then Ace, then Two to Four, then every other card.
/// </summary>
AudioClip GetAudioToPlay(GameObject card){
if(card.name.Contains("Joker")){
return cardPickWin[0];
}
if(card.name.Contains("Ace")){
return cardPickWin[1];
}
if(card.name.Contains("Two")||card.name.Contains("Three")||card.name.Contains("Four")){
return cardPickWin[2];
}
return cardPickWin[3];
}

public void UpdatePicks(int change){
totalPicks += change;
// Only an exact zero ends the picking.
if(totalPicks==0){
StartCoroutine(NoMorePicks());
}
}


/// <summary>
/// Dims each card still under a back and removes that back so all remaining values show. It then
/// removes the pick banner, which also ends BlinkPickCardSprite's loop. After one second it gets
/// the rollup length for totalPickWin and starts the rollup.
/// </summary>
IEnumerator NoMorePicks(){
yield return new WaitForSeconds(.01f);
for(int i=0; i<cardBacksOnScreen.Length; i++){
// Unity's object equality treats destroyed backs as null, so slots already picked are skipped.
if(cardBacksOnScreen[i]){
GameObject card = cardBacksOnScreen[i].GetComponent<CardBackCredits>().GetCard();
GameObject bAmount = cardBacksOnScreen[i].GetComponent<CardBackCredits>().GetBonusSprite();

card.GetComponent<PackedSprite>().SetColor(new Color(0.5f,0.5f,0.5f,1));
bAmount.GetComponent<PackedSprite>().SetColor(new Color(0.5f,0.5f,0.5f,1));

DestroyObject(cardBacksOnScreen[i]);
}
}
GameObject pickCardBanner = pickCardSprite.gameObject;
pickCardSprite.Delete();
DestroyObject(pickCardBanner);
yield return new WaitForSeconds(1);
GameObject ds = GameObject.Find("DealingSystem");
fDuration = ds.GetComponent<DealingSystem>().CalculateRollupDuration(totalPickWin);
StartCoroutine(RollUpWinnings());
}

/// <summary>
/// Counts the wins label up from currentWin by totalPickWin, and the credits label up from the
/// current cash by the same amount, both in step over fDuration. Example: with currentWin 100,
/// totalPickWin 800 and fDuration 2 s, at 1 s the wins label reads 500 and credits read start +
/// 400.
/// </summary>
IEnumerator RollUpWinnings()
{
float fTime = 0;
float Tween = 0;
int iCurrentWin = 0;
int iStartCredits = GameStateManagerBehaviour.GetCash();
int iCurrentCredits = iStartCredits;

int iEndCredits = iCurrentCredits + totalPickWin;

rollingUpBonus = true;
PlayAudioLoop(true,rollUpAudio[0]);

while(fTime < fDuration)
{
fTime += Time.deltaTime;
Tween = Mathf.Clamp01(fTime / fDuration);

iCurrentWin = (int)Mathf.Lerp(currentWin, currentWin+totalPickWin, fTime / fDuration);
iCurrentCredits = (int)Mathf.Lerp(iStartCredits, iEndCredits, fTime / fDuration);

wins.Text = iCurrentWin.ToString();
credits.Text = iCurrentCredits.ToString();

// Waits one frame.
yield return 1;
}

PlayAudioLoop(false,rollUpAudio[0]);
AudioManagerBehaviour.Instance.PlayClip(rollUpAudio[1], true);

// Cash is set to the full end value even when JamBonusWins cut the loop short.
GameStateManagerBehaviour.SetCash(iEndCredits);
AudioManagerBehaviour.SkipRollUpSound();
rollingUpBonus = false;
StartCoroutine(LoadCongratsScreen());

}

/// <summary>
/// Skips the rollup: shows the final win and zeroes fDuration so the loop in RollUpWinnings exits
/// on its next check.
/// </summary>
private void JamBonusWins()
{
wins.Text = (currentWin + totalPickWin).ToString();
fDuration = 0;
}

/// <summary>
/// After 2 s, clears the grid and swaps the main screen for the won screen with totalPickWin in
/// digits. After 2 more seconds it removes the digits and ends the bonus.
/// </summary>
public IEnumerator LoadCongratsScreen()
{
yield return new WaitForSeconds(2f);
DeleteAllCardElements();
DestroyObject(currentScreen);
currentScreen = (GameObject)Object.Instantiate(bonusWonScreen);
ShowNumbers(totalPickWin);
AudioManagerBehaviour.Instance.PlayClip(bonusEndAudio);
yield return new WaitForSeconds(2f);
DeleteNumbeSprites();
endBonusMode();
}

private void DeleteAllCardElements(){
foreach(GameObject card in cardsOnScreen){
DestroyObject(card);
}
foreach(GameObject back in cardBacksOnScreen){
DestroyObject(back);
}
foreach(GameObject sprite in amountSpritesOnScreen){
DestroyObject(sprite);
}
}

public void ShuffleAndDeal(){
// A tap on the button is also the key press that Update shuffles on; one deal a round.
if(dealYet) return;
// Stops Update from calling this again; Deal and BlinkPickCardSprite then run side by side.
waitingForShuffle = false;
dealYet = true;
shuffleDealButton.Hide(true);
PlayAudioLoop(false,bonusLoopAudio);
Shuffle();
StartCoroutine("Deal");
StartCoroutine("BlinkPickCardSprite");
}

/// <summary>
/// Removes the face-up cards and amount sprites but keeps the backs. It records each back's
/// position in cardPositions and tweens all 53 backs to the screen centre over 1.3 s, so every back
/// from the unshuffled deal must exist.
/// </summary>
public void Shuffle()
{
AudioManagerBehaviour.Instance.PlayClip(shuffleAndDealAudio[0]);

foreach(GameObject g in amountSpritesOnScreen){
Object.Destroy(g);
}
foreach(GameObject g in cardsOnScreen){
Object.Destroy(g);
}

Vector3 shufflePos = new Vector3(512f, -384f, -180f);
for(int i=0; i<cardBacksOnScreen.Length; i++){
cardPositions[i] = cardBacksOnScreen[i].transform.position;
iTween.MoveTo(cardBacksOnScreen[i], shufflePos,1.3f);
}
AudioManagerBehaviour.Instance.PlayClip(shuffleAndDealAudio[1]);
}

/// <summary>
/// Waits out the 1.3 s gather and sends each back to its recorded position, 11 units lower on z
/// (from -179 to -190), then makes it tappable. After another 1.4 s it deals random cards at z -180
/// and amount sprites at z -185 under the slots.
/// </summary>
public IEnumerator Deal(){

yield return new WaitForSeconds(1.4f);
AudioManagerBehaviour.Instance.PlayClip(shuffleAndDealAudio[2]);
for(int i=0; i< cardBacksOnScreen.Length; i++){
cardPositions[i].z = cardPositions[i].z - 11;
iTween.MoveTo(cardBacksOnScreen[i], cardPositions[i],1.3f);
cardBacksOnScreen[i].GetComponent<UIButton>().SetInputDelegate(new EZInputDelegate(CardBackClickedCallback));
}
yield return new WaitForSeconds(1.4f);
DealToPositions(true);
}

/// <summary>
/// Keeps blinking, 0.5 s hidden and 0.7 s shown, until NoMorePicks destroys the banner.
/// </summary>
private IEnumerator BlinkPickCardSprite(){
if(!pickCardSprite) yield break;
yield return new WaitForSeconds(2.1f);
while(pickCardSprite){
pickCardSprite.Hide(true);
yield return new WaitForSeconds(.5f);
pickCardSprite.Hide(false);
yield return new WaitForSeconds(.7f);
}
}

/// <summary>
/// Maps each of the twelve credit values to its BonusSprites index in ascending order; any other
/// value gives -1.
/// </summary>
public int GetArrayPosFromCredits(int credits){
switch(credits){
case 200:
return 0;
case 205:
return 1;
case 235:
return 2;
case 245:
return 3;
case 260:
return 4;
case 280:
return 5;
case 290:
return 6;
case 300:
return 7;
case 360:
return 8;
case 400:
return 9;
case 500:
return 10;
case 4000:
return 11;
}
return -1;
}

/// <summary>
/// A Joker pays 4000 in every mode; otherwise Aces, Twos to Fours, and all other cards have
/// per-mode values. Example: in Deuces an Ace gives 500, which GetArrayPosFromCredits maps to
/// sprite 10. Modes not listed give 0.
/// </summary>
public int GetCredits(GameObject c){
if(c.name.Contains("Joker")){
return 4000;
}

switch(gameMode){
case PublicConstants.GameType.Jacks:
if(c.name.Contains("Ace")){
return 400;
}else if(c.name.Contains("Two")||c.name.Contains("Three")||c.name.Contains("Four")){
return 280;
}else{
return 200;
}
case PublicConstants.GameType.Bonus:
if(c.name.Contains("Ace")){
return 400;
}else if(c.name.Contains("Two")||c.name.Contains("Three")||c.name.Contains("Four")){
return 260;
}else{
return 200;
}
case PublicConstants.GameType.BonusDeluxe:
if(c.name.Contains("Ace")){
return 400;
}else if(c.name.Contains("Two")||c.name.Contains("Three")||c.name.Contains("Four")){
return 245;
}else{
return 205;
}
case PublicConstants.GameType.Deuces:
if(c.name.Contains("Ace")){
return 500;
}else if(c.name.Contains("Two")||c.name.Contains("Three")||c.name.Contains("Four")){
return 360;
}else{
return 200;
}
case PublicConstants.GameType.DoubleBonus:
if(c.name.Contains("Ace")){
return 400;
}else if(c.name.Contains("Two")||c.name.Contains("Three")||c.name.Contains("Four")){
return 260;
}else{
return 200;
}
case PublicConstants.GameType.DoubleDoubleBonus:
if(c.name.Contains("Ace")){
return 400;
}else if(c.name.Contains("Two")||c.name.Contains("Three")||c.name.Contains("Four")){
return 235;
}else{
return 200;
}
case PublicConstants.GameType.TripleDoubleBonus:
if(c.name.Contains("Ace")){
return 400;
}else if(c.name.Contains("Two")||c.name.Contains("Three")||c.name.Contains("Four")){
return 290;
}else{
return 200;
}
}
return 0;
}

/// <summary>
/// Removes the digits from the last ShowNumbers call, so it must follow one.
/// </summary>
private void DeleteNumbeSprites(){
foreach(GameObject numberSprite in NumberSprites){
numberSprite.GetComponent<PackedSprite>().Delete();
DestroyObject(numberSprite);
}
}

/// <summary>
/// Places one orange digit sprite per decimal digit, at three times scale, 98 units apart, starting
/// at 557 minus half the row width. Example: 800 has 3 digits, so x starts at 557 - 294 / 2 = 410
/// and the digits sit at 410, 508 and 606.
/// </summary>
public void ShowNumbers(int amount){
string amountString = amount.ToString();
GameObject go;
Vector3 pos = new Vector3();
List<GameObject> numbers = new List<GameObject>();
for(int i = 0; i < amountString.Length; i++)
{
go = (GameObject)Object.Instantiate(OrangeNumberSprites[int.Parse(amountString.Substring(i,1))]);
pos.x = 557 - (amountString.Length * 98) / 2;
pos.x += (i * 98);
pos.y = -486;
pos.z = -180;
go.transform.position = pos;
go.transform.localScale *= 3;
numbers.Add(go);
}
NumberSprites = numbers.ToArray();
}
}
