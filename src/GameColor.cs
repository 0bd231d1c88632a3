/*
 * Turns a pack number into a colour in three ways: a fixed 11-step RGB wheel, an HSV wheel of 12
 * hues spaced 30 degrees apart, or one of three hand-tuned 12-entry palettes chosen by UI type.
 * Each method subtracts one from the pack number and wraps the result by its palette size, so
 * colours repeat in a cycle, and pack 1, 0 or any negative number gets the first entry. FromHSV
 * converts hue, saturation and value in the 0–1 range into a Color for the second method.
 */
using UnityEngine;

/// <summary>
/// Maps a pack number to its area colours; pack 1 and below land on colour index 0.
/// </summary>
public class GameColor : MonoBehaviour
{
    /// <summary>
    /// Returns one of 11 fully saturated hues walked around the wheel from red through orange,
    /// yellow, green, cyan and blue to magenta.
    /// </summary>
    public static Color 컬러값반환(int nCur)
    {
        float fR = 1;
        float fG = 1;
        float fB = 1;

        int nPackNum = nCur - 1;
        int nColorWeightIdx = 0;
        int nCurColorIdx = 0;
        // Every pack uses weight 1; pack 1 and below take colour index 0.
        if (nPackNum <= 0)
        {
            nColorWeightIdx = 1;
            nCurColorIdx = 0;
        }
        else
        {
            nColorWeightIdx = 1;
            // Example: nCur 13 gives pack 12, and 12 % 11 = 1, the orange entry (1, 0.5, 0); nCur
            // 12 gives 11 % 11 = 0, red again.
            nCurColorIdx = nPackNum % 11;
        }

        // Every index from 0 to 10 has a case, so the white start values set above are always
        // overwritten.
        switch (nCurColorIdx)
        {
            case 0:
                fR = 1f / nColorWeightIdx;
                fG = 0f;
                fB = 0f;
                break;
            case 1:
                fR = 1f / nColorWeightIdx;
                fG = 0.5f / nColorWeightIdx;
                fB = 0f;
                break;
            case 2:
                fR = 1f / nColorWeightIdx;
                fG = 1f / nColorWeightIdx;
                fB = 0f;
                break;
            case 3:
                fR = 0.5f / nColorWeightIdx;
                fG = 1f / nColorWeightIdx;
                fB = 0f;
                break;
            case 4:
                fR = 0f;
                fG = 1f / nColorWeightIdx;
                fB = 0f;
                break;
            case 5:
                fR = 0f;
                fG = 1f / nColorWeightIdx;
                fB = 0.5f / nColorWeightIdx;
                break;
            case 6:
                fR = 0f;
                fG = 1f / nColorWeightIdx;
                fB = 1f / nColorWeightIdx;
                break;
            case 7:
                fR = 0f;
                fG = 0.5f / nColorWeightIdx;
                fB = 1f / nColorWeightIdx;
                break;
            case 8:
                fR = 0f;
                fG = 0f;
                fB = 1f / nColorWeightIdx;
                break;
            case 9:
                fR = 0.5f / nColorWeightIdx;
                fG = 0f;
                fB = 1f / nColorWeightIdx;
                break;
            case 10:
                fR = 1f / nColorWeightIdx;
                fG = 0f;
                fB = 1f / nColorWeightIdx;
                break;
        }

        return new Color(fR, fG, fB);
    }


    /// <summary>
    /// Uses the same wrap as above but over 12 hues, with saturation and brightness supplied by the
    /// caller and passed through unchanged.
    /// </summary>
    public static Color 컬러값반환2(int nCur, float fSaturation, float fBrightness)
    {
        float fH = 0;
        float fS = 0;
        float fV = 1;

      
        int nPackNum = nCur - 1;
        int nCurColorIdx = 0;
        if (nPackNum <= 0)
        {
            nCurColorIdx = 0;
        }
        else
        {
            nCurColorIdx = nPackNum % 12;
        }

        // Each index is 30 degrees of hue, scaled to 0–1. Index 4 is 120 degrees, h ≈ 1/3, which
        // FromHSV turns into green when saturation and brightness are 1.
        fH = (1f/360f) * (nCurColorIdx * 30f);
        // A saturation of 0 sends FromHSV down its grey branch whatever the hue.
        fS = 1 * fSaturation;
        fV = 1 * fBrightness;

        return FromHSV(fH, fS, fV);
    }

    /// <summary>
    /// Picks from three fixed palettes by emUIType, each with 12 entries in the same hue order as
    /// 컬러값반환2.
    /// </summary>
    public static Color 컬러값반환3(int nCur, emUI유형 emUIType)
    {
        float fR = 1;
        float fG = 1;
        float fB = 1;

       // Palette entries are written as 0–255 byte values, and multiplying by 1/255 at the end
       // maps them into Unity's 0–1 Color range.
       float byteScale = 1f/255f;


        int nPackNum = nCur - 1;
        
        int nCurColorIdx = 0;
        if (nPackNum <= 0)
        {
            nCurColorIdx = 0;
        }
        else
        {
            // Example: nCur 14 gives pack 13, and 13 % 12 = 1, the second entry of whichever
            // palette is chosen below.
            nCurColorIdx = nPackNum % 12;
        }

        switch (emUIType)
        {
            // Unlike the two back palettes, most entries here mix in the other channels, so they
            // read paler, e.g. (255, 55, 55) at index 0.
            case emUI유형.영역내부앞쪽ON:
                {
                    switch (nCurColorIdx)
                    {
                        case 0:
                            fR = 255f;
                            fG = 55f;
                            fB = 55f;
                            break;
                        case 1:
                            fR = 255f;
                            fG = 155f;
                            fB = 54f;
                            break;
                        case 2:
                            fR = 255f;
                            fG = 255f;
                            fB = 128f;
                            break;
                        case 3:
                            fR = 191f;
                            fG = 255f;
                            fB = 128f;
                            break;
                        case 4:
                            fR = 128f;
                            fG = 255f;
                            fB = 128f;
                            break;
                        case 5:
                            fR = 128f;
                            fG = 255f;
                            fB = 191f;
                            break;
                        case 6:
                            fR = 128f;
                            fG = 255f;
                            fB = 255f;
                            break;
                        case 7:
                            fR = 65f;
                            fG = 159f;
                            fB = 255f;
                            break;
                        case 8:
                            fR = 42f;
                            fG = 42f;
                            fB = 255f;
                            break;
                        case 9:
                            fR = 168f;
                            fG = 81f;
                            fB = 255f;
                            break;
                        case 10:
                            fR = 255f;
                            fG = 100f;
                            fB = 255f;
                            break;
                        case 11:
                            fR = 255f;
                            fG = 90f;
                            fB = 173f;
                            break;

                    }
                }
                break;

            // Channels here are 179 and 89, about 70% and 35% of full, so each entry is a darker
            // shade of the 영역내부뒤쪽ON entry with the same index.
            case emUI유형.영역내부뒤쪽OFF:
                {
                    switch (nCurColorIdx)
                    {
                        case 0:
                            fR = 179f;
                            fG = 0f;
                            fB = 0f;
                            break;
                        case 1:
                            fR = 179f;
                            fG = 89f;
                            fB = 0f;
                            break;
                        case 2:
                            fR = 179f;
                            fG = 179f;
                            fB = 0f;
                            break;
                        case 3:
                            fR = 89f;
                            fG = 179f;
                            fB =0f;
                            break;
                        case 4:
                            fR = 0f;
                            fG = 179f;
                            fB = 0f;
                            break;
                        case 5:
                            fR = 0f;
                            fG = 179f;
                            fB = 89;
                            break;
                        case 6:
                            fR = 0f;
                            fG = 179f;
                            fB = 179f;
                            break;
                        case 7:
                            fR = 0f;
                            fG = 89f;
                            fB = 179f;
                            break;
                        case 8:
                            fR = 0f;
                            fG = 0f;
                            fB = 179f;
                            break;
                        case 9:
                            fR = 89f;
                            fG = 0f;
                            fB = 179f;
                            break;
                        case 10:
                            fR = 179f;
                            fG = 0f;
                            fB = 179f;
                            break;
                        case 11:
                            fR = 179f;
                            fG = 0f;
                            fB = 89f;
                            break;

                    }
                }
                break;

            // These are full-strength hues 30 degrees apart, built from 255 and 128 only.
            case emUI유형.영역내부뒤쪽ON:
                {
                    switch (nCurColorIdx)
                    {
                        case 0:
                            fR = 255f;
                            fG = 0f;
                            fB = 0f;
                            break;
                        case 1:
                            fR = 255f;
                            fG = 128f;
                            fB = 0f;
                            break;
                        case 2:
                            fR = 255f;
                            fG = 255f;
                            fB = 0f;
                            break;
                        case 3:
                            fR = 128f;
                            fG = 255f;
                            fB = 0f;
                            break;
                        case 4:
                            fR = 0f;
                            fG = 255f;
                            fB = 0f;
                            break;
                        case 5:
                            fR = 0f;
                            fG = 255f;
                            fB = 128;
                            break;
                        case 6:
                            fR = 0f;
                            fG = 255f;
                            fB = 255f;
                            break;
                        case 7:
                            fR = 0f;
                            fG = 128f;
                            fB = 255f;
                            break;
                        case 8:
                            fR = 0f;
                            fG = 0f;
                            fB = 255f;
                            break;
                        case 9:
                            fR = 128f;
                            fG = 0f;
                            fB = 255f;
                            break;
                        case 10:
                            fR = 255f;
                            fG = 0f;
                            fB = 255f;
                            break;
                        case 11:
                            fR = 255f;
                            fG = 0f;
                            fB = 128f;
                            break;
                    }
                }
                break;
        }


        // Example: 영역내부뒤쪽OFF at index 4 is (0, 179, 0), which becomes about (0, 0.70, 0).
        return new Color(fR * byteScale, fG * byteScale, fB * byteScale);
    }

    /// <summary>
    /// Converts hue, saturation and value, each expected in 0–1, into RGB with the six-sector
    /// method.
    /// </summary>
    public static Color FromHSV(float h, float s, float v)
    {
        // Zero saturation means there is no hue, so the result is grey at brightness v; e.g. v =
        // 0.5 gives byte 127, because the cast truncates 127.5.
        if (s.Equals(0))
        {
            byte gray = (byte)(v * 255);
            return new Color32(gray, gray, gray, 255);
        }

        // A hue of exactly 1 is the same angle as 0, so it is folded back. Otherwise h is scaled
        // to 0–6, so its integer part picks a 60-degree sector and h - i is the position inside
        // that sector.
        h = h.Equals(1) ? 0 : h * 6;
        var i = (int)h;
        var r = v;
        var g = v;
        var b = v;

        // In each sector one channel stays at v, one drops to v(1 - s), and the third ramps
        // between them. For example, h = 0.25, s = 1 and v = 1 give 1.5, which is sector 1 with f
        // = 0.5, so r = 0.5, g = 1 and b = 0.
        switch (i)
        {
            case 0:
                g = v * (1 - s * (1 - (h - i)));
                b = v * (1 - s);
                break;
            case 1:
                r = v * (1 - s * (h - i));
                b = v * (1 - s);
                break;
            case 2:
                r = v * (1 - s);
                b = v * (1 - s * (1 - (h - i)));
                break;
            case 3:
                r = v * (1 - s);
                g = v * (1 - s * (h - i));
                break;
            case 4:
                r = v * (1 - s * (1 - (h - i)));
                g = v * (1 - s);
                break;
            case 5:
                g = v * (1 - s);
                b = v * (1 - s * (h - i));
                break;
        }
        // The three-argument Color constructor sets alpha to 1, which matches the 255 alpha in the
        // grey branch.
        return new Color(r, g, b);
    }


}
