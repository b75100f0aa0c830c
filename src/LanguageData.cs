/// <summary>
/// One JSON row: a lookup key plus its ZH_CN and ZH_TW texts.
/// </summary>
public class LanguageData 
{
    public string Key;
    public string ZH_CN;
    public string ZH_TW;
}
