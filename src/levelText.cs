using System;
using System.Collections.Generic;

/// <summary>
/// One challenge's texts in the chosen language: its title, objectives and sign texts.
/// </summary>
[Serializable]
public class levelText
{
    public string title;
    public string objective;
    public string objective2;
    public List<string> signText;
}
