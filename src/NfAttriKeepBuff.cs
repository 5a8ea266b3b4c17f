/*
 * Stacks an attribute change on the owner: Init applies the first stack and each Append adds one
 * more, up to maxAddNum.
 */
using UnityEngine;

public class NfAttriKeepBuff : NfAttriBuff 
{
    protected int currAddNum;
    protected int maxAddNum = 3;

    public NfAttriKeepBuff() 
    {
    }

    protected override bool Init()
    {
        if (Tskill < 100)
        {
            dodgeNum = Tskill;
        }

        // Num sets the cap; with Num 3, Init plus two Appends apply.
        maxAddNum = Num;

        dodge = false;

        PlaySelfEffect();

        ChangeAttri(owner);

        currAddNum = 1;

        return true;
    }

    public override void Append()
    {

        // Once the cap is reached, further appends return early and skip base.Append.
        if (currAddNum >= maxAddNum)
        {
            return;
        }        

        if (Tskill < 100)
        {
            dodgeNum = Tskill;
        }

        dodge = false;

        StopSelfEffect();

        PlaySelfEffect();

        ChangeAttri(owner);

        currAddNum++;

        base.Append();
    }

    /// <summary>
    /// Empty override, so the base class version does not run.
    /// </summary>
    public override void HandleHuiHe()
    {
    }
}
