using System;

/// <summary>
/// Stamina regeneration: one point every p_taptime seconds, nexttimes seconds to the next one, and
/// lastDate, the moment the last point was gained (what Global.UpdatePower counts from).
/// </summary>
public class PowerInfor
{
    public int p_taptime = 300;
    public int nexttimes;
    public DateTime lastDate = DateTime.Now;

    /// <summary>
    /// Sets lastDate from nexttimes: the last point came p_taptime - nexttimes seconds ago.
    /// </summary>
    public void CalcLastTime()
    {
        lastDate = DateTime.Now.AddSeconds(nexttimes - p_taptime);
    }
}
