/*
 * Wraps text in a rich-text color tag; color must be hex without the leading #.
 */
using UnityEngine;

public static class Utils
{
    public static string ColorTagString(string text, string color)
    {
        return "<color=#" + color + ">" + text + "</color>";
    }
}
