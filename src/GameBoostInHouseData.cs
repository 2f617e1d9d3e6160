using UnityEngine;

/// <summary>
/// One in-house ad ready to show.
/// </summary>
public class GameBoostInHouseData
{
    public string adlink;
    public Sprite adimgSprite;
}
