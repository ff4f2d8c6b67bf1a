/// <summary>
/// One row of the Translate table.
/// </summary>
[System.Serializable]
public class TranslateData
{
    public string Kr;
    public string En;
    public string Jp;
}
