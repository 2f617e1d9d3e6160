using System;

/// <summary>
/// Saved coin total and the day the daily gift and missions were last refreshed.
/// </summary>
public class SaveCommonData
{
    public int coin;
    public DateTime refreshTime;
}
