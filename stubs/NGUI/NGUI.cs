// Stand-in for NGUI's widgets: a label's text and a sprite's alpha, each printed as one line when it changes.
using System;

public class UILabel
{
    public string name;
    private string text_;

    public string text
    {
        get { return text_; }
        set
        {
            if (value != text_)
            {
                Console.WriteLine(name + ": " + value);
            }
            text_ = value;
        }
    }
}

public class UISprite
{
    public string name;
    private float alpha_ = 1;

    public float alpha
    {
        get { return alpha_; }
        set
        {
            if (value != alpha_)
            {
                Console.WriteLine(name + " alpha " + value);
            }
            alpha_ = value;
        }
    }
}
