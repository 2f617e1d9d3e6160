/*
 * Holds one tile's integer x and y, a letter string and an open flag, with no behavior of its own.
 */
using UnityEngine;
public class MapTileData
{
    public int x;
    public int y;
    public string letter;
    public bool isOpen;
}
