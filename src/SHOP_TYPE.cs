/*
 * Shop item kinds as bit flags; ALL is COINGET and REMOVEADS, leaving out SHOW_AD.
 */
using System;

[Flags]
public enum SHOP_TYPE
{
    COINGET = 1,
    REMOVEADS = 2,
    SHOW_AD = 4,
    ALL = COINGET | REMOVEADS,
}
