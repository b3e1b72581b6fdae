/*
 * Holds state shared across scenes, event and parameter name strings for GA.TrackEvent, and two
 * formatters. FloatToTime turns seconds into clock-style text chosen by a format key.
 * RankToReadable adds an English ordinal suffix.
 */
using UnityEngine;

public static class Globals
{
    public const string GAE_GAMEOVER = "gameover";
    public const string GAE_SHIP = "ship";
    /// <summary>
    /// Only GAE_SHIP, GA_SHIP_TYPE and GA_GAME_INDEX are read in the shown code, in
    /// Main.PurchaseSuccess.
    /// </summary>
    public const string GAE_PLAYER_NAME_CHANGE = "player_name_change";

    public const string GA_SCORE = "score";
    public const string GA_DURATION = "duration";
    public const string GA_SHIP_HIT = "ship_hit";
    public const string GA_SHIP_SUNK = "ship_sunk";
    public const string GA_COINS_GAINED = "coins_gained";
    public const string GA_GAME_INDEX = "game_index";
    public const string GA_SHIP_TYPE = "ship_type";

    /// <summary>
    /// Set by Main.OnClickConfirm, where any selection above 2 is stored as 2.
    /// </summary>
    public static int PlayerShipType = 0;
    /// <summary>
    /// Created lazily by Main.Start and kept in this static field, so each later Main instance
    /// reuses the same manager, balance and tutorial flag while the app runs.
    /// </summary>
    public static StoreScoreCoinManager sscManager;
    public static int ffaPlayerCount;
    public static bool isGamePaused;

    public static string PlayerName = "USER NAME";

    /// <summary>
    /// Formats with no minutes part keep only the seconds within the current minute. For example,
    /// 75.3 with "00.0" gives "15:3". Formats with minutes do not wrap: 125.7 with "#0:00" gives
    /// "2:05", and 65.25 with "0:00.00" gives "1:05.25". Fractions are floored, not rounded. Any
    /// unlisted key returns "error".
    /// </summary>
    public static string FloatToTime (float toConvert, string format)
    {
        switch (format)
        {
            case "00.0":
                return string.Format ("{0:00}:{1:0}", Mathf.Floor (toConvert) % 60, Mathf.Floor (toConvert * 10 % 10));

            case "#0.0":
                return string.Format ("{0:#0}:{1:0}", Mathf.Floor (toConvert) % 60, Mathf.Floor (toConvert * 10 % 10));

            case "00.00":
                return string.Format ("{0:00}:{1:00}", Mathf.Floor (toConvert) % 60, Mathf.Floor (toConvert * 100 % 100));

            case "00.000":
                return string.Format ("{0:00}:{1:000}", Mathf.Floor (toConvert) % 60, Mathf.Floor (toConvert * 1000 % 1000));

            case "#00.000":
                return string.Format ("{0:#00}:{1:000}", Mathf.Floor (toConvert) % 60, Mathf.Floor (toConvert * 1000 % 1000));

            case "#0:00":
                return string.Format ("{0:#0}:{1:00}", Mathf.Floor (toConvert / 60), Mathf.Floor (toConvert) % 60);

            case "#00:00":
                return string.Format ("{0:#00}:{1:00}", Mathf.Floor (toConvert / 60), Mathf.Floor (toConvert) % 60);

            case "0:00.0":
                return string.Format ("{0:0}:{1:00}.{2:0}", Mathf.Floor (toConvert / 60), Mathf.Floor (toConvert) % 60, Mathf.Floor (toConvert * 10 % 10));

            case "#0:00.0":
                return string.Format ("{0:#0}:{1:00}.{2:0}", Mathf.Floor (toConvert / 60), Mathf.Floor (toConvert) % 60, Mathf.Floor (toConvert * 10 % 10));

            case "0:00.00":
                return string.Format ("{0:0}:{1:00}.{2:00}", Mathf.Floor (toConvert / 60), Mathf.Floor (toConvert) % 60, Mathf.Floor (toConvert * 100 % 100));

            case "#0:00.00":
                return string.Format ("{0:#0}:{1:00}.{2:00}", Mathf.Floor (toConvert / 60), Mathf.Floor (toConvert) % 60, Mathf.Floor (toConvert * 100 % 100));

            case "0:00.000":
                return string.Format ("{0:0}:{1:00}.{2:000}", Mathf.Floor (toConvert / 60), Mathf.Floor (toConvert) % 60, Mathf.Floor (toConvert * 1000 % 1000));

            case "#0:00.000":
                return string.Format ("{0:#0}:{1:00}.{2:000}", Mathf.Floor (toConvert / 60), Mathf.Floor (toConvert) % 60, Mathf.Floor (toConvert * 1000 % 1000));
        }

        return "error";
    }

    /// <summary>
    /// Uses the last digit, except that 11 to 13 (and 111 to 113...) take "th"; 21 gives "21st", 4
    /// gives "4th".
    /// </summary>
    public static string RankToReadable(int rank)
    {
        int rem = rank % 10;

        // The tens digit is tested before the last digit, so 112 gives "112th" and not "112nd". A
        // rank of 0 falls through to "0th".
        if (rank % 100 / 10 == 1) { return rank + "th"; }
        if (rem == 1) { return rank + "st"; }
        if (rem == 2) { return rank + "nd"; }
        if (rem == 3) { return rank + "rd"; }
        return rank + "th";
    }
}
