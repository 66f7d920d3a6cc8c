using System;
using System.Collections.Generic;

/// <summary>
/// The lines of one tutorial, in order.
/// </summary>
[Serializable]
public class tutorialText
{
    public List<string> text = new List<string>();
}
