/*
 * A ScriptableObject asset holding a website URL, a bundle base URL and two PastThemesUrl groups,
 * each with En, Jp and Zh strings. Every getter trims whitespace on each read, so values read
 * through AppConfig drop stray spaces typed into the inspector while the stored text stays as
 * entered.
 */
using UnityEngine;

public class AppConfig : ScriptableObject
{
    [SerializeField]
    private PastThemesUrl pastThemesUrlPc;
    [SerializeField]
    private PastThemesUrl pastThemesUrlSp;
    [SerializeField]
    private string websiteUrl = string.Empty;
    [SerializeField]
    private string bundleBaseUrl = "http://localhost";

    public string WebsiteUrl
    {
        get { return websiteUrl.Trim(); }
    }

    public string PastThemesUrlPcEn
    {
        get { return pastThemesUrlPc.En.Trim(); }
    }

    public string PastThemesUrlPcJp
    {
        get { return pastThemesUrlPc.Jp.Trim(); }
    }

    public string PastThemesUrlPcZh
    {
        get { return pastThemesUrlPc.Zh.Trim(); }
    }

    public string PastThemesUrlSpEn
    {
        get { return pastThemesUrlSp.En.Trim(); }
    }

    public string PastThemesUrlSpJp
    {
        get { return pastThemesUrlSp.Jp.Trim(); }
    }

    public string PastThemesUrlSpZh
    {
        get { return pastThemesUrlSp.Zh.Trim(); }
    }

    public string BundleBaseUrl
    {
        get { return bundleBaseUrl.Trim().TrimEnd('/'); }
    }
}

/// <summary>
/// Serialized inline inside AppConfig; its own getters return the raw strings without trimming.
/// </summary>
[System.Serializable]
internal class PastThemesUrl
{
    [SerializeField]
    private string en = string.Empty;
    [SerializeField]
    private string jp = string.Empty;
    [SerializeField]
    private string zh = string.Empty;

    public string En
    {
        get { return en; }
        set { en = value; }
    }

    public string Jp
    {
        get { return jp; }
        set { jp = value; }
    }

    public string Zh
    {
        get { return zh; }
        set { zh = value; }
    }
}
