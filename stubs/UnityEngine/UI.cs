// Stand-in for the Unity engine: the two UI components the scripts use.
using System;

namespace UnityEngine.UI;

public class Slider : Component
{
    float m_value;

    public float value
    {
        get => m_value;
        set => m_value = Math.Clamp(value, 0, 1);
    }
}

public class RawImage : Component
{
    public Texture texture;
}
