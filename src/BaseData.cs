/*
 * Holds shared store links and fixed map and tile dimensions, with float pixel-like sizes and
 * integer maximum map counts.
 */
using UnityEngine;

public class BaseData
{
    public static string androidCompany_url = "https://play.google.com/store/apps/dev?id=0000000000000000000";
    public static string androidStore_url = "market://details?id=com.example.wordgame";

    public const float m_mapSizeX       = 640;
    public const float m_mapSizeY       = 530;
    public const float m_tileSizeX      = 95;
    public const float m_tileSizeY      = 96;

    public const int m_maxMapSizeX      = 19;
    public const int m_maxMapSizeY      = 13;
    
}
