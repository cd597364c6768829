/*
 * Groups text-extraction rules under one Active switch, which starts false; Items starts as an
 * empty list that the setter may replace.
 */
using System.Collections.Generic;

namespace CysaVik;

public class TextExtractionRules
{
    bool _Active = false;
    List<TextExtractionRule> _Items = new List<TextExtractionRule>();

    public List<TextExtractionRule> Items
    {
        get => _Items;
        set => _Items = value;
    }

    public bool Active
    {
        get => _Active;
        set => _Active = value;
    }
}
