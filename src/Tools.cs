using System;
using UnityEngine;

/// <summary>
/// Scales rects laid out for the 640x960 design resolution to the screen.
/// </summary>
public static class Tools
{
    const float DesignWidth = 640f;
    const float DesignHeight = 960f;

    static float WidthRatio
    {
        get { return Screen.width / DesignWidth; }
    }

    static float HeightRatio
    {
        get { return Screen.height / DesignHeight; }
    }

    static float UniformRatio
    {
        get { return Math.Min(WidthRatio, HeightRatio); }
    }

    public static Rect ScaleRect(Rect rect)
    {
        return ScaleRect(rect, true, true);
    }

    public static Rect ScaleRect(Rect rect, bool stretchWidth, bool stretchHeight)
    {
        return ScaledRect(rect.x, rect.y, rect.width, rect.height, stretchWidth, stretchHeight);
    }

    /// <summary>
    /// x and width use the width ratio when stretchWidth, else the uniform ratio; y and height
    /// likewise with the height ratio.
    /// </summary>
    public static Rect ScaledRect(float x, float y, float width, float height, bool stretchWidth, bool stretchHeight)
    {
        float xRatio = stretchWidth ? WidthRatio : UniformRatio;
        float yRatio = stretchHeight ? HeightRatio : UniformRatio;
        return new Rect(x * xRatio, y * yRatio, width * xRatio, height * yRatio);
    }

    public static float ScaleScalar(float value)
    {
        return value * UniformRatio;
    }
}
