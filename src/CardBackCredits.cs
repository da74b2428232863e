/*
 * Holds what one bonus card back carries: its credit value, the card beneath it and that card's
 * amount sprite, all set and read by BonusMode.
 */
using UnityEngine;

public class CardBackCredits : MonoBehaviour {

private int credits;
private GameObject card;
private GameObject bonusWinSprite;

public void SetCredits(int c){
credits = c;
}
public int GetCredits(){
return credits;
}

public void SetCard(GameObject c){
card = c;
}
public GameObject GetCard(){
return card;
}

public void SetBonusSprite(GameObject bSprite){
bonusWinSprite = bSprite;
}
public GameObject GetBonusSprite(){
return bonusWinSprite;
}
}
