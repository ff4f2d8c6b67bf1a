/// <summary>
/// One row of the Infinity_Item table.
/// </summary>
[System.Serializable]
public class Infinity_ItemData
{
    public string Item_atlas;
    public string Item_spritename;
    public int[] Explain_idx;
    public float Effect_value;
    public int Price;
    public string Effect;
}
