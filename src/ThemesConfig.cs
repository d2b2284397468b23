/*
 * An asset holding theme names; ThemeNames gets and replaces the stored array reference itself.
 */
using UnityEngine;

public class ThemesConfig : ScriptableObject
{
    [SerializeField]
    private string[] themeNames;

    public string[] ThemeNames
    {
        get
        {
            return themeNames;
        }

        set
        {
            themeNames = value;
        }
    }
}
