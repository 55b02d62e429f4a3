/*
 * Converts between Unity colours and HsvColor values, with hue in degrees from 0 to 360 and
 * saturation and value as fractions. HsvColor also exposes each component scaled to 0 to 1.
 */
using UnityEngine;

public static class HSVUtil
{
    public static HsvColor ConvertRgbToHsv(Color color)
    {
        // Channels are scaled to 0 to 255 and truncated, e.g. 0.5 becomes 127.
        return ConvertRgbToHsv((int)(color.r*255), (int)(color.g*255), (int)(color.b*255));
    }

    // Red, Green, Blue values are from 0-255
    // Hue = 0-360
    // Saturation and Value are 0-1
    public static HsvColor ConvertRgbToHsv(double r, double b, double g)
    {
        double delta, min;
        double h = 0, s, v;

        min = System.Math.Min(System.Math.Min(r, g), b);
        v = System.Math.Max(System.Math.Max(r, g), b);
        delta = v - min;

        // Black gets saturation 0, which avoids dividing by a zero maximum.
        if (v == 0.0)
            s = 0;
        else
            s = delta / v;

        // A grey with no saturation takes hue 360 here, which the return turns into H = 0.
        if (s == 0)
            h = 360;

        else
        {
            if (r == v)
                h = (g - b) / delta;

            else if (g == v)
                h = 2 + (b - r) / delta;

            else if (b == v)
                h = 4 + (r - g) / delta;

            h *= 60;

            if (h <= 0.0)
                h += 360;
        }

        // Value is divided by 255 so it lands in 0 to 1.
        return new HsvColor {H = 360-h, S = s, V = v/255};
    }

    public static Color ConvertHsvToRgb(double h, double s, double v, float alpha)
    {
        double r = 0, g = 0, b = 0;

        // With zero saturation all three channels equal v, giving a grey.
        if (s == 0)
        {
            r = v;
            g = v;
            b = v;
        }
        else
        {
            // Hue 360 is treated as 0; other hues become a sector number from 0 up to 6.
            if (h == 360)
                h = 0;
            else
                h = h/60;
            // i picks the sector and f the position inside it. For h = 90, s = 1, v = 1: h becomes
            // 1.5, i = 1, f = 0.5, p = 0, q = 0.5 and t = 0.5, giving red 0.5, green 1, blue 0.
            int i = (int) h;
            double f = h - i;

            double p = v*(1.0 - s);
            double q = v*(1.0 - (s*f));
            double t = v*(1.0 - (s*(1.0 - f)));

            switch (i)
            {
                case 0:
                    r = v;
                    g = t;
                    b = p;
                    break;

                case 1:
                    r = q;
                    g = v;
                    b = p;
                    break;

                case 2:
                    r = p;
                    g = v;
                    b = t;
                    break;

                case 3:
                    r = p;
                    g = q;
                    b = v;
                    break;

                case 4:
                    r = t;
                    g = p;
                    b = v;
                    break;

                // Sector 5 lands here, as does any i outside 0 to 4.
                default:
                    r = v;
                    g = p;
                    b = q;
                    break;
            }
        }

        return new Color((float)r, (float)g, (float)b, alpha);
    }
}

public struct HsvColor
{
    public double H;
    public double S;
    public double V;

    public HsvColor(double h, double s, double v)
    {
        H = h;
        S = s;
        V = v;
    }

    public float normalizedH
    {
        // H is read as a fraction of 360, e.g. 180 gives 0.5.
        get { return (float)H / 360; }
        set { H = value * 360; }
    }

    public float normalizedS
    {
        get { return (float)S; }
        set { S = value; }
    }

    public float normalizedV
    {
        get { return (float)V; }
        set { V = value; }
    }

    public override string ToString()
    {
        return "{" + H.ToString("f2") + "," + S.ToString("f2") + "," + V.ToString("f2") + "}";
    }

}
