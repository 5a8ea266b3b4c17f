using System.Collections.Generic;

/// <summary>
/// The scripted first battle: BeginCg fills atkQue with hero ids from the "cg" data, and Fight
/// plays the turns in that order instead of by speed.
/// </summary>
public class CgFight
{
    public static List<int> atkQue = new List<int>();
}
