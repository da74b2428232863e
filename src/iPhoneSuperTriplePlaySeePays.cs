/*
 * Builds and fills the pay grid on the see-pays screen. There is one row per pay category, each
 * showing a hand name padded with dots or shrunk to fit, payout labels for up to five bet columns,
 * and a blue and a red backdrop sprite per column. The column count follows the maximum bet per
 * hand, capped at five shown columns, while the uncapped count is kept so the last column can
 * stand for the top bet. PopulateNumbers reads the Rows, Labels, NumColumns and NumVirtualColumns
 * that CreateColumnsAndRows sets, so it runs after it. It also places Super text beside
 * four-of-a-kind payouts.
 */
using UnityEngine;
using System.Collections.Generic;

public class iPhoneSuperTriplePlaySeePays : SuperTriplePlaySeePayTableInterfaceBehaviour
{
    /// <summary>
    /// Together with a further 5, this is taken off the name column width to give the target that
    /// short hand names are padded up to with dots.
    /// </summary>
    public int AndroidWidthAdjust = 5;//another dumb global.  not implementing lateral interface. just going to set it here.
	public int iOSWidthAdjust = 5;
    protected override void CreateColumnsAndRows(PayTableBehaviour P)
    {
        List<EvaluationTableEntry> table = EvalManagerBehaviour.GetEvaluationTableForPayTable(P);

        int numinpaycat = P.CountPayCategories();

        NumColumns = BettingSystem.GetInstance().GetMaximumBetPerHand(false);

        // Keeps the uncapped maximum before the cap below. For example, a maximum bet of 10 gives
        // 5 shown columns and 10 virtual ones, and PopulateNumbers uses the 10 for the last column
        // when bFixLastColumn is set.
        NumVirtualColumns = NumColumns;
        
        if (NumColumns > 5)
        {
            NumColumns = 5;
        }

        Rows = new SeePayTableRowBehaviour[numinpaycat];
		// Spreads the rows over 300 units, so the first sits at the template row's height and the
		// last about 300 below it. For example, 9 categories give 300/8 = 37.5, truncated to 37,
		// so the rows fall at 0, -37, … -296.
		int height = (int)(300f/(numinpaycat-1));
		
        int counter = 0;
        int x;


        for (x = 0; x < Rows.Length; x++)
        {
            GameObject obj = GameObject.Instantiate(Row) as GameObject;

            Rows[x] = obj.AddComponent<SeePayTableRowBehaviour>();

            SpriteText name = obj.GetComponent<SpriteText>();
            
			Vector3 v = Row.transform.position;
			v.y += counter;
			Rows[x].gameObject.transform.position = v;
			counter-=height;
			// Row x reads table[x], so the evaluation table needs at least as many entries as the
			// pay table has categories.
			Rows[x].Hand = table[x].GetHandType();

            obj.name = Rows[x].Hand.ToString();

            string handname = EvalManagerBehaviour.GetHandName(Rows[x].Hand);
            bool breaktheorder=false;
            // Names shorter than the target get dots appended until they reach it. Once any dot is
            // added, the shrink step below is skipped, so only names already at or above the
            // target get smaller text.
            while(name.GetWidth(handname)<NameColumn.width-5-AndroidWidthAdjust)//dumb global
            {
                handname += ".";
                breaktheorder = true;
            }
			if(!breaktheorder)
			{
				while(name.GetWidth(handname)>NameColumn.width-5)
				{
					// Lowers this row's character size one step at a time, measuring again after
					// each step, until the name fits within the column width less 5.
					name.SetCharacterSize(name.characterSize-1);
				}
			}
            

            // Padded names drop their last two characters.
            name.Text = breaktheorder ? handname.Substring(0, handname.Length-2) : handname;

            // Parenting comes after placement; assigning Transform.parent in Unity keeps the world
            // position, so the row stays where it was put.
            obj.transform.parent = SeePayTableInterface.transform;

            
            Rows[x].Labels = new SpriteText[NumColumns];

            for (int i = 0; i < NumColumns; i++)
            {
                GameObject val = GameObject.Instantiate(Value) as GameObject;
                val.name = obj.name + "_" + i;                
				v = obj.transform.position;
				// Value labels start 400 units right of the row and step 110 per column, and the
				// last one gets 80 more. With five columns the offsets are 400, 510, 620, 730 and
				// 920.
				v.x += 400 + i*110;
				v.y += 2;
				if(i==NumColumns-1)
				{
					v.x+=80;
				}		
				val.transform.position = v;
                val.transform.parent = SeePayTableInterface.transform;

                Rows[x].Labels[i] = val.GetComponent<SpriteText>();
                // Upper-right anchoring makes those x positions the right edges, so payouts of
                // different lengths line up.
                Rows[x].Labels[i].Anchor = SpriteText.Anchor_Pos.Upper_Right;
            }
		}

		RedColumns = new PackedSprite[NumColumns];
		BlueColumns = new PackedSprite[NumColumns];

		for (int i = 0; i < NumColumns; i++) 
		{
			GameObject blue = GameObject.Instantiate(BlueColumn) as GameObject;
			blue.name = "BlueColumn" + i;
			blue.transform.parent = SeePayTableInterface.transform;
			BlueColumns[i]=blue.GetComponent<PackedSprite>();
			Vector3 v = BlueColumn.transform.position;
			// Each backdrop copy is offset from the template by its column index times its own
			// sprite width plus a 2-unit gap.
			v.x += i * (2+BlueColumns[i].width);
			BlueColumns[i].transform.position = v;

			if(i==NumColumns-1)
			{
				// The last backdrop is widened by the same 80 units the last label column gets.
				// This happens after it is positioned, so no other column moves.
				BlueColumns[i].width+=80;
			}


			GameObject red = GameObject.Instantiate(RedColumn) as GameObject;
			red.name = "RedColumn" + i;
			red.transform.parent = SeePayTableInterface.transform;
			RedColumns[i]=red.GetComponent<PackedSprite>();
			v=RedColumn.transform.position;
			v.x+=i*(2+RedColumns[i].width);
			RedColumns[i].transform.position = v;
			if(i==NumColumns-1)
			{
				RedColumns[i].width+=80;
			}
		}

    }

    protected override void PopulateNumbers(PayTableBehaviour PayTable, int iShift)
    {
        // Runs before the loop, because the Super checks below look at the Supers list and at
        // existing Super objects.
        DestroySupers();
        int count = 0;

        foreach (SeePayTableRowBehaviour r in Rows)
        {
            count = count + 1;
            for (int i = 0; i < NumColumns; i++)
            {
                // Normally column i shows the payout for a bet of i+1+iShift. For example, an
                // iShift of 5 makes the five columns show bets 6 to 10.
                if(!bFixLastColumn)
                    r.Labels[i].Text = PayTable.CalculateWinnings(r.Hand, i + 1 + iShift).ToString();
                else
                {
                    // With bFixLastColumn set, the last column shows the uncapped top bet instead.
                    // For example, a maximum of 10 with an iShift of 0 gives columns for bets 1,
                    // 2, 3, 4 and 10.
                    if(i == NumColumns-1)
                        r.Labels[i].Text = PayTable.CalculateWinnings(r.Hand, NumVirtualColumns).ToString();
                    else
                        r.Labels[i].Text = PayTable.CalculateWinnings(r.Hand, i + 1 + iShift).ToString();
                }

				if(!bFixLastColumn)
				{
					// In this mode, a call makes at most one Super, beside the first
					// four-of-a-kind row whose column stands for a bet of 6. It makes none if
					// Supers already holds an entry.
					if(BonusManager.IsFourOfAKind(r.Hand) && (i+1+iShift)==6 && Supers.Count==0)
	                {
	                    //create super
	                    GameObject val = GameObject.Instantiate(Super) as GameObject;
	                    val.name = "Super_" + r.Hand.ToString();
						Vector3 v = r.transform.position;
						// The Super sits 8 units right of its label's base offset of 400 + i*110.
						v.x += 408 + i * 110;
						v.y += 2;
						val.transform.position = v;
	                    val.transform.parent = SeePayTableInterface.transform;
	                    val.GetComponent<SpriteText>().Hide(false);
	                    val.GetComponent<SpriteText>().Anchor = SpriteText.Anchor_Pos.Upper_Right;
	                    Supers.Add(val);
	                }
	            }else{
					if(BonusManager.IsFourOfAKind(r.Hand) && i==NumColumns-1)
					{                        
                        // Supers are named Super_ plus the hand, so a four-of-a-kind hand whose
                        // marker already exists is skipped rather than given a second one.
                        if (SuperTextExist("Super_" + r.Hand.ToString()))
                            continue;

						GameObject val = GameObject.Instantiate(Super) as GameObject;
	                    val.name = "Super_" + r.Hand.ToString();
	                    Vector3 v = r.transform.position;
						v.x += 408 + i * 110;
						v.y += 2;
						val.transform.position = v;
	                    val.transform.parent = SeePayTableInterface.transform;
	                    val.GetComponent<SpriteText>().Hide(false);
	                    val.GetComponent<SpriteText>().Anchor = SpriteText.Anchor_Pos.Upper_Right;
	                    Supers.Add(val);
					}
				}
            }
        }
    }
}
